/*
 * Presents the downloaded item list and the keyword filtering that trims it. Start relabels the
 * last operation step, reads the IsExcludeHistoryData user setting and shows the list. When that
 * setting is on, items whose name or online key appear in stored history are hidden. CapFilter and
 * AutomaticCapFilter get the ids to drop from the keyword-filter presenter, delete those items
 * from the item table and, by online key, from the wait-download list, then redisplay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.ComModule.ItemFilter.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using System.Linq;

namespace Renrafen.Tool.QuaveZa.Presenter
{
    public class ShowDownloadItemsPresenter : IShowDownloadItemsPresenter
    {
        public IShowDownloadItemsView _showDownloadItemsView;
        public ISpItemService _spItemService;
        private IOperateService _operateService;
        public ISpWaitDownloadItemService _spWaitDownloadItemService;
        public ICommonService _commonService;

        private IChooseItemPresenter _chooseItemPresenter;
        /// <summary>
        /// 类目导入的Prensenter接口
        /// </summary>
        public IChooseItemPresenter ChooseItemPresenter
        {
            get
            {
                // Fetched on first use and given no tool code, unlike the export, shop, try-use
                // and keyword presenters.
                if (_chooseItemPresenter == null)
                {
                    _chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemPresenter;
            }
            set
            {
                _chooseItemPresenter = value;
            }
        }

        private IExportPresenter _exportPresenter;
        /// <summary>
        /// 导出Excel框架
        /// </summary>
        public IExportPresenter ExportPresenter
        {
            get
            {
                if (_exportPresenter == null)
                {
                    _exportPresenter = ObjectGetter.GetPresenter<IExportPresenter>();
                    _exportPresenter.ToolCode = CommonData.ToolCode;
                }
                return _exportPresenter;
            }
            set
            {
                _exportPresenter = value;
            }
        }

        private IChooseShopPresenter _chooseShopPresenter;
        /// <summary>
        /// 店铺选择控件逻辑类
        /// </summary>
        public IChooseShopPresenter ChooseShopPresenter
        {
            get
            {
                if (_chooseShopPresenter == null)
                {
                    _chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                    _chooseShopPresenter.ToolCode = CommonData.ToolCode;
                }
                return _chooseShopPresenter;
            }
            set
            {
                _chooseShopPresenter = value;
            }
        }

        private IDataSetPresenter _dataSetPresenter;
        /// <summary>
        /// 数据集设置逻辑类
        /// </summary>
        public IDataSetPresenter DataSetPresenter
        {
            get
            {
                if (_dataSetPresenter == null)
                {
                    _dataSetPresenter = ObjectGetter.GetPresenter<IDataSetPresenter>();
                }
                return _dataSetPresenter;
            }
        }

        private ITryUsePresenter _tryUsePresenter;
        /// <summary>
        /// 试用界面
        /// </summary>
        public ITryUsePresenter TryUsePresenter
        {
            get
            {
                if (_tryUsePresenter == null)
                {
                    _tryUsePresenter = ObjectGetter.GetPresenter<ITryUsePresenter>();
                    _tryUsePresenter.ToolCode = CommonData.ToolCode;
                }
                return _tryUsePresenter;
            }
            set
            {
                _tryUsePresenter = value;
            }
        }

        private ISetKeyWordFilterItemPresenter _setKeyWordFilterItemPresenter;
        /// <summary>
        /// 关键词配置界面
        /// </summary>
        public ISetKeyWordFilterItemPresenter SetKeyWordFilterItemPresenter
        {
            get
            {
                if (_setKeyWordFilterItemPresenter == null)
                {
                    _setKeyWordFilterItemPresenter = ObjectGetter.GetPresenter<ISetKeyWordFilterItemPresenter>();
                    _setKeyWordFilterItemPresenter.ToolCode = CommonData.ToolCode;
                }
                return _setKeyWordFilterItemPresenter;
            }
            set
            {
                _setKeyWordFilterItemPresenter = value;
            }
        }

        private int _maxNum = 5;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="showDownLoadItemView">界面接口</param>
        /// <param name="spItemService">临时商品服务类</param>
        /// <param name="spWaitDownloadItemService"></param>
        /// <param name="operateService">操作步骤历史</param>
        public ShowDownloadItemsPresenter(IShowDownloadItemsView showDownLoadItemView, ISpItemService spItemService, ISpWaitDownloadItemService spWaitDownloadItemService, IOperateService operateService, ICommonService commonService)
        {
            // Each injected service gets the tool code before any method uses it, and the view is
            // wired back to this presenter.
            _commonService = commonService;
            _commonService.ToolCode = CommonData.ToolCode;

            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;

            _showDownloadItemsView = showDownLoadItemView;
            _showDownloadItemsView.Presenter = this;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _spWaitDownloadItemService = spWaitDownloadItemService;
            _spWaitDownloadItemService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 开始方法
        /// </summary>
        /// <param name="downloadMsg">初始化下载消息</param>
        public void Start(string downloadMsg)
        {
            // 改下载界面如果回退，可以实现回退到智能过滤的形式
            OperationData currOption = _operateService.GetLastStep();
            // With no prior step nothing is recorded, but the list is still shown.
            if (currOption != null)
            {
                currOption.Option = Option.Setting_CollectedItemFilter;
                _operateService.AddStep(currOption);
            }
            // 取是否过滤历史数据信息
            string sysId = ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, "false");
            // The setting is read as a string, default "false", into a variable named sysId. An
            // empty value leaves exclusion off; otherwise DataConvert.ToBoolean decides.
            bool isExcludeHistoryData = false;
            if (!string.IsNullOrEmpty(sysId))
            {
                isExcludeHistoryData = DataConvert.ToBoolean(sysId);
            }

            OnShowSpItemList(isExcludeHistoryData, downloadMsg);

        }

        /// <summary>
        /// 取得新商品列表，用于展示的
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        private List<Sp_item> GetNewSpItemListByHistoryData(IList<Sp_item> itemList)
        {
            // An item is dropped when its non-empty Name matches any history name or its non-empty
            // Onlinekey matches any history key; the two checks are independent. E.g. history
            // holding name A and key k2, with items (A,k1), (B,k2) and (C,k3), keeps only (C,k3).
            // A null input gives an empty list.
            List<Sp_item> newSpItemList = new List<Sp_item>();
            // 01:取得历史数据列表信息 
            IList<Historydata> historyDataList = _commonService.GetAllHistoryData();
            // Contains on these lists is a linear scan, so the check costs items times history
            // entries.
            List<string> onlineKeys = new List<string>();
            List<string> itemNames = new List<string>();
            if (historyDataList != null && historyDataList.Count > 0)
            {
                foreach (Historydata item in historyDataList)
                {
                    if (!string.IsNullOrEmpty(item.Itemname))
                    {
                        itemNames.Add(item.Itemname);
                    }

                    if (!string.IsNullOrEmpty(item.Onlinekey))
                    {
                        onlineKeys.Add(item.Onlinekey);
                    }
                }
            }
            // 02:过滤以前已经下载过的数据，来源是对比需要下载的数据

            if (itemList != null && itemList.Count >= 0)
            {
                foreach (Sp_item item in itemList)
                {
                    if (!string.IsNullOrEmpty(item.Name) && itemNames.Contains(item.Name))
                    {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(item.Onlinekey) && onlineKeys.Contains(item.Onlinekey))
                    {
                        continue;
                    }

                    newSpItemList.Add(item);
                }
            }

            return newSpItemList;
        }


        public void NextStep()
        {
            DataSetPresenter.Start();
        }

        public void DeleteItem(int itemId)
        {
            // The wait-download entry is removed by online key before the item itself; an unknown
            // id does nothing.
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
        /// 重新开始事件
        /// </summary>
        public void OnRestart()
        {
            // Clears every collected item, starts item selection again and releases this
            // presenter's view reference.
            _spItemService.ClearAll();
            ChooseItemPresenter.Start();
            _showDownloadItemsView = null;
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList)
        {
            ExportPresenter.InitExport(sysEnum, itemList);
        }

        /// <summary>
        /// 界面信息
        /// </summary>
        UserControl IShowDownloadItemsPresenter.ShowDownloadItemsView
        {
            // Null when the view is not a UserControl, and also after OnRestart or OnBeforeStep
            // has cleared it.
            get
            {
                //初始化界面信息
                return _showDownloadItemsView as UserControl;
            }
        }

        #region IShowDownloadItemsPresenter 成员 智能过滤界面操作

        /// <summary>
        /// 手工过滤
        /// </summary>
        public void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList)
        {
            // Zero means "not yet found": the first item with a non-zero Sysid supplies the system
            // id sent for the whole list.
            int sysId = 0;
            IList<int> itemIds = new List<int>();
            IList<int> deleteItemIds = new List<int>();
            try
            {

                // An empty list leaves the view unchanged; a null list throws here, and the catch
                // below only logs it.
                if (spItemList.Count <= 0)
                {
                    return;
                }

                foreach (Sp_item item in spItemList)
                {
                    if (sysId == 0)
                    {
                        sysId = item.Sysid;
                    }
                    itemIds.Add(item.Id);
                }
                // 获取需要删除的商品
                deleteItemIds = SetKeyWordFilterItemPresenter.StartFilter(sysId, itemIds);

                if (deleteItemIds != null && deleteItemIds.Count > 0)
                {
                    // 删除需要过滤商品（商品信息和设置类目下载内容）
                    DeleteFilterItems(deleteItemIds);
                }

                // The redisplay reloads every remaining item from the item table rather than using
                // the passed list, then applies history exclusion if it was requested.
                IList<Sp_item> showList = _spItemService.GetList();
                if (isExcludeHistoryData)
                {
                    showList = GetNewSpItemListByHistoryData(showList);
                }
                // successNum and sum_defeat are always 0, so the message reports the shown item
                // count as succeeded and 0 as failed. For example, 12 items left after filtering
                // gives "12 succeeded, 0 failed".
                int successNum = 0;
                int sum_defeat = 0;
                int sum_success = showList.Count - successNum;

                _showDownloadItemsView.ShowItem(String.Format("成功抓取商品{0}条，失败{1}条。", sum_success, sum_defeat), showList, isExcludeHistoryData);

            }
            catch (Exception ex)
            {
                // Any failure in filtering, deleting or displaying is logged and swallowed, so the
                // caller gets no error signal.
                Log.WriteLog("处理智能过滤出现异常！" + ex);
            }
        }

        /// <summary>
        /// 自动智能过滤
        /// </summary>
        /// <param name="isExcludeHistoryData">是否过滤历史数据</param>
        /// <param name="isNotNextResult">传出是否调用到下一个操作过程，false调用到下一步，true继续手工过滤</param>
        public IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult)
        {
            // Starts as true, so every path except a successful deletion tells the caller to go on
            // to manual filtering.
            isNotNextResult = true; // 标记智能自动返回过滤失败，传出false，表示需要跳转到手工过滤界面继续过滤
            if (spItemList.Count <= 0)
            {
                // An empty list returns null, not an empty list.
                return null;
            }

            int sysId = 0;
            IList<int> itemIds = new List<int>();
            IList<int> deleteItemIds = new List<int>();
            IList<Sp_item> inSpItemList = new List<Sp_item>();
            try
            {

                if (spItemList.Count > 0)
                {
                    foreach (Sp_item item in spItemList)
                    {
                        if (sysId == 0)
                        {
                            sysId = item.Sysid;
                        }
                        itemIds.Add(item.Id);
                    }
                    // 获取需要删除的商品
                    deleteItemIds = SetKeyWordFilterItemPresenter.AutomaticFilterStart(sysId, itemIds);

                    if (deleteItemIds != null && deleteItemIds.Count > 0)
                    {
                        // 删除需要过滤商品（商品信息和设置类目下载内容）
                        DeleteFilterItems(deleteItemIds);

                        // 返回过滤后的表数据
                        foreach (Sp_item item in spItemList)
                        {
                            // Builds the surviving subset from the passed list. E.g. items 1, 2
                            // and 3 with deleteItemIds [2] return items 1 and 3, and the message
                            // reports 2 succeeded.
                            if (!deleteItemIds.Contains(item.Id))
                            {
                                inSpItemList.Add(item);
                            }
                        }
                        isNotNextResult = false;

                        // The count comes from the surviving passed items, while the displayed
                        // list is reloaded from the item table.
                        _showDownloadItemsView.ShowItem(String.Format("成功抓取商品{0}条，失败0条。", inSpItemList.Count), _spItemService.GetList(), isExcludeHistoryData);
                        return inSpItemList;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("自动智能过滤出现异常！" + ex);
            }
            // Reached when nothing was deleted or an exception was logged; the input list comes
            // back unchanged.
            return spItemList;
        }

        /// <summary>
        /// 返回上一步
        /// </summary>
        public void OnBeforeStep()
        {
            // Reloads the current user's wait-download entries so the item-selection step can
            // rebuild from them, then releases the view reference.
            IList<Sp_waitDownloadItem> spWaitDlItemList = _spWaitDownloadItemService.GetList(CurrentLoginUser.UserName);
            ChooseItemPresenter.OnReturn(spWaitDlItemList);
            _showDownloadItemsView = null;
        }

        /// <summary>
        /// 清除历史数据
        /// </summary>
        public void OnClearHistoryData()
        {
            _commonService.ClearHistoryData();
        }

        /// <summary>
        /// 展示商品信息
        /// </summary>
        /// <param name="isExcludeHistoryData"></param>
        public void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg)
        {
            // A null or empty item list replaces the caller's message with a download-failed
            // message.
            IList<Sp_item> itemList = _spItemService.GetList();
            if (itemList == null || itemList.Count == 0)
            {
                downloadMsg = "您抓取的商品没有下载成功";
            }
            
            if (!isExcludeHistoryData)
            {
                _showDownloadItemsView.ShowItem(downloadMsg, itemList, isExcludeHistoryData);
            }
            else
            {
                // Exclusion only affects what is displayed; history matches stay in the item
                // table.
                List<Sp_item> newItemList = GetNewSpItemListByHistoryData(itemList);
                _showDownloadItemsView.ShowItem(downloadMsg, newItemList, isExcludeHistoryData);
            }
        }

        /// <summary>
        /// 删除要过滤的商品
        /// </summary>
        /// <param name="itemIds"></param>
        private void DeleteFilterItems(IList<int> itemIds)
        {
            // Online keys are collected first because the items must still exist to be looked up;
            // ids with a missing item or no key are still passed to DeleteItemList.
            IList<string> onlineKeys = new List<string>();
            Sp_item spItemBody;
            //取得所以要过滤商品的标识Key
            foreach (int itemId in itemIds)
            {
                spItemBody = _spItemService.GetSpItemById(itemId);
                if (spItemBody != null && !string.IsNullOrEmpty(spItemBody.Onlinekey))
                {
                    onlineKeys.Add(spItemBody.Onlinekey);
                }
            }

            // 删除下载组里来自要过滤的集合
            _spWaitDownloadItemService.DeleteDownloadItems(onlineKeys);
            // 删除当前商品表数据
            _spItemService.DeleteItemList(itemIds);
        }
        #endregion
    }
}
