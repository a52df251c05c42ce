/*
 * Contract for the item-choosing page. It shows the visited addresses, optionally with previously
 * queued wait-download items, and rebinds its grid from a list of Sp_waitDownloadItem. It can also
 * show a tips view or open a service's order page by code.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IView
{
    /// <summary>
    /// 选择商品页面
    /// </summary>
    public interface IChooseItemView : IViewBase
    {
        /// <summary>
        /// Settable, so a presenter can be attached to the view after the view exists.
        /// </summary>
        IChooseItemPresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面（urls：访问过的地址）
        /// </summary>
        void ShowControl(string[] urls, bool isShowSnatchShop);

        /// <summary>
        /// 显示页面和原来的待抓取商品
        /// </summary>
        void ShowControl(string[] urls, IList<Sp_waitDownloadItem> waitDownLoadItemList, bool isShowSnatchShop);

        /// <summary>
        /// 显示待抓取商品
        /// </summary>
        void BindGridView(IList<Sp_waitDownloadItem> waitDownLoadList);

        /// <summary>
        /// 显示操作提示
        /// </summary>
        void ShowTipsView();

        /// <summary>
        /// 打开服务的订购页面
        /// </summary>
        void PayByLklb(string serviceCode);
    }
}
