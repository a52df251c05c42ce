/*
 * Drives the screen that lists captured items, from loading through filtering to handing off to
 * shop selection. Start re-records the last operation step, reads a per-user flag that excludes
 * history items, and shows the stored items, dropping those whose name or online key already
 * appears in history when the flag is set. Keyword filtering (CapFilter, AutomaticCapFilter) and
 * DeleteItem remove items from both the item store and the wait-download store. OnNext applies a
 * quantity limit for users without an ordered service, marks the chosen items and opens the
 * Alibaba shop chooser. The constructor gives the services this tool's ToolCode, and helper
 * presenters are created lazily on first use.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.Tool.ToAlibaba.IView;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.View;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using System.Windows.Forms;
using Renrafen.Tool.ToAlibaba.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ToAlibaba.View;
using Renrafen.Tool.ComModule.ItemFilter;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.ApiClient;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ToAlibaba.Presenter
{
    /// <summary>
    /// 抓取到的商品列表用户操作处理类
    /// </summary>
    public class ShowDownloadItemsPresenter : IShowDownloadItemsPresenter
    {
        /// <summary>
        /// 商品列表视图
        /// </summary>
        public IShowDownloadItemsView _showDownloadItemsView;
        /// <summary>
        /// 商品数据服务
        /// </summary>
        public ISpItemService _spItemService;
        /// <summary>
        /// 操作步骤数据服务
        /// </summary>
        private IOperateService _operateService;
        /// <summary>
        /// 等待下载商品数据服务
        /// </summary>
        public ISpWaitDownloadItemService _spWaitDownloadItemService;
        /// <summary>
        /// 公用数据服务
        /// </summary>
        public ICommonService _commonService;
        /// <summary>
        /// 选择要抓取的商品用户操作处理类
        /// </summary>
        private IChooseItemPresenter _chooseItemPresenter;
        /// <summary>
        /// 商品导出用户操作处理类
        /// </summary>
        private IExportPresenter _exportPresenter;
        /// <summary>
        /// 商品包 用户操作处理类
        /// </summary>
        private IExportPackagePresenter _exportPackagePresenter;
        /// <summary>
        /// 选择店铺-阿里 用户操作处理类
        /// </summary>
        private IChooseShopForAlibabaPresenter _chooseShopForAlibabaPresenter;
        /// <summary>
        /// 选择店铺用户操作处理类
        /// </summary>
        private IChooseShopPresenter _chooseShopPresenter;
        /// <summary>
        /// 试用用户操作处理类
        /// </summary>
        private ITryUsePresenter _tryUsePresenter;

        /// <summary>
        /// 非服务会员最大采集数量
        /// </summary>
        private int _maxNum;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="showDownLoadItemView">抓取的商品列表视图</param>
        /// <param name="spItemService">商品数据服务</param>
        /// <param name="spWaitDownloadItemService">等待下载的商品数据服务</param>
        /// <param name="operateService">操作数据服务</param>
        /// <param name="commonService">公用数据服务</param>
        public ShowDownloadItemsPresenter(IShowDownloadItemsView showDownLoadItemView,
                                          ISpItemService spItemService,
                                          ISpWaitDownloadItemService spWaitDownloadItemService,
                                          IOperateService operateService,
                                          ICommonService commonService)
        {
            // OnNext checks itemList.Count > _maxNum, so with 5 a user without an ordered service
            // who selects 6 or more items reaches the trial check.
            _maxNum = 5;

            this._commonService = commonService;
            // Each service gets this tool's ToolCode before it is stored, so every later call from
            // this presenter works on this tool's data.
            _commonService.ToolCode = CommonData.ToolCode;

            this._operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;

            this._showDownloadItemsView = showDownLoadItemView;
            // The view is given a back-reference to this presenter so that its user actions are
            // routed to the methods below.
            this._showDownloadItemsView.Presenter = this;
            //数据服务初始化
            this._spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            this._spWaitDownloadItemService = spWaitDownloadItemService;
            _spWaitDownloadItemService.ToolCode = CommonData.ToolCode;
        }


        /// <summary>
        /// 选择要抓取的商品用户操作处理类
        /// </summary>
        public IChooseItemPresenter ChooseItemPresenter
        {
            get
            {
                // Created on first access and then reused; assigning null through the setter makes
                // the next get create a fresh instance.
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
        /// <summary>
        /// 数据包导出用户操作处理类
        /// </summary>
        public IExportPresenter ExportPresenter
        {
            get
            {
                if (_exportPresenter == null)
                {
                    _exportPresenter = ObjectGetter.GetPresenter<IExportPresenter>();
                    // Only instances created here get ToolCode set; an instance injected through
                    // the setter is used as given.
                    _exportPresenter.ToolCode = CommonData.ToolCode;
                }
                return _exportPresenter;
            }
            set
            {
                _exportPresenter = value;
            }
        }
        /// <summary>
        /// 商品包导出用户操作处理类
        /// </summary>
        public IExportPackagePresenter ExportPackagePresenter
        {
            get
            {
                if (_exportPackagePresenter == null)
                {
                    _exportPackagePresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    _exportPackagePresenter.ToolCode = CommonData.ToolCode;
                }
                return _exportPackagePresenter;
            }
            set
            {
                _exportPackagePresenter = value;
            }
        }
        /// <summary>
        /// 选择店铺-阿里 用户操作处理类
        /// </summary>
        public IChooseShopForAlibabaPresenter ChooseShopForAlibabaPresenter
        {
            get
            {
                if (_chooseShopForAlibabaPresenter == null)
                {
                    _chooseShopForAlibabaPresenter = ObjectGetter.GetPresenter<IChooseShopForAlibabaPresenter>();
                    _chooseShopForAlibabaPresenter.ToolCode = CommonData.ToolCode;
                }
                return _chooseShopForAlibabaPresenter;
            }
            set
            {
                _chooseShopForAlibabaPresenter = value;
            }
        }
        /// <summary>
        /// 选择店铺用户操作处理类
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
        /// <summary>
        /// 试用用户操作处理类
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
        /// <summary>
        /// 开始
        /// </summary>
        public void Start(string downloadMsg)
        {
            //根据操作步骤数据 判断从哪个步骤进入
            OperationData lastOperation = _operateService.GetLastStep();
            // With no recorded step nothing is re-added, and the list is still shown.
            if (lastOperation != null)
            {
                lastOperation.Option = 3;
                _operateService.AddStep(lastOperation);
            }

            //是否排除历史数据
            bool isExcludeHistoryData = false;
            // The default "false" applies when the user has no setting; an empty value leaves the
            // flag false.
            string isExcludeHistoryDataStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, "false");
            if (!string.IsNullOrEmpty(isExcludeHistoryDataStr))
            {
                isExcludeHistoryData = DataConvert.ToBoolean(isExcludeHistoryDataStr);
            }

            //显示商品列表视图
            OnShowSpItemList(isExcludeHistoryData, downloadMsg);
        }
        /// <summary>
        /// Keeps an item only when its name matches no history item name and its online key matches
        /// no history online key; an empty name or key counts as no match. Example: history holds
        /// name "A" with key "k1"; an item named "B" with key "k1" is dropped, and an item with an
        /// empty name and key "k2" is kept. Returns a new list, empty rather than null when nothing
        /// is kept.
        /// </summary>
        private List<Sp_item> GetNewSpItemListByHistoryData(IList<Sp_item> itemList)
        {
            List<Sp_item> newSpItemList = new List<Sp_item>();
            //获取历史商品数据
            IList<Historydata> historyDatas = _commonService.GetAllHistoryData();
            List<string> onlinekeyStringList = new List<string>();
            List<string> itemnameStringList = new List<string>();
            // History entries with an empty name or key add nothing to the matching lists, so they
            // can never cause an item to be dropped.
            if (historyDatas != null && historyDatas.Count > 0)
            {
                //解析历史商品数据,获取历史数据的商品名称和商品Onlinekey
                foreach (Historydata data in historyDatas)
                {
                    if (!string.IsNullOrEmpty(data.Itemname))
                    {
                        itemnameStringList.Add(data.Itemname);
                    }
                    if (!string.IsNullOrEmpty(data.Onlinekey))
                    {
                        onlinekeyStringList.Add(data.Onlinekey);
                    }
                }
            }
            if (itemList != null && itemList.Count >= 0)
            {
                foreach (Sp_item item in itemList)
                {
                    //当商品名称没有和历史数据库中商品名称相同的商品
                    //并且当商品Onlinekey没有和历史数据中商品Onlinekey相同的
                    //则保留且标记为新数据
                    if (string.IsNullOrEmpty(item.Name) || !itemnameStringList.Contains(item.Name))
                    {
                        if (string.IsNullOrEmpty(item.Onlinekey) || !onlinekeyStringList.Contains(item.Onlinekey))
                        {
                            newSpItemList.Add(item);
                        }
                    }
                }
            }
            return newSpItemList;
        }
        /// <summary>
        /// 进入下一步
        /// </summary>
        public void OnNext(IList<Sp_item> itemList)
        {
            // An empty or null selection does nothing: no items are marked and the shop chooser is
            // not opened.
            if (itemList == null || itemList.Count == 0)
            {
                return;
            }
            // The trial prompt is considered only when the service is not ordered and the
            // selection exceeds _maxNum. If IsShowTryUse returns true, the method stops before
            // marking items; if it returns false, the flow continues as for an ordered service.
            if (!Renrafen.ToolBox.Tool.ToolServer.RenrafenData.ServiceIsOrder(CommonData.ToolCode) && itemList.Count > _maxNum)
            {
                bool showTryUse = TryUsePresenter.IsShowTryUse();
                if (showTryUse)
                {
                    return;
                }
            }

            //采集的商品数据状态为已选中
            IList<int> spItemIdList = new List<int>();
            foreach (var spItem in itemList)
            {
                spItemIdList.Add(spItem.Id);
            }

            if (spItemIdList != null && spItemIdList.Count > 0)
            {
                _spItemService.UpdateElseItems(spItemIdList);
            }

            //打开选择店铺界面
            ChooseShopForAlibabaPresenter.Start();
        }
        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="itemId"></param>
        public void DeleteItem(int itemId)
        {
            //根据商品Id获取商品实体
            Sp_item spItem = _spItemService.GetSpItemById(itemId);
            // An unknown id does nothing. The wait-download entry is removed by online key before
            // the item itself is deleted, and items without an online key skip that step.
            if (spItem != null)
            {
                if (!string.IsNullOrEmpty(spItem.Onlinekey))
                {
                    //根据商品ONLINEKEY删除对应等待下载的商品
                    _spWaitDownloadItemService.Delete(spItem.Onlinekey);
                }
                //根据商品Id删除商品
                _spItemService.DeleteItem(itemId);
            }
        }

        /// <summary>
        /// 自动过滤不符合条件的商品
        /// </summary>
        /// <param name="spItemList">需要过滤的商品列表</param>
        public void CapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData)
        {
            // Item ids become string keys, so a duplicate id in spItemList makes Dictionary.Add
            // throw. sysid is taken from the first item whose Sysid is non-zero.
            IDictionary<string, string> itemNameStrs = new Dictionary<string, string>();
            IDictionary<string, string> filteredResult = new Dictionary<string, string>();
            int sysid = 0;
            foreach (var item in spItemList)
            {
                if (sysid == 0)
                {
                    sysid = item.Sysid;
                }
                itemNameStrs.Add(item.Id.ToString(), item.Name);
            }

            //商品关键词过滤处理
            ISetKeyWordsFilterPresenter keywrodsFilterPresenter = ObjectGetter.GetPresenter<ISetKeyWordsFilterPresenter>();
            keywrodsFilterPresenter.ToolCode = CommonData.ToolCode;
            // The returned dictionary's keys are the ids of items to remove; they are turned back
            // into ints for DeleteFilterItems.
            filteredResult = keywrodsFilterPresenter.Start(sysid, true, itemNameStrs);

            // A null result deletes nothing, but the list is still reloaded and shown below.
            if (filteredResult != null)
            {
                IList<int> itemIds = new List<int>();
                foreach (var resultKeyItem in filteredResult)
                {
                    itemIds.Add(DataConvert.ToInt(resultKeyItem.Key));
                }

                DeleteFilterItems(itemIds);
            }

            // The list is read again from the store so the view reflects the deletions, and
            // history exclusion is applied again when the flag is set.
            IList<Sp_item> showList = _spItemService.GetList();
            if (isExcludeHistoryData)
            {
                showList = GetNewSpItemListByHistoryData(showList);
            }
            int noSuccessNum = 0;
            // Every shown item counts as a success. Example: 12 items remain after filtering and
            // history exclusion, so the message reads 成功抓取商品12条，失败0条。
            int successNum = showList.Count - noSuccessNum;
            //更新商品列表展示
            string downloadMsg = "成功抓取商品" + successNum + "条，失败" + noSuccessNum + "条。";
            _showDownloadItemsView.ShowItem(downloadMsg, showList, isExcludeHistoryData);
        }
        /// <summary>
        /// 第一次进入采集状态进行标题过滤动作
        /// </summary>
        /// <param name="spItemList"></param>
        /// <param name="isExcludeHistoryData"></param>
        /// <returns></returns>
        public IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult)
        {
            // The out flag stays true unless the filter removed at least one item.
            isNotNextResult = true;
            // An empty input returns null, not an empty list; callers must handle both null and a
            // list.
            if (spItemList.Count <= 0)
            {
                return null;
            }

            IDictionary<string, string> itemNameStrs = new Dictionary<string, string>();
            IDictionary<string, string> filteredResult = new Dictionary<string, string>();
            int sysid = 0;
            foreach (var item in spItemList)
            {
                if (sysid == 0)
                {
                    sysid = item.Sysid;
                }
                itemNameStrs.Add(item.Id.ToString(), item.Name);
            }

            //商品关键词过滤处理
            ISetKeyWordsFilterPresenter keywrodsFilterPresenter = ObjectGetter.GetPresenter<ISetKeyWordsFilterPresenter>();
            keywrodsFilterPresenter.ToolCode = CommonData.ToolCode;
            filteredResult = keywrodsFilterPresenter.AutomaticFilterStart(sysid, itemNameStrs);

            IList<int> itemIds = new List<int>();
            IList<Sp_item> spItems = new List<Sp_item>();
            // When items are filtered, they are deleted from the stores, the survivors are
            // returned in input order, the flag is cleared, and the view is refreshed with the
            // full stored list. Example: ids 1 to 5 with result keys "2" and "4" return items 1, 3
            // and 5, and the flag becomes false.
            if (filteredResult != null && filteredResult.Count > 0)
            {
                foreach (var resultKeyItem in filteredResult)
                {
                    itemIds.Add(DataConvert.ToInt(resultKeyItem.Key));
                }

                DeleteFilterItems(itemIds);
                foreach (var spItem in spItemList)
                {
                    if (!itemIds.Contains(spItem.Id))
                    {
                        spItems.Add(spItem);
                    }
                }
                isNotNextResult = false;
                _showDownloadItemsView.ShowItem("成功抓取商品0条，失败0条。", _spItemService.GetList(), isExcludeHistoryData);
                return spItems;
            }
            else
            {
                // With nothing filtered, the same list instance comes back and the view is not
                // touched.
                return spItemList;
            }
        }
        /// <summary>
        /// 重新获取商品
        /// </summary>
        public void OnRestart()
        {
            // Stored items and Alibaba items are both cleared before the chooser restarts, so the
            // next capture starts from an empty list.
            _spItemService.ClearAll();
            _spItemService.DeleteSpAlibabaItem();
            this.ChooseItemPresenter.Start();
        }
        /// <summary>
        /// 导出商品
        /// </summary>
        /// <param name="sysEnum">软件Id</param>
        /// <param name="itemList">商品列表</param>
        public void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList)
        {
            ExportPresenter.InitExport(sysEnum, itemList);
        }

        #region IShowDownloadItemsPresenter 成员 视图属性
        System.Windows.Forms.UserControl IShowDownloadItemsPresenter.ShowDownloadItemsView
        {
            // The as-cast yields null when the view is not a UserControl.
            get { return _showDownloadItemsView as UserControl; }
        }
        #endregion

        #region 步骤操作相关方法
        /// <summary>
        /// 上一步
        /// </summary>
        public void OnBeforeStep()
        {
            //加载等待选择商品视图
            IList<Sp_waitDownloadItem> waitDownloadItemList = _spWaitDownloadItemService.GetList(CurrentLoginUser.UserName);
            // The current user's wait-download items are handed back so the choose screen can show
            // them again.
            this.ChooseItemPresenter.OnReturn(waitDownloadItemList);
        }
#endregion

        /// <summary>
        /// 清除历史数据
        /// </summary>
        public void OnClearHistoryData()
        {
            // After clearing, GetNewSpItemListByHistoryData finds no history, so later history
            // exclusion keeps every item.
            _commonService.ClearHistoryData();
        }

        /// <summary>
        /// 显示商品列表视图
        /// </summary>
        /// <param name="isExcludeHistoryData">是否排除历史数据</param>
        public void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg)
        {
            //加载商品列表视图
            IList<Sp_item> itemList = _spItemService.GetList();
            // An empty or null store replaces whatever message the caller passed.
            if (itemList == null || itemList.Count == 0)
            {
                downloadMsg = "您抓取的商品没有下载成功";
            }
            // The same step value is sent to ChangeMessage in both branches.
            int step = 7;
            if (!isExcludeHistoryData)
            {
                _showDownloadItemsView.ChangeMessage(step);
                _showDownloadItemsView.ShowItem(downloadMsg, itemList, isExcludeHistoryData);
            }
            else
            {
                // The message is not recounted after history filtering, so the shown count can
                // differ from the list length.
                List<Sp_item> newItemList = GetNewSpItemListByHistoryData(itemList);
                _showDownloadItemsView.ChangeMessage(step);
                _showDownloadItemsView.ShowItem(downloadMsg, newItemList, isExcludeHistoryData);
            }
        }

        /// <summary>
        /// 删除列表中不符合的商品
        /// </summary>
        /// <param name="itemIds">商品Id数组</param>
        private void DeleteFilterItems(IList<int> itemIds)
        {
            // Online keys are collected while the items still exist; after DeleteItemList the id
            // lookup would return nothing. Ids with no stored item or an empty key add no key here
            // but are still passed to DeleteItemList.
            IList<string> onlinekeys = new List<string>();
            foreach (int itemId in itemIds)
            {
                Sp_item spItem = _spItemService.GetSpItemById(itemId);
                if (spItem != null && !string.IsNullOrEmpty(spItem.Onlinekey))
                {
                    onlinekeys.Add(spItem.Onlinekey);
                }
            }
            //删除商铺中心包含过滤词的商品
            _spWaitDownloadItemService.DeleteDownloadItems(onlinekeys);

            //删除商品信和商品属性
            _spItemService.DeleteItemList(itemIds);
        }
    }
}
