/*
 * Defines what a shop-item page must offer its presenter: show itself, host a download control,
 * and report delisting or deletion progress. Going by the member comments, progress runs as
 * InitialProgressBar first, then repeated ShowCurrentProgress updates, then HideProgressBar, which
 * also refreshes the item list.
 */
using System.Windows.Forms;
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.Tool.DeleteShopItem.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.IView
{
    /// <summary>
    /// 店铺商品主页面视图接口
    /// </summary>
    public interface IShopItemMainView : IViewBase
    {
        /// <summary>
        /// Settable, so the view and its presenter can be wired together after both have been
        /// created.
        /// </summary>
        IShopItemMainPresenter ShopItemMainPresenter { get; set; }

        /// <summary>
        /// 在工具中显示页面（刷新店铺和商品列表）
        /// </summary>
        void ShowView();

        /// <summary>
        /// 在工具中显示商品下载页面
        /// </summary>
        void LoadRefItemListView(UserControl downloadView);

        /// <summary>
        /// 初始化下架、删除进度
        /// </summary>
        void InitialProgressBar(string taskInfo, int maxValue, int curValue);

        /// <summary>
        /// 显示下架、删除进度
        /// </summary>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 下架、删除结束：隐藏进度并刷新商品列表
        /// </summary>
        void HideProgressBar();
    }
}
