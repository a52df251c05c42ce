/*
 * View contract for showing fetched items: ShowItem receives a result message, the Sp_item list
 * and a flag for excluding history data, and Presenter holds the paired
 * IShowDownloadItemsPresenter.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IView
{
    /// <summary>
    /// 抓取的商品页面
    /// </summary>
    public interface IShowDownloadItemsView : IViewBase
    {
        IShowDownloadItemsPresenter Presenter { get; set; }

        /// <summary>
        /// 显示商品列表和下载结果
        /// </summary>
        void ShowItem(string downloadMsg, IList<Sp_item> itemList, bool isExcludeHistoryData);
    }
}
