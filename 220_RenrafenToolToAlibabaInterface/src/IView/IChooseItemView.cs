/*
 * Page contract for choosing items to collect: a browser with an address history, a grid of items
 * waiting to download, and a collection guide.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.IView
{
    /// <summary>
    /// 选择要抓取的商品页面（浏览器和待下载列表）
    /// </summary>
    public interface IChooseItemView : IViewBase
    {
        IChooseItemPresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面，地址栏列出历史地址
        /// </summary>
        void ShowControl(string[] urls, bool isShowSnatchShop);

        /// <summary>
        /// 显示页面和带回的待下载商品
        /// </summary>
        void ShowControl(string[] urls, IList<Sp_waitDownloadItem> waitDownLoadItemList, bool isShowSnatchShop);

        /// <summary>
        /// 显示待下载的商品
        /// </summary>
        void BindGridView(IList<Sp_waitDownloadItem> list);

        /// <summary>
        /// 显示抓取向导
        /// </summary>
        void ShowTipsView();
    }
}
