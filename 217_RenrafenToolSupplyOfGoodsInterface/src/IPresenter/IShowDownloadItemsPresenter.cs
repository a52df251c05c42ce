/*
 * Presenter contract for the second step, which lists the collected Sp_item goods. From there the
 * user can filter out history data by hand or automatically, delete items, export or upload them,
 * go back a step or restart. It exposes its view as a UserControl, and Export writes a Taobao
 * Assistant 5 data package to the given file.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.IPresenter
{
    /// <summary>
    /// 第二步：显示采集到的商品，导出或上传
    /// </summary>
    public interface IShowDownloadItemsPresenter : IPresenterBase
    {
        UserControl ShowDownloadItemsView { get; }

        void Start();

        void OnNext(IList<Sp_item> itemList);

        void DeleteItem(int itemId);

        void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList);

        IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult);

        void OnRestart();

        void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList);

        void OnBeforeStep();

        void OnClearHistoryData();

        void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg);

        /// <summary>
        /// 导出淘宝助理5数据包
        /// </summary>
        void Export(string fileName);
    }
}
