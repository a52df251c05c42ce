/*
 * Drives the step that shows the downloaded items. From there the user can delete, export or
 * keyword-filter them, or move back or forward. The constructor takes the injected services,
 * stamps each with CommonData.ToolCode and registers itself as the view's presenter. Other
 * presenters are fetched lazily through ObjectGetter and cached, each stamped with the same
 * ToolCode. Start records a step, reads whether history data is excluded and then shows the list,
 * which OnShowSpItemList may narrow against history names and online keys. Deletions keep two
 * stores in step: waiting-download records removed by online key and downloaded items removed by
 * id. NextStep hands over to QR code progress, while OnRestart and OnBeforeStep hand back to item
 * selection and drop the view reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.IView;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QrCode.Presenter
{
    /// <summary>
    /// 显示抓取商品列表 2014-09-30
    /// </summary>
    public class ShowDownloadItemsPresenter : IShowDownloadItemsPresenter
    {
        #region 参数
        public IShowDownloadItemsView _showDownloadItemsView;
        public ISpItemService _spItemService;
        private IOperateService _operateService;
        public ISpWaitDownloadItemService _spWaitDownloadItemService;//放抓取商品中待抓取商品
        public ICommonService _commonService;
        private IChooseItemPresenter _chooseItemPresenter;
        private IExportPresenter _exportPresenter;
        private IChooseShopPresenter _chooseShopPresenter;
        private  IQrCodeProgressPresenter _qrCodeProgressPresenter;
        private IQrCodeItemPresenter _qrCodeItemPresenter;
        private ITryUsePresenter _tryUsePresenter;
        private ISetKeyWordFilterItemPresenter _setKeyWordFilterItemPresenter;
           
        private int _maxNum = 5;//一次抓取商品数,暂时为5
        
    
        #endregion

        #region 构造函数
        public ShowDownloadItemsPresenter(IShowDownloadItemsView showDownLoadItemView,
                                          ISpItemService spItemService,
                                          ISpWaitDownloadItemService spWaitDownloadItemService,
                                          IOperateService operateService,
                                          ICommonService commonService)
        {
            _commonService = commonService;
            _commonService.ToolCode = CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _showDownloadItemsView = showDownLoadItemView;
            // Lets the view send its user actions back to this instance.
            _showDownloadItemsView.Presenter = this;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _spWaitDownloadItemService = spWaitDownloadItemService;
            _spWaitDownloadItemService.ToolCode = CommonData.ToolCode;
               
        }
        #endregion
   

        #region 获取IChooseItemPresenter
        public IChooseItemPresenter ChooseItemPresenter
        {
            get
            {
                if (_chooseItemPresenter == null)
                {
                    // Created on first read and cached; the setter lets callers supply a different
                    // instance.
                    _chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemPresenter;
            }
            set { _chooseItemPresenter = value; }
        }
        #endregion


        #region 导出管理
        public IExportPresenter ExportPresenter
        {
            get 
            {
                if (_exportPresenter == null)
                {
                    _exportPresenter = ObjectGetter.GetPresenter<IExportPresenter>();
                    _exportPresenter.ToolCode =  CommonData.ToolCode;
                }
                return _exportPresenter;    
            }
            set { _exportPresenter = value; }
        }
        #endregion
     
        #region 获取IChooseShopPresenter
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
            set { _chooseShopPresenter = value; }
        }
        #endregion
     

        #region 生成二维码进度条对象

        public IQrCodeProgressPresenter QrCodeProgressPresenter
        {
            get
            {
                if (_qrCodeProgressPresenter == null)
                {
                    // The progress presenter receives the same ToolCode as the services.
                    _qrCodeProgressPresenter = ObjectGetter.GetPresenter<IQrCodeProgressPresenter>();
                    _qrCodeProgressPresenter.ToolCode = CommonData.ToolCode;
                }
                return _qrCodeProgressPresenter;
            }
            set { _qrCodeProgressPresenter = value; }
        }
        #endregion

        #region 生成商品二维码列表
        public IQrCodeItemPresenter QrCodeItemPresenter
        {
            get
            {
                if (_qrCodeItemPresenter == null)
                {
                    _qrCodeItemPresenter = ObjectGetter.GetPresenter<IQrCodeItemPresenter>();
                    _qrCodeItemPresenter.ToolCode = CommonData.ToolCode;
                }
                return _qrCodeItemPresenter;
            }
            set { _qrCodeItemPresenter = value; }
        }
        #endregion

        #region
        public ITryUsePresenter TryUsePresenter
        {
            get
            {
                if (_tryUsePresenter == null)
                {
                    _tryUsePresenter = ObjectGetter.GetPresenter<ITryUsePresenter>();
                    _tryUsePresenter.ToolCode =  CommonData.ToolCode;
                }
                return _tryUsePresenter;
            }
            set { _tryUsePresenter = value; }
        }
        #endregion

        #region 智能过滤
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
            set { _setKeyWordFilterItemPresenter = value; }
        }
        #endregion

        #region 查询抓取成功的商品信息并将匹配到的商品放入待抓取列表中。

        /// <summary>
        /// 查询抓取成功的商品信息并将匹配到的商品放入待抓取列表中。
        /// 2014-09-30
        /// </summary>
        public void Start(string downloadMsg)
        {
            // If a last step exists, it is added again with Option set to 3; if none exists,
            // nothing is recorded.
            OperationData step = _operateService.GetLastStep();
            if (step != null)
            {
                step.Option = 3;
                _operateService.AddStep(step);
            }
            // Reads IsExcludeHistoryData from the AppConfig section for this tool, with "false" as
            // the default.
            String value = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, "false");
            bool isExcludeHistoryData = false;//是否排除历史数据
            // An empty value leaves exclusion off; any other value goes through
            // DataConvert.ToBoolean.
            if (!String.IsNullOrEmpty(value))
            {
                isExcludeHistoryData = DataConvert.ToBoolean(value);
            }
            OnShowSpItemList(isExcludeHistoryData,downloadMsg);
        }

        /// <summary>
        /// Keeps an item only when neither its name nor its online key appears among the history
        /// entries, and input order is preserved. An empty name or key never counts as a match. For
        /// example, with history name "A" and key "k1", (A,k2) and (B,k1) are dropped while (B,k2)
        /// and ("","") are kept.
        /// </summary>
        private  List<Sp_item> GetNewSpItemListByHistoryData(IList<Sp_item> itemList)
        {
            List<Sp_item> newSpItemList = new List<Sp_item>();

            //如果排除历史数据，则现根据抓取信息获得所有在抓取列表中的商品列表  
            IList<Historydata> hisDataList = _commonService.GetAllHistoryData();
            List<String> onlineKeyList = new List<string>();
            List<String> itemNamekeyList = new List<string>();
            // A history row adds only its non-empty fields, so a row with an empty name can still
            // match by key.
            if (hisDataList != null && hisDataList.Count > 0)
            {
                foreach (var item in hisDataList)
                {
                    if (!String.IsNullOrEmpty(item.Itemname))
                    {
                        itemNamekeyList.Add(item.Itemname);
                    }
                    if (!String.IsNullOrEmpty(item.Onlinekey))
                    {
                        onlineKeyList.Add(item.Onlinekey);
                    }
                }
            }

            // A null input list yields an empty result.
            if (itemList != null && itemList.Count >= 0)
            {
                foreach (var item in itemList)
                {
                    // List.Contains scans linearly, so the cost grows with items times history
                    // rows.
                    if (String.IsNullOrEmpty(item.Name) || !itemNamekeyList.Contains(item.Name))
                    {
                        if (String.IsNullOrEmpty(item.Onlinekey) || !onlineKeyList.Contains(item.Onlinekey))    //以前代码中没有判断Name和Onlinekey，既是检查商品是否存在于历史记录表中
                        {
                            newSpItemList.Add(item);
                        }
                    }
                }
            }
            return newSpItemList;

        }
        #endregion

        #region 下一步
        /// <summary>
        /// 下一步
        /// 2014-09-30
        /// </summary>
        public void NextStep()
        {
            // Moves to QR code generation, which reads its own item list from its service.
            QrCodeProgressPresenter.Start();
        }


        #endregion

        #region 删除抓取的商品信息
        /// <summary>
        /// 删除抓取的商品信息
        /// 2014-09-30
        /// </summary>
        /// <returns></returns>
        public void DeleteItem(int itemId)
        {
            // An unknown id is ignored. Otherwise the item's waiting-download record goes first,
            // by online key and only if one exists, and then the item itself.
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
        #endregion

        #region 产品匹配
        /// <summary>
        /// 产品匹配
        /// 2014-09-30
        /// </summary>
        public void OnRestart()
        {
            // All downloaded items and generated QR codes are cleared before item selection
            // restarts, and the view reference is then dropped.
            _spItemService.ClearAll();
            //清除生过的二维码
            QrCodeItemPresenter.ClearAllSpqrcode();

            //返回匹配数
            ChooseItemPresenter.Start();
            _showDownloadItemsView = null;
        }
        #endregion

        #region 导出商品信息
        /// <summary>
        /// 导出商品信息
        /// 2014-09-30
        /// </summary>
        public void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList)
        {
            //初始化导出数据
             ExportPresenter.InitExport(sysEnum,itemList);
        }
        #endregion
      

     


        #region IShowDownloadItemsPresenter 成员
        UserControl IShowDownloadItemsPresenter.ShowDownloadItemsView
        {
            // Returns null when the view is not a UserControl or after OnRestart or OnBeforeStep
            // has cleared it.
            get { return _showDownloadItemsView as UserControl; }
        }

        #endregion

        #region 处理ip切换抓取商品智能过滤

        /// <summary>
        /// 处理ip切换抓取商品智能过滤isExcludeHistoryData历史抓取成功的商品是否已经被过滤
        /// </summary>
        public void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList)
        {
            // The filter receives the first non-zero Sysid found in the list, together with every
            // item id.
            int sysId = 0;
            IList<int> itemIds = new List<int>();
            IList<int> delIds = new List<int>();
            try
            {
                if (spItemList.Count > 0)
                {
                    foreach (var item in spItemList)
                    {
                        if (sysId == 0)
                        {
                            sysId = item.Sysid;
                        }
                        itemIds.Add(item.Id);
                    }
                    // The keyword filter returns the ids to remove, and those are deleted from
                    // both stores.
                    delIds = SetKeyWordFilterItemPresenter.StartFilter(sysId, itemIds);
                    if (delIds != null && delIds.Count > 0)
                    {
                        DeleteFilterItems(delIds);
                    }
                    var failCount = 0;
                    // The success figure is the count of items left in the service after deletion,
                    // and the failure figure is reported as zero.
                    var successCount = _spItemService.GetList().Count - failCount;
                    {
                        string downloadMsg = "成功抓取商品" + successCount + "条，失败" + failCount + "条。";
                        // The view gets the service's full remaining list, not narrowed by history
                        // even when exclusion is on.
                        _showDownloadItemsView.ShowItem(downloadMsg, _spItemService.GetList(), isExcludeHistoryData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null list, is logged and the view is not
                // updated.
                Log.WriteLog("处理智能过滤出现异常！" + ex);
            }
        }

        #endregion



        /// <summary>
        /// 自动模式，处理ip切耿侏S熊浌竖处理待判断过滤商品标题信息
        /// </summary>
        public IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult)
        {
            // Stays true unless the filter actually removes something.
            isNotNextResult = true;
            //为空说明所有都不用过滤
            if (spItemList.Count <= 0)
            {
                // An empty input returns null rather than the list.
                return null;
            }
            IList<int> itemIds = new List<int>();
            IList<int> delIds = new List<int>();
            IList<Sp_item> newSpItemList = new List<Sp_item>();
            try
            {
                if (spItemList.Count > 0)
                {
                    var sysId = 0;
                    foreach (var item in spItemList)
                    {
                        if (sysId == 0)
                        {
                            sysId = item.Sysid;
                        }
                        itemIds.Add(item.Id);
                    }
                    // Same sysId and id collection as CapFilter, but through the automatic filter
                    // entry point.
                    delIds = SetKeyWordFilterItemPresenter.AutomaticFilterStart(sysId, itemIds);
                    if (delIds != null && delIds.Count > 0)
                    {
                        DeleteFilterItems(delIds);
                        // Removed ids are left out and input order is kept. For example, ids 1,2,3
                        // with 2 removed return [1,3], set the flag to false and report 2
                        // successes.
                        foreach (var item in spItemList)
                        {
                            if (!delIds.Contains(item.Id))
                            {
                                newSpItemList.Add(item);
                            }
                        }

                        //自动模式下此修改是OK的
                        isNotNextResult = false;

                        _showDownloadItemsView.ShowItem("成功抓取商品"+newSpItemList.Count+"条，失败0条。"
                            , _spItemService.GetList(), isExcludeHistoryData);
                        return newSpItemList;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("自动智能过滤出现异常！" + ex);
            }
            // Reached when nothing was removed or an exception was logged: the original list comes
            // back with the flag still true.
            return spItemList;
        }
        #region 上一步
        /// <summary>
        /// 上一步
        /// 2014-09-30
        /// </summary>
        public void OnBeforeStep()
        {
            // The current user's waiting-download items are passed back so item selection can show
            // them again.
            IList<Sp_waitDownloadItem> list = _spWaitDownloadItemService.GetList(CurrentLoginUser.UserName);
            ChooseItemPresenter.OnReturn(list);
            _showDownloadItemsView = null;
        }
        #endregion

        #region 清除历史记录
        /// <summary>
        /// 清除历史记录
        /// 2014-09-30
        /// </summary>
        public void OnClearHistoryData()
        {
            // Later calls that exclude history data then keep every item.
            _commonService.ClearHistoryData();
        }
        #endregion

        #region 显示匹配商品信息列表
        /// <summary>
        /// 显示抓取商品信息
        /// 2014-09-30
        /// </summary>
        public void OnShowSpItemList(bool isExcludeHistoryData,string downloadMsg)
        {
            //获取所有下载成功的商品
            IList<Sp_item> itemList = _spItemService.GetList();

            // A null or empty result replaces the caller's message, but the list is still passed
            // on.
            if(itemList == null || itemList.Count == 0)
            {
                downloadMsg = "您抓取的商品没有下载成功";
            }

            // With exclusion off, the full list is shown unchanged.
            if (!isExcludeHistoryData)
            {
                _showDownloadItemsView.ShowItem(downloadMsg, itemList, isExcludeHistoryData);
                return;
            }

            List<Sp_item> newItemList = GetNewSpItemListByHistoryData(itemList);
            _showDownloadItemsView.ShowItem(downloadMsg, newItemList, isExcludeHistoryData);
        }
        #endregion

        /// <summary>
        /// 处理记录值
        /// </summary>
        /// <param name="itemIds"></param>
        private void DeleteFilterItems(IList<int> itemIds)
        {
            //删除抓取到的商品，同过onlinekey
            IList<string> onlineKeyList = new List<string>();

            // Ids whose item is missing or has no online key add nothing to the key list, but they
            // are still passed to DeleteItemList.
            foreach (var itemId in itemIds)
            {
                var spItem = _spItemService.GetSpItemById(itemId);
                if (spItem != null && !string.IsNullOrEmpty(spItem.Onlinekey))
                {
                    onlineKeyList.Add(spItem.Onlinekey);
                }
            }

            //删除待才去记录
            _spWaitDownloadItemService.DeleteDownloadItems(onlineKeyList);

            //删除已经抓取到的商品
            _spItemService.DeleteItemList(itemIds);
        }
    }
}
