/*
 * Presenter for editing sell properties. Start loads an item by item id and shop id together with
 * its Sys_sysSort, and SellPropertyView returns the editing control. GetSellProSaveData returns
 * the edited data as a SellProItem. The lookup methods read an item's property rows, its sell
 * property rows and its sort id by item id.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// SellPropertyPresrenter 的接口（成员取自实现类）
    /// </summary>
    public interface ISellPropertyPresrenter : IPresenterBase
    {
        /// <summary>
        /// 获取销售属性 保存的数据
        /// </summary>
        /// <returns></returns>
        SellProItem GetSellProSaveData();

        UserControl SellPropertyView();

        IList<Sp_property> GetSellPropertys(int itemId);

        IList<Sp_sellProperty> GetSellProptyList(int itemId);

        void Start(int itemId, int shopId,Sys_sysSort sysSort);

        int GetSortId(int itemId);
    }
}
