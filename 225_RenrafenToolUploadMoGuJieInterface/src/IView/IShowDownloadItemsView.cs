/*
 * Contract for the downloaded-items page; ShowItem passes a result message, the items, and whether
 * history data is excluded.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 已下载商品页面
    /// </summary>
    public interface IShowDownloadItemsView : IViewBase
    {
        IShowDownloadItemsPresenter Presenter { get; set; }

        /// <summary>
        /// 显示下载结果信息和商品
        /// </summary>
        void ShowItem(string downloadMsg, IList<Sp_item> itemList, bool isExcludeHistoryData);
    }
}
