/*
 * View contract for the collected goods page. It holds its presenter and shows a download message,
 * the item list and whether history data is excluded.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.IView
{
    /// <summary>
    /// 已采集商品页面
    /// </summary>
    public interface IShowDownloadItemsView : IViewBase
    {
        IShowDownloadItemsPresenter Presenter { get; set; }

        void ShowItem(string downloadMsg, IList<Sp_item> itemList, bool isExcludeHistoryData);
    }
}
