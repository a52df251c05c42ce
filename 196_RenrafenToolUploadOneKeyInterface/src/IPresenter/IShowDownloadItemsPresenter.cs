/*
 * Presenter contract for the downloaded-items page of one-click upload. It covers display,
 * deletion, filtering, export, history clearing and step navigation, and it exposes the page's
 * UserControl.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadOneKey.IPresenter
{
    /// <summary>
    /// 已下载商品（智能过滤）页面
    /// </summary>
    public interface IShowDownloadItemsPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示已下载的商品
        /// </summary>
        void Start(string downloadMsg);

        /// <summary>
        /// ShowDownloadItemsView calls this only when its current item list is not empty.
        /// </summary>
        void NextStep();

        /// <summary>
        /// Receives the Sp_item Id read from the grid's itemId column; the view calls
        /// OnShowSpItemList right after to refresh.
        /// </summary>
        void DeleteItem(int itemId);

        void OnRestart();

        /// <summary>
        /// The view passes SysEnumSnatch.Taobao and the list it currently shows.
        /// </summary>
        void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList);

        /// <summary>
        /// 手工过滤
        /// </summary>
        void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList);

        /// <summary>
        /// 自动智能过滤
        /// </summary>
        IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult);

        void OnBeforeStep();

        void OnClearHistoryData();

        /// <summary>
        /// Called with the exclude-history checkbox state and the last download message whenever
        /// the view needs its list rebuilt.
        /// </summary>
        void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg);

        /// <summary>
        /// 页面
        /// </summary>
        UserControl ShowDownloadItemsView { get; }
    }
}
