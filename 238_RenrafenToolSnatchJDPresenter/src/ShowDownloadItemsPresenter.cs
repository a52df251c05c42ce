/*
 * Shows the sp_item rows downloaded in the JD choose-item step, optionally hiding items already in
 * history data, and lets the user delete, export or keyword-filter them. Every deletion removes
 * the wait-download row with the same Onlinekey together with the sp_item, which keeps the two
 * tables matched. Next passes the chosen ids to the item service and starts the shared choose-shop
 * presenter. Previous step sends the user's wait-download rows back to the choose-item presenter,
 * which marks them as already saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.SnatchJD.Common;
using Renrafen.Tool.SnatchJD.IPresenter;
using Renrafen.Tool.SnatchJD.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchJD.Presenter
{
    /// <summary>
    /// 抓取结果：显示下载到 sp_item 的商品，下一步进入公共模块（CommOperate）的选择店铺
    /// （同 Snatch 的 ShowDownloadItemsPresenter）
    /// </summary>
    public class ShowDownloadItemsPresenter : IShowDownloadItemsPresenter
    {
        /// <summary>
        /// 未订购时可进入下一步的最大商品数
        /// </summary>
        private const int MaxNum = 5;

        private IShowDownloadItemsView _showDownloadItemsView;
        private ISpItemService _spItemService;
        private ISpWaitDownloadItemService _spWaitDownloadItemService;
        private ICommonService _commonService;

        public ShowDownloadItemsPresenter(IShowDownloadItemsView showDownLoadItemView, ISpItemService spItemService,
            ISpWaitDownloadItemService spWaitDownloadItemService, ICommonService commonService)
        {
            _showDownloadItemsView = showDownLoadItemView;
            _showDownloadItemsView.Presenter = this;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _spWaitDownloadItemService = spWaitDownloadItemService;
            _spWaitDownloadItemService.ToolCode = CommonData.ToolCode;
            _commonService = commonService;
            _commonService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// Every shared presenter fetched here is given this tool's code before it is used.
        /// </summary>
        private T GetPresenter<T>() where T : ICommonPresenterBase
        {
            T presenter = ObjectGetter.GetPresenter<T>();
            presenter.ToolCode = CommonData.ToolCode;
            return presenter;
        }

        public void Start(string downloadMsg)
        {
            // The user config entry for this tool code decides whether history items are hidden;
            // the default is false.
            OnShowSpItemList(DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, "false")), downloadMsg);
        }

        /// <summary>
        /// 显示商品列表：排除历史数据时只显示名称和商品编号都不在历史数据中的商品
        /// </summary>
        public void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg)
        {
            IList<Sp_item> spItemList = _spItemService.GetList();
            // A null or empty list replaces the caller's message, and history filtering runs only
            // on a non-empty list.
            if (spItemList == null || spItemList.Count == 0)
            {
                downloadMsg = "您抓取的商品没有下载成功";
            }
            else if (isExcludeHistoryData)
            {
                spItemList = GetNewSpItemListByHistoryData(spItemList);
            }
            _showDownloadItemsView.ShowItem(downloadMsg, spItemList, isExcludeHistoryData);
        }

        /// <summary>
        /// 剔除名称或商品编号在历史数据中的商品
        /// </summary>
        private IList<Sp_item> GetNewSpItemListByHistoryData(IList<Sp_item> spItemList)
        {
            // A null history becomes an empty list, so nothing is removed. An item is dropped when
            // its non-empty Name equals any Itemname, or its non-empty Onlinekey equals any
            // history Onlinekey. Empty values never cause removal. For example, an item with key
            // 42 is dropped when history holds key 42.
            IList<Historydata> history = _commonService.GetAllHistoryData() ?? new List<Historydata>();
            return spItemList.Where(i => (string.IsNullOrEmpty(i.Name) || !history.Any(h => h.Itemname == i.Name))
                && (string.IsNullOrEmpty(i.Onlinekey) || !history.Any(h => h.Onlinekey == i.Onlinekey))).ToList();
        }

        public void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList)
        {
            GetPresenter<IExportPresenter>().InitExport(sysEnum, itemList);
        }

        public void DeleteItem(int itemId)
        {
            // An unknown id does nothing. The wait-download row is deleted first, and only when
            // the item has an Onlinekey.
            Sp_item item = _spItemService.GetSpItemById(itemId);
            if (item != null)
            {
                if (!string.IsNullOrEmpty(item.Onlinekey))
                {
                    _spWaitDownloadItemService.Delete(item.Onlinekey);
                }
                _spItemService.DeleteItem(itemId);
            }
        }

        /// <summary>
        /// 自动智能过滤：过滤掉了商品时重新显示列表，isSuccess 为 false（不进行下一步）
        /// </summary>
        public IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, ref bool isSuccess)
        {
            // An empty input returns null rather than the list itself.
            if (spItemList.Count <= 0)
            {
                return null;
            }
            try
            {
                // The first item's Sysid is used for the whole list.
                IList<int> deleteIdList = GetPresenter<ISetKeyWordFilterItemPresenter>().AutomaticFilterStart(spItemList[0].Sysid, spItemList.Select(i => i.Id).ToList());
                if (deleteIdList != null && deleteIdList.Count > 0)
                {
                    DeleteFilterItems(deleteIdList);
                    IList<Sp_item> newItemList = spItemList.Where(i => !deleteIdList.Contains(i.Id)).ToList();
                    // isSuccess is set to false only when something was filtered, and then the
                    // view is reloaded from the table. If filtering throws, the error is logged,
                    // isSuccess is left unchanged and the original list is returned.
                    isSuccess = false;
                    IList<Sp_item> showList = _spItemService.GetList();
                    // The failure count in this message is always written as 0.
                    _showDownloadItemsView.ShowItem("成功抓取商品" + newItemList.Count + "条，失败0条。", isExcludeHistoryData ? GetNewSpItemListByHistoryData(showList) : showList, isExcludeHistoryData);
                    return newItemList;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("自动智能过滤出现异常！" + ex);
            }
            return spItemList;
        }

        /// <summary>
        /// 设置关键字过滤
        /// </summary>
        public void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList)
        {
            try
            {
                // Any exception in this block is logged, and the view is then left as it was.
                IList<int> deleteIdList = GetPresenter<ISetKeyWordFilterItemPresenter>().StartFilter(spItemList[0].Sysid, spItemList.Select(i => i.Id).ToList());
                if (deleteIdList != null && deleteIdList.Count > 0)
                {
                    DeleteFilterItems(deleteIdList);
                }
                IList<Sp_item> showList = _spItemService.GetList();
                if (isExcludeHistoryData)
                {
                    showList = GetNewSpItemListByHistoryData(showList);
                }
                _showDownloadItemsView.ShowItem("成功抓取商品" + showList.Count + "条，失败0条。", showList, isExcludeHistoryData);
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理智能过滤出现异常！" + ex);
            }
        }

        private void DeleteFilterItems(IList<int> itemIds)
        {
            IList<string> onlineKeyList = new List<string>();
            foreach (int itemId in itemIds)
            {
                Sp_item sp = _spItemService.GetSpItemById(itemId);
                if (sp != null && !string.IsNullOrEmpty(sp.Onlinekey))
                {
                    onlineKeyList.Add(sp.Onlinekey);
                }
            }
            // Keys are collected before the sp_item rows are deleted, because the lookup by id
            // needs those rows to still exist.
            _spWaitDownloadItemService.DeleteDownloadItems(onlineKeyList);
            _spItemService.DeleteItemList(itemIds);
        }

        /// <summary>
        /// 下一步：未订购时超过免费数量先提示试用；进入公共模块的选择店铺
        /// </summary>
        public bool OnNext(IList<Sp_item> itemList)
        {
            if (itemList == null || itemList.Count == 0)
            {
                return false;
            }
            // The try-use presenter is consulted only when the service is not ordered and more
            // than MaxNum items are chosen; a true result stops here. For example, 6 unordered
            // items are checked, while 5 go straight on.
            if (!ToolServer.RenrafenData.ServiceIsOrder(CommonData.ToolCode) && itemList.Count > MaxNum && GetPresenter<ITryUsePresenter>().IsShowTryUse())
            {
                return false;
            }
            // The chosen ids are passed to UpdateElseItems before the choose-shop step starts.
            _spItemService.UpdateElseItems(itemList.Select(i => i.Id).ToList());
            GetPresenter<IChooseShopPresenter>().Start();
            return true;
        }

        /// <summary>
        /// 返回上一步：带回待下载商品，重新输入商品链接地址
        /// </summary>
        public void OnBeforeStep()
        {
            // Only the current user's wait rows are passed back. OnReturn records their keys, so
            // the next step does not add them again.
            ObjectGetter.GetPresenter<IChooseItemPresenter>().OnReturn(_spWaitDownloadItemService.GetList(CurrentLoginUser.UserName));
        }

        public void OnRestart()
        {
            ObjectGetter.GetPresenter<IChooseItemPresenter>().ReStart();
        }

        public void OnClearHistoryData()
        {
            _commonService.ClearHistoryData();
        }
    }
}
