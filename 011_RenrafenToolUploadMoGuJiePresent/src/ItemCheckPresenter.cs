/*
 * Runs a duplicate-listing check on a list of item ids and then sends the workflow either to a
 * result page for the duplicates or on to the upload. The constructor subscribes to the check
 * service's progress and finish events. Progress goes to the view. Finishing goes through
 * FireCheckFinishedSafe, so the follow-up work runs on the UI thread; that happens when the
 * service reports it, when Stop is called, or when the id list is empty. FireCheckFinished first
 * notifies its own subscribers and then builds result rows from the items the service returns.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class ItemCheckPresenter:IItemCheckPresenter
    {
        /// <summary>
        /// Matches FireCheckFinished so that it can be marshalled to the UI thread through
        /// Control.Invoke.
        /// </summary>
        delegate void FireCheckFinishedDel(IList<int> itemIdList);

        private IItemCheckService _itemCheckService;
        private IItemCheckView _itemCheckView;
        private IOperateService _operateService;
        public ItemCheckPresenter(IItemCheckView itemCheckView, IItemCheckService itemCheckMsgService, IOperateService operateService)
        {
            _itemCheckView = itemCheckView;
            _itemCheckView.ItemCheckPresenter = this;

            _operateService = operateService;
            // Steps read and saved through this service are tied to this tool's code.
            _operateService.ToolCode = CommonData.ToolCode;

            _itemCheckService = itemCheckMsgService;
            _itemCheckService.ProgressChanged += new ItemCheckProgressChanged(_itemCheckMsgService_ProgressChanged);
            _itemCheckService.CheckFinished += new ItemCheckFinished(_itemCheckMsgService_CheckFinished);

        }
        private IMGJUploadResultPresenter _mgjUploadResultPresenter;
        /// <summary>
        /// Created through ObjectGetter on first access and reused afterwards; only used when no
        /// duplicates are found.
        /// </summary>
        public IMGJUploadResultPresenter MGJUploadResultPresenter
        {
            get 
            {
                if (_mgjUploadResultPresenter == null)
                {
                    _mgjUploadResultPresenter = ObjectGetter.GetPresenter<IMGJUploadResultPresenter>();
                }

                return _mgjUploadResultPresenter; 
            }
        }

        private IMGJCheckItemResultPresenter _mgjCheckItemResultPresenter;
        /// <summary>
        /// Created on first access; receives the duplicate rows when any are found.
        /// </summary>
        public IMGJCheckItemResultPresenter MGJCheckItemResultPresenter
        {
            get 
            {
                if (_mgjCheckItemResultPresenter == null)
                {
                    _mgjCheckItemResultPresenter = ObjectGetter.GetPresenter<IMGJCheckItemResultPresenter>();
                }
                return _mgjCheckItemResultPresenter; 
            }
        }
        
        /// <summary>
        /// 根据itemId列表检测商品信息
        /// </summary>
        /// <param name="itemIdList"></param>
        public void StartCheckItemByIdList(IList<int> itemIdList)
        {
            // A null or empty list skips the service and goes straight to the finish handling with
            // a null list, so the workflow still moves on.
            if (null == itemIdList || itemIdList.Count == 0)
            {
                FireCheckFinishedSafe(null);
                return;
            }
            // The progress range runs from 0 to the item count, so 25 ids give a maximum of 25.
            _itemCheckView.InitialView("正在检测重复铺货,请稍候...", itemIdList.Count, 0);
            // Completion is reported later through the CheckFinished event subscribed in the
            // constructor, not by this call.
            _itemCheckService.CheckItemAndSaveMsg(itemIdList);
            
        }
        /// <summary>
        /// 停止检测
        /// </summary>
        public void Stop()
        {
            // Right after asking the service to stop, the finish handling runs with a null id
            // list.
            _itemCheckService.StopCheck();
            //出发检测已被终止的时间
            FireCheckFinishedSafe(null);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // After this, progress events are dropped because the progress handler checks for a
            // null view.
            _itemCheckView.CheckViewDispose();
            _itemCheckView = null;
        }
 
        #region 事件
        public event ItemCheckFinished CheckFinished;
        /// <summary>
        /// 触发检测完成
        /// </summary>
        /// <param name="itemIdList">商品Id列表</param>
        private void FireCheckFinished(IList<int> itemIdList)
        {
            // Outside subscribers are notified first, so they hear of the finish even if the
            // result processing below throws.
            if (CheckFinished != null)
            {
                CheckFinished(itemIdList);
            }

            IList<MGJCheckItemResultViewEntity> mgjCheckItemResultInfoList = null;
            try
            {
                // Rows are built from the items the service returns, not from itemIdList; the
                // argument only reaches the CheckFinished subscribers.
                IList<Sp_item> spItemLst = _itemCheckService.GetSpItemLst();
                if (null != spItemLst && spItemLst.Count > 0)
                {
                    mgjCheckItemResultInfoList = new List<MGJCheckItemResultViewEntity>();
                    MGJCheckItemResultViewEntity tmpEntity = null;
                    foreach (Sp_item spItem in spItemLst)
                    {
                        // Only items with a non-empty Size become result rows, and Size is read as
                        // a code;id pair for the shop item.
                        if (!String.IsNullOrEmpty(spItem.Size))
                        {
                            tmpEntity = new MGJCheckItemResultViewEntity();
                            tmpEntity.ItemId = spItem.Id;
                            tmpEntity.SysId = spItem.Sysid;
                            tmpEntity.ShopId = spItem.Shopid;
                            tmpEntity.PhotoUrl = spItem.Photo;
                            tmpEntity.CheckReuslt = "名称重复";
                            tmpEntity.SourceItemName = spItem.Name;
                            tmpEntity.SourceItemCode = "";
                            tmpEntity.ShopItemName = spItem.Name;
                            // For example, a Size of "A100;5521" gives ShopItemCode "A100" and
                            // ShopItemId "5521", and any later parts are ignored. A Size without
                            // ';' leaves both unset. Contains(";") guarantees that Split returns
                            // at least two parts, so index 1 exists.
                            if (spItem.Size.Contains(";"))
                            {
                                string[] sizeArray = spItem.Size.Split(';');
                                if (null != sizeArray && sizeArray.Length > 0)
                                {
                                    tmpEntity.ShopItemCode = sizeArray[0];
                                    tmpEntity.ShopItemId = sizeArray[1];
                                }
                            }
                            // Each duplicate row starts in the not-successful state.
                            tmpEntity.VDCheckItemState = MGJCheckItemStateEnum.操作不成功;
                            mgjCheckItemResultInfoList.Add(tmpEntity);
                        }
                    }
                }
                // Any duplicate row sends the user to the check-result page; otherwise the check
                // step is recorded and the upload result page starts.
                if (null != mgjCheckItemResultInfoList && mgjCheckItemResultInfoList.Count > 0)
                {
                    this.MGJCheckItemResultPresenter.Start(mgjCheckItemResultInfoList);
                }
                else
                {
                    {
                        // The last recorded step is reused with its Option changed to the
                        // duplicate-check step and saved through AddStep; with no earlier step,
                        // nothing is saved.
                        OperationData optData = _operateService.GetLastStep();
                        if (optData != null)
                        {
                            optData.Option = (int)StepEnum.检测重复铺货;
                            _operateService.AddStep(optData);
                        }
                    }
                    // Upload task details are inserted before the result page starts.
                    this.MGJUploadResultPresenter.InsertUploadTaskDetail();
                    this.MGJUploadResultPresenter.Start();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged: the user sees no message and the workflow does not
                // advance.
                Log.WriteLog("处理检测结果出现异常!" + ex);
            }
        }
        /// <summary>
        /// 触发检测完成(线程安全)
        /// </summary>
        /// <param name="itemIdList">商品id列表</param>
        private void FireCheckFinishedSafe(IList<int> itemIdList)
        {
            // InvokeRequired on the shared label tells whether this runs off the UI thread; Invoke
            // then blocks the caller until FireCheckFinished has returned on the UI thread.
            if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireCheckFinishedDel fireCheckFinishedDel = new FireCheckFinishedDel(FireCheckFinished);
                ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fireCheckFinishedDel, new object[] { itemIdList });
            }
            else
            {
                FireCheckFinished(itemIdList);
            }
        }
        void _itemCheckMsgService_CheckFinished(IList<int> idList)
        {
            FireCheckFinishedSafe(idList);
        }
        void _itemCheckMsgService_ProgressChanged(int curValue, string progressInfo)
        {
            if (_itemCheckView != null)
            {
                _itemCheckView.SetProgress(curValue, progressInfo);
            }
        }
        #endregion

        /// <summary>
        /// Returns null if the view is not a UserControl.
        /// </summary>
        public System.Windows.Forms.UserControl DisplayView
        {
            get
            {
                return _itemCheckView as UserControl;
            }
        }

    }
}
