/*
 * Drives the picture-download step of a wizard. Start and ReStart record the step through the
 * operate service and show the view. NextStep reads the waiting items, groups them by Sysid into a
 * queue and downloads one group at a time. Each group gets a download service chosen by its Sysid.
 * Groups for other systems first have their pages fetched through a modal web-view dialog, using
 * item URLs built from system config. When a group ends, its counts are carried forward in fields
 * so the progress text is cumulative, and the next group starts. When the queue is empty, the
 * download-items presenter takes over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.Tool.ComModule.ItemFilter;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.SnatchPicture.View;

namespace Renrafen.Tool.SnatchPicture.Presenter
{
    public class ConditionsSettingPresenter:IConditionsSettingPresenter
    {

        /// <summary>
        /// Groups of waiting items keyed by Sysid, one entry per system. NextStep fills it and each
        /// StartDownload call consumes one entry, so a null or empty queue means no groups remain.
        /// </summary>
        private Queue<KeyValuePair<int, List<Renrafen.Tool.ComModule.DbEntity.Sp_waitDownloadItem>>> _queue;
        #region 构造函数及变量
        private IConditionsSettingView _conditionsSettingView;
        private IConditionsSettingService _conditionsSettingService;
        private IDataManagerService _dataManagerService;
        private IOperateService _operateService;
        /// <summary>
        /// Count of every waiting item across all groups, used as the progress bar maximum. It is
        /// only ever incremented, so a second NextStep on the same instance adds to the earlier
        /// total.
        /// </summary>
        private int _totalCount;
        /// <summary>
        /// _curCount, _successCount and _failCount hold the final figures of groups already
        /// finished. service_DownloadEnd adds each group's figures before starting the next group,
        /// and the progress handler adds the running group's figures on top.
        /// </summary>
        private int _curCount;
        private int _successCount;
        private int _failCount;
        /// <summary>
        /// Cache of system info by Id. GetDicSysidAndSysInfo loads it the first time GetSysItemUrl
        /// needs a system code.
        /// </summary>
        private Dictionary<int, Sys_sysInfo> _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
        /// <summary>
        /// Wires the view back to this presenter and sets the tool code on the operate service, so
        /// steps recorded later by Start and ReStart carry this tool's code.
        /// </summary>
        public ConditionsSettingPresenter(IConditionsSettingView conditionsSettingView,
            IConditionsSettingService conditionsSettingService, 
            IDataManagerService dataManagerService ,
            IOperateService operateService)
        {
            _conditionsSettingView = conditionsSettingView;
            _conditionsSettingView.ConditionsSettingPresenter = this;
            _conditionsSettingService = conditionsSettingService;
            _dataManagerService = dataManagerService;
            _operateService = operateService;
            _operateService.ToolCode = Renrafen.Tool.SnatchPicture.Common.CommonData.ToolCode;
        }
        #endregion

        /// <summary>
        /// Resolved through ObjectGetter on first access and cached in a field declared further
        /// down. The next two presenter properties follow the same pattern.
        /// </summary>
        public IProgressBarPresenter ProgressBarPresenter
        {
            get {
                if(_progressBarPresenter==null)
                {
                    _progressBarPresenter=ObjectGetter.GetPresenter<IProgressBarPresenter>();
                }
                return _progressBarPresenter;
            }
        }

        public IDownloadPicItemsPresenter DownloadPicItemsPresenter
        {
            get
            {
                if (_downloadPicItemsPresenter == null)
                {
                    _downloadPicItemsPresenter = ObjectGetter.GetPresenter<IDownloadPicItemsPresenter>();
                }
                return _downloadPicItemsPresenter;
            }
        }

        public IChooseItemPresenter ChooseItemPresenter
        {
            get 
            {
                if (_chooseItemPresenter == null)
                {
                    _chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemPresenter;
            }
        }

        

        /// <summary>
        /// Records the step before showing the view. It reuses the last stored step, or creates one
        /// for the current login user when none exists, and marks it with the LastStep option.
        /// </summary>
        public void Start()
        {
            //把该操作步骤存入操作数据表
            OperationData _OperationData = _operateService.GetLastStep();
            if (_OperationData != null)
            {
                _OperationData.Option = (int)OperateOption.LastStep;
            }
            else
            {
                _OperationData = new OperationData()
                {
                    Option = (int)OperateOption.LastStep,
                    RenrafenUserName = CurrentLoginUser.UserName
                };
            }

            _operateService.AddStep(_OperationData);

            _conditionsSettingView.ShowView();
        }

        /// <summary>
        /// Reloads the waiting items from the service and hands them to the choose-item presenter,
        /// so that screen reopens with the current list.
        /// </summary>
        public void LastStep()
        {
            IList<Sp_waitDownloadItem> _listWaitItem = _conditionsSettingService.GetSpwaitDownloadItemList();
            

            this.ChooseItemPresenter.OnReturn(_listWaitItem);
        }     
        #region 下一步触发该事件

        
        /// <summary>
        /// Backing fields for the lazily created presenter properties above; each stays null until
        /// its property is first read.
        /// </summary>
        IProgressBarPresenter _progressBarPresenter;
        IDownloadPicItemsPresenter _downloadPicItemsPresenter;
        IChooseItemPresenter _chooseItemPresenter;
        /// <summary>
        /// Does nothing when the service returns null or no items. Otherwise it groups items by
        /// Sysid. For example, items with Sysid 5, 7, 5 give a group for 5 with two items, a group
        /// for 7 with one item, and a total of 3.
        /// </summary>
        public void NextStep()
        {
            IList<Sp_waitDownloadItem> _listWaitItem = _conditionsSettingService.GetSpwaitDownloadItemList();
            if (_listWaitItem!=null && _listWaitItem.Count>0) {
                _queue = new Queue<KeyValuePair<int, List<Sp_waitDownloadItem>>>();

                List<Sp_waitDownloadItem> _lstWaitItem = null;
                Dictionary<int, List<Sp_waitDownloadItem>> _dicLstItems = new Dictionary<int, List<Sp_waitDownloadItem>>();

                foreach (Sp_waitDownloadItem _item in _listWaitItem)
                {
                    // The first item of a Sysid creates its list; later items with the same Sysid
                    // append to it.
                    if (!_dicLstItems.ContainsKey(_item.Sysid))
                    {
                        _lstWaitItem = new List<Sp_waitDownloadItem>();
                        _lstWaitItem.Add(_item);
                        _dicLstItems[_item.Sysid] = _lstWaitItem;
                    }
                    else
                    {
                        _dicLstItems[_item.Sysid].Add(_item);
                    }
                    
                    _totalCount++;
                }

                if (_dicLstItems != null && _dicLstItems.Count > 0)
                {
                    foreach (KeyValuePair<int, List<Sp_waitDownloadItem>> _kvp in _dicLstItems)
                    {
                        _queue.Enqueue(_kvp);
                    }
                    // The bar is set up with the total of all groups before the first group
                    // starts, because each group's progress is reported on top of the earlier
                    // groups' counts.
                    ProgressBarPresenter.InitialView("正在初始化下载", _totalCount, 0);
                    StartDownload();
                }
            }
        }

        /// <summary>
        /// Dequeues exactly one group, so callers must make sure the queue is not empty; NextStep
        /// and service_DownloadEnd both check this first. A group with a key of zero or less, or
        /// with no items, starts no service.
        /// </summary>
        private void StartDownload()
        {
            IDwonloadDetailPicService _service = null;
            Dictionary<string, string> _dicOnlinyKeyAndContent = null;

            KeyValuePair<int, List<Sp_waitDownloadItem>> _kvp = _queue.Dequeue();
            if (_kvp.Key > 0 && _kvp.Value != null && _kvp.Value.Count>0)
            {
                // Sysid 1688 uses the Alibaba service, and the Tmall and Taobao sysids share the
                // TaoBao service. These three download without prefetched page content.
                if (_kvp.Key == (int)Renrafen.ToolBox.DbEntity.GlobalSysid.SYSID_1688)
                {
                    _service = ObjectGetter.GetServiceByName<IDwonloadDetailPicService>(DownloadDetailPicEnum.Alibaba.ToString());
                }
                else if (_kvp.Key == (int)Renrafen.ToolBox.DbEntity.GlobalSysid.SYSID_ALIBABA_TMALL)
                {
                    _service = ObjectGetter.GetServiceByName<IDwonloadDetailPicService>(DownloadDetailPicEnum.TaoBao.ToString());
                }
                else if (_kvp.Key == (int)Renrafen.ToolBox.DbEntity.GlobalSysid.SYSID_TAOBAO_TEC)
                {
                    _service = ObjectGetter.GetServiceByName<IDwonloadDetailPicService>(DownloadDetailPicEnum.TaoBao.ToString());
                }
                else
                {
                    // Any other system has its item pages fetched first through the web-view
                    // dialog. The resulting map of online key to page body is then passed to the
                    // Other service.
                    _dicOnlinyKeyAndContent = StartEngineGetContent(_kvp.Value, _kvp.Key);
                    _service = ObjectGetter.GetServiceByName<IDwonloadDetailPicService>(DownloadDetailPicEnum.Other.ToString());
                }

                if (_service != null)
                {
                    StartService(_service, _kvp.Key, _kvp.Value, _dicOnlinyKeyAndContent);
                }

                
            }
        }

        

        /// <summary>
        /// Subscribes this presenter's handlers before starting the service, so progress and the
        /// end event reach the progress bar and the queue logic. The three sysids with dedicated
        /// services get a null content map; all others get the map from StartEngineGetContent.
        /// </summary>
        private void StartService(IDwonloadDetailPicService service,int sysId, IList<Sp_waitDownloadItem> waitList, Dictionary<string, string> dicOnlineyKeyAndContent)
        {
            service.DownloadItemInfoProgressChanged += new Renrafen.Tool.SnatchPicture.Common.ProgressChangedEventHandler(service_DownloadItemInfoProgressChanged);
            service.DownloadEnd += new Renrafen.Tool.SnatchPicture.Common.DownloadEndEventHandler(service_DownloadEnd);
            if (sysId == (int)Renrafen.ToolBox.DbEntity.GlobalSysid.SYSID_1688 || 
                sysId == (int)Renrafen.ToolBox.DbEntity.GlobalSysid.SYSID_ALIBABA_TMALL ||
                sysId == (int)Renrafen.ToolBox.DbEntity.GlobalSysid.SYSID_TAOBAO_TEC)
            {
                service.StartDowndload(waitList, null, sysId);
            }
            else
            {
                service.StartDowndload(waitList, dicOnlineyKeyAndContent, sysId);
            }
            
            
            
        }

        /// <summary>
        /// Called when a group finishes. If groups remain, that group's final figures are added to
        /// the running totals and the next group starts; otherwise the download-items presenter
        /// starts. For example, a first group ending with CurValue 10, 8 successes and 2 failures
        /// makes the next group's progress begin at 10.
        /// </summary>
        private void service_DownloadEnd(ProgressBarViewEntity viewEntity)
        {
            if (_queue != null && _queue.Count>0)
            {
                _curCount = viewEntity.CurValue + _curCount;
                _successCount = viewEntity.SuccessCount + _successCount;
                _failCount = viewEntity.FailCount + _failCount;
                StartDownload();
            }
            else
            {
                DownloadPicItemsPresenter.Start();
            }
        }

        #region 使用引擎在线接口抓取数据

        /// <summary>
        /// Builds a URL for each item that is in neither the waiting nor the downloading picture
        /// state. It then shows GetItemContentByWebView modally with those keys and URLs and
        /// returns the page bodies read from it. A null or empty list returns null. When no item
        /// qualifies, the dialog is not shown and an empty map is returned.
        /// </summary>
        private Dictionary<string, string> StartEngineGetContent(IList<Sp_waitDownloadItem> waitList,int sysId)
        {
            List<string> _lstOnlineKey = null;
            Dictionary<string, string> _dicOnlineyKeyAndContent = null;
            Dictionary<string, string> _dicOnlinyKeyAndWebBady = null;
            string _itemUrl = string.Empty;

            if (waitList != null && waitList.Count > 0)
            {
                _lstOnlineKey = new List<string>();
                _dicOnlineyKeyAndContent = new Dictionary<string, string>();
                _dicOnlinyKeyAndWebBady = new Dictionary<string, string>();
                foreach (Sp_waitDownloadItem _item in waitList)
                {
                    if (_item.Downloadstate != (int)PicDownLoadState.WaitDownLoad_Pic
                        && _item.Downloadstate != (int)PicDownLoadState.Downloding_Pic)
                    {
                        // For the two sysids checked here, an item whose stored detail URL
                        // contains the host shown keeps that URL. Every other item gets a URL from
                        // the configured template.
                        if (sysId == (int)Renrafen.ToolBox.DbEntity.GlobalSysid.SYSID_360BUY_HK && _item.Detailurl.Contains("jd.hk"))
                        {
                            _itemUrl = _item.Detailurl;
                        }
                        else if (sysId == (int)Renrafen.ToolBox.DbEntity.GlobalSysid.SYSID_YHD && _item.Detailurl.Contains("t.yhd.com"))
                        {
                            _itemUrl = _item.Detailurl;
                        }
                        else
                        {
                            _itemUrl = GetSysItemUrl(sysId, _item.Onlinekey);
                        }

                        _lstOnlineKey.Add(_item.Onlinekey);
                        // A duplicate online key overwrites its earlier URL in the map, while the
                        // key list keeps both entries.
                        _dicOnlineyKeyAndContent[_item.Onlinekey] = _itemUrl;
                    }
                }

                if (_lstOnlineKey != null && _lstOnlineKey.Count > 0 && _dicOnlineyKeyAndContent != null && _dicOnlineyKeyAndContent.Count > 0)
                {
                    GetItemContentByWebView _frm = new GetItemContentByWebView(_lstOnlineKey, sysId, _dicOnlineyKeyAndContent);
                    // ShowDialog blocks until the dialog closes, so the form's
                    // _dicOnlineKeyAndWebBady field is read only after it has closed.
                    _frm.ShowDialog();
                    _dicOnlinyKeyAndWebBady = _frm._dicOnlineKeyAndWebBady;
                }
            }
            return _dicOnlinyKeyAndWebBady;
        }

        /// <summary>
        /// Looks up the system's Code and reads the ItemShowUrl template for that code from the
        /// AppConfig section. The online key is then formatted into the template as argument 0.
        /// Returns an empty string for a sysId of zero or less, or when no template comes back. An
        /// unknown sysId leaves the code empty for the lookup.
        /// </summary>
        private string GetSysItemUrl(int sysId, string onlineKey)
        {
            string _url = string.Empty;
            if (sysId > 0)
            {
                if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
                {
                    GetDicSysidAndSysInfo();
                }
                string _sysCode = string.Empty;
                if(_dicSysidAndSysInfo!=null && _dicSysidAndSysInfo.Count>0 && _dicSysidAndSysInfo.ContainsKey(sysId))
                {
                    _sysCode = _dicSysidAndSysInfo[sysId].Code;
                }
                _url = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", _sysCode, "ItemShowUrl", "");
                if (!string.IsNullOrEmpty(_url))
                {
                    _url = string.Format(_url, onlineKey);
                }
            }
            return _url;
        }

        /// <summary>
        /// Rebuilds the cache only when it is null or empty, keyed by each system's Id; a repeated
        /// Id keeps the last entry. If the service returns nothing, the cache stays empty and the
        /// next lookup tries again.
        /// </summary>
        private void GetDicSysidAndSysInfo()
        {
            if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
            {
                _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
                IList<Sys_sysInfo> _listSys = Renrafen.ToolBox.Tool.ToolServer.SysData.GetSysInfos();
                if (_listSys != null && _listSys.Count > 0)
                {
                    _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();

                    foreach (Sys_sysInfo _sys in _listSys)
                    {
                        _dicSysidAndSysInfo[_sys.Id] = _sys;
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// Adds the finished groups' totals to the running group's figures, so both the bar
        /// position and the text are cumulative across all groups.
        /// </summary>
        void service_DownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            ProgressBarPresenter.SetCurrentProgress(viewEntity.CurValue+_curCount, "共有" + _totalCount + ",已成功下载" + (viewEntity.SuccessCount + _successCount) + "失败" + (viewEntity.FailCount + _failCount));
        }
        #endregion

        #region 重新抓取图片
        /// <summary>
        /// Records the step the same way as Start, then asks the view to show itself again through
        /// ReShowView instead of ShowView.
        /// </summary>
        public void ReStart()
        {
            //把该操作步骤存入操作数据表
            OperationData _OperationData = _operateService.GetLastStep();
            if (_OperationData != null)
            {
                _OperationData.Option = (int)OperateOption.LastStep;
            }
            else
            {
                _OperationData = new OperationData()
                {
                    Option = (int)OperateOption.LastStep,
                    RenrafenUserName = CurrentLoginUser.UserName
                };
            }
            _operateService.AddStep(_OperationData);
            _conditionsSettingView.ReShowView();
        }
        #endregion
        /// <summary>
        /// 清空临时表总数据
        /// </summary>
        public void ClearAll() 
        {
            _dataManagerService.ClearAll(false);
        }

        /// <summary>
        /// 2014/07/31  修复从上一步退回到下一步时初始化总条数
        /// </summary>
        public void UpdateWaitDownloadItem()
        {
            _conditionsSettingService.UpdateWaitDownloadItem();
        }
    }
}
