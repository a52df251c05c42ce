/*
 * Declares the page that lists captured items. A presenter is attached through Presenter. The page
 * is then driven by ShowItem, which receives the download message and the item list, and by
 * ChangeMessage, which receives a step number.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.IView
{
    /// <summary>
    /// 抓取到的商品列表页面
    /// </summary>
    public interface IShowDownloadItemsView : IViewBase
    {
        IShowDownloadItemsPresenter Presenter { get; set; }

        /// <summary>
        /// 显示下载结果信息和商品
        /// </summary>
        void ShowItem(string downloadMsg, IList<Sp_item> itemList, bool isExcludeHistoryData);

        /// <summary>
        /// 显示当前步骤的提示
        /// </summary>
        void ChangeMessage(int step);
    }
}
