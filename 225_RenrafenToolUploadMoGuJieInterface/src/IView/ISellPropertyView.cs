/*
 * Contract for the sell-property control. LoadData fills it for one item, shop and category, and
 * GetSellProSaveData returns the edited specifications.
 */
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 商品编辑窗口中的销售属性（规格）控件
    /// </summary>
    public interface ISellPropertyView : IViewBase
    {
        ISellPropertyPresrenter Presrenter { get; set; }

        /// <summary>
        /// 载入商品的销售属性和规格
        /// </summary>
        void LoadData(int itemId, int shopId, Sys_sysSort sysSort);

        /// <summary>
        /// 编辑后的销售属性和规格
        /// </summary>
        SellProItem GetSellProSaveData();
    }
}
