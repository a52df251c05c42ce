/*
 * Contract for the single-item edit window. The presenter loads an item, embeds the property,
 * sell-property and description controls, then reads the edited item, pictures and category back
 * through GetPropertySaveData.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 单个商品编辑窗口
    /// </summary>
    public interface IItemMogujieView : IViewBase
    {
        /// <summary>
        /// Set by the presenter so the window's events can call back into it.
        /// </summary>
        IItemMogujiePresenter ItemMogujiePresenter { get; set; }

        /// <summary>
        /// 载入商品（itemIdList为可前后切换的商品）及其类目
        /// </summary>
        void InitData(int itemId, IList<int> itemIdList, int shopId, Sys_sysSort sysSort);

        /// <summary>
        /// Each of these three calls receives a separately built control and places it in the
        /// window.
        /// </summary>
        void LoadPropertyView(UserControl propertyView);

        void LoadSellProView(UserControl sellProView);

        void LoadDescView(UserControl descView);

        /// <summary>
        /// 界面上编辑后的商品、图片和类目
        /// </summary>
        TransDetailViewInfo GetPropertySaveData();

        /// <summary>
        /// 显示选中的店铺分类
        /// </summary>
        void SetShopSort(IList<Sys_shopSort> shopSortList);

        /// <summary>
        /// 显示更换后的类目
        /// </summary>
        void ChangeSort(Sys_sysSort sysSort);

        void ShowMessage(string msg);

        void ShowView();

        void CloseView();
    }
}
