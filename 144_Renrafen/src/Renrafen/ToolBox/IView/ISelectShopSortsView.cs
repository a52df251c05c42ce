/*
 * View contract for a dialog that selects shop sorts for one shop and returns the ids chosen.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// InitialAndShowViewUseDialog takes the shop id, the sorts to list and the ids selected by
    /// default, and returns the selected ids; DisplayRefreshedSort hands the view a refreshed list
    /// of sorts to show.
    /// </summary>
    interface ISelectShopSortsView : IViewBase
    {
        /// <summary>
        /// 相应的视图模型
        /// </summary>
        ISelectShopSortsPresenter Presenter { get; set; }

        /// <summary>
        /// 初始化视图并展示对话框
        /// </summary>
        IList<int> InitialAndShowViewUseDialog(int shopId, IList<ShopSortViewEntity> listShopSort, IList<int> defaultShopIds);

        /// <summary>
        /// 展示刷新的宝贝分类
        /// </summary>
        void DisplayRefreshedSort(IList<ShopSortViewEntity> listShopSort);

    }
}
