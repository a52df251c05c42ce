/*
 * Converts the stored items for the chosen shop on background threads while a progress bar tracks
 * them. Start loads the items, resets the counters, sizes the bar and hands the list to a
 * coordinator thread. That thread deals the items round-robin into up to ten sublists and starts
 * one worker per non-empty sublist. Each worker converts its items with a conversion service
 * chosen per source system. It counts successes and failures under one lock and pushes progress to
 * the UI thread through the Safe wrappers. The worker that finishes the last item shows the final
 * count and opens the conversion result presenter.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Windows.Forms;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class TransToMogujiePresenter : ITransToMogujiePresenter
    {
        /// <summary>
        /// Set by Start before any thread is created and read by every worker as the target shop.
        /// </summary>
        private int _shopId;
        private int _sysId = (int)ShopSysEnum.MoGujie;

        /// <summary>
        /// _maxValue is the item total fixed in Start. _currentValue and the two counters below are
        /// reset there and afterwards changed only by workers holding _countLock.
        /// </summary>
        private int _maxValue;
        private int _minValue;
        private int _currentValue;

        private int _successCount;
        private int _failCount;
        /// <summary>
        /// Guards the counters and serialises progress updates across all worker threads.
        /// </summary>
        private readonly object _countLock = new object();

        private ITransToMogujieService _transToMogujieService;
        private IOperateService _operateService;

        private IMogujieProgressBarPresenter _mogujieProgressBarPresenter;
        private IMogujieTransDetailResultPresenter _mogujieTransDetailResultPresenter;

        private MogujieProgressBarViewEntity viewEntity = new MogujieProgressBarViewEntity();

        #region UI控件delegate
        /// <summary>
        /// Delegate types that let the progress methods below be passed to Control.Invoke.
        /// </summary>
        private delegate void InitialProgressBarDel(int maxCount);
        private delegate void SetTransCurrentProssessDel(MogujieProgressBarViewEntity viewEntity);
        private delegate void EndTransProgressDel(MogujieProgressBarViewEntity viewEntity);
        #endregion

        #region UI控件安全调用方法
        private void InitialProgressBarSafe (int maxCount)
        {
            // InvokeLabel serves as the handle to the UI thread. From another thread, Invoke runs
            // the method there and blocks until it returns. On the UI thread the method is called
            // directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                InitialProgressBarDel callback = new InitialProgressBarDel(InitialProgressBar);
                ToolServer.InvokeLabel.Invoke(callback, maxCount);
            }
            else
            {
                InitialProgressBar(maxCount);
            }
        }
        private void SetTransCurrentProssessSafe(MogujieProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SetTransCurrentProssessDel callback = new SetTransCurrentProssessDel(SetTransCurrentProssess);
                ToolServer.InvokeLabel.Invoke(callback, viewEntity);
            }
            else
            {
                SetTransCurrentProssess(viewEntity);
            }
        }
        private void EndTransProgressSafe(MogujieProgressBarViewEntity viewEntity)
        {
            // Same marshaling as above. Because Invoke waits, the result presenter has started
            // before the calling worker leaves its lock.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                EndTransProgressDel callback = new EndTransProgressDel(EndTransProgress);
                ToolServer.InvokeLabel.Invoke(callback, viewEntity);
            }
            else
            {
                EndTransProgress(viewEntity);
            }
        }
        #endregion

        #region UI控件设置进度调用方法
        private void InitialProgressBar(int maxCount)
        {
            // Sets the bar's maximum to the item count, with a fixed caption saying items are
            // being converted.
            MogujieProgressBarPresenter.InitialProgressBar(maxCount, "正在转换商品");
        }
        private void SetTransCurrentProssess(MogujieProgressBarViewEntity viewEntity)
        {
            MogujieProgressBarPresenter.ShowCurrentProgress(viewEntity);
        }
        private void EndTransProgress(MogujieProgressBarViewEntity viewEntity)
        {
            // The final count is shown before the result presenter starts.
            SetTransCurrentProssess(viewEntity);
            MogujieTransDetailResultPresenter.Start();
        }

        #endregion

        #region UI控件presenter
        private IMogujieProgressBarPresenter MogujieProgressBarPresenter
        {
            get
            {
                if (_mogujieProgressBarPresenter == null)
                {
                    _mogujieProgressBarPresenter = ObjectGetter.GetPresenter<IMogujieProgressBarPresenter>();
                }
                return _mogujieProgressBarPresenter;
            }
        }

        private IMogujieTransDetailResultPresenter MogujieTransDetailResultPresenter
        {
            get
            {
                if (_mogujieTransDetailResultPresenter == null)
                {
                    _mogujieTransDetailResultPresenter = ObjectGetter.GetPresenter<IMogujieTransDetailResultPresenter>();
                }
                return _mogujieTransDetailResultPresenter;
            }
        }
        #endregion

        public TransToMogujiePresenter(IOperateService operateService,
            ITransToMogujieService transToMogujieService)
        {
            _transToMogujieService = transToMogujieService;

            _operateService = operateService;
            // ToolCode is set before Start makes any service call.
            _operateService.ToolCode = CommonData.ToolCode;
        }

        public void Start(int shopId)
        {
            OperationData lastStepData = _operateService.GetLastStep();

            _shopId = shopId;
            IList<Sp_item> spItemList = _transToMogujieService.GetSpItemList(); ;

            // With a null or empty list nothing happens: no progress view, no thread and no result
            // screen.
            if (spItemList != null && spItemList.Count > 0)
            {
                MogujieProgressBarPresenter.ShowView();

                // Counters are reset before any thread starts, so a repeated Start counts from
                // zero. With 23 items the bar runs from 0 to 23.
                _maxValue = spItemList.Count;
                _minValue = 0;
                _currentValue = 0;
                _successCount = 0;
                _failCount = 0;

                // The bar is sized before the coordinator thread exists, so no progress update can
                // reach it first.
                InitialProgressBarSafe (_maxValue);
                // Background threads do not keep the process alive when the application exits. The
                // item list travels as the thread argument.
                Thread uploadItemMasterThread = new Thread(TransDetail);
                uploadItemMasterThread.IsBackground = true;
                uploadItemMasterThread.Start(spItemList);
            }
        }

        private void TransDetail(object obj)
        {
            IList<Sp_item> dbItemList = obj as IList<Sp_item>;
            if (dbItemList != null && dbItemList.Count > 0)
            {
                IList<Sp_item> spItemList1 = new List<Sp_item>();
                IList<Sp_item> spItemList2 = new List<Sp_item>();
                IList<Sp_item> spItemList3 = new List<Sp_item>();
                IList<Sp_item> spItemList4 = new List<Sp_item>();
                IList<Sp_item> spItemList5 = new List<Sp_item>();
                IList<Sp_item> spItemList6 = new List<Sp_item>();
                IList<Sp_item> spItemList7 = new List<Sp_item>();
                IList<Sp_item> spItemList8 = new List<Sp_item>();
                IList<Sp_item> spItemList9 = new List<Sp_item>();
                IList<Sp_item> spItemList10 = new List<Sp_item>();

                // Items are dealt by index mod 10. For example, 23 items give indices 0, 10 and 20
                // to the first list, 1, 11 and 21 to the second, 2, 12 and 22 to the third, and
                // two items to each of the other seven.
                for (int i = 0; i < dbItemList.Count; i++)
                {
                    if (i % 10 == 0)
                    {
                        spItemList1.Add(dbItemList[i]);
                    }
                    else if (i % 10 == 1)
                    {
                        spItemList2.Add(dbItemList[i]);
                    }
                    else if (i % 10 == 2)
                    {
                        spItemList3.Add(dbItemList[i]);
                    }
                    else if (i % 10 == 3)
                    {
                        spItemList4.Add(dbItemList[i]);
                    }
                    else if (i % 10 == 4)
                    {
                        spItemList5.Add(dbItemList[i]);
                    }
                    else if (i % 10 == 5)
                    {
                        spItemList6.Add(dbItemList[i]);
                    }
                    else if (i % 10 == 6)
                    {
                        spItemList7.Add(dbItemList[i]);
                    }
                    else if (i % 10 == 7)
                    {
                        spItemList8.Add(dbItemList[i]);
                    }
                    else if (i % 10 == 8)
                    {
                        spItemList9.Add(dbItemList[i]);
                    }
                    else
                    {
                        spItemList10.Add(dbItemList[i]);
                    }
                }
                // One background worker is started per non-empty sublist, so three items start
                // only three workers. This method returns without waiting for them.
                if (spItemList1 != null && spItemList1.Count > 0)
                {
                    Thread uploadItemMasterThread = new Thread(TransDetailThreadStart);
                    uploadItemMasterThread.IsBackground = true;
                    uploadItemMasterThread.Start(spItemList1);
                }
                if (spItemList2 != null && spItemList2.Count > 0)
                {
                    Thread uploadItemMasterThread = new Thread(TransDetailThreadStart);
                    uploadItemMasterThread.IsBackground = true;
                    uploadItemMasterThread.Start(spItemList2);
                }
                if (spItemList3 != null && spItemList3.Count > 0)
                {
                    Thread uploadItemMasterThread = new Thread(TransDetailThreadStart);
                    uploadItemMasterThread.IsBackground = true;
                    uploadItemMasterThread.Start(spItemList3);
                }
                if (spItemList4 != null && spItemList4.Count > 0)
                {
                    Thread uploadItemMasterThread = new Thread(TransDetailThreadStart);
                    uploadItemMasterThread.IsBackground = true;
                    uploadItemMasterThread.Start(spItemList4);
                }
                if (spItemList5 != null && spItemList5.Count > 0)
                {
                    Thread uploadItemMasterThread = new Thread(TransDetailThreadStart);
                    uploadItemMasterThread.IsBackground = true;
                    uploadItemMasterThread.Start(spItemList5);
                }
                if (spItemList6 != null && spItemList6.Count > 0)
                {
                    Thread uploadItemMasterThread = new Thread(TransDetailThreadStart);
                    uploadItemMasterThread.IsBackground = true;
                    uploadItemMasterThread.Start(spItemList6);
                }
                if (spItemList7 != null && spItemList7.Count > 0)
                {
                    Thread uploadItemMasterThread = new Thread(TransDetailThreadStart);
                    uploadItemMasterThread.IsBackground = true;
                    uploadItemMasterThread.Start(spItemList7);
                }
                if (spItemList8 != null && spItemList8.Count > 0)
                {
                    Thread uploadItemMasterThread = new Thread(TransDetailThreadStart);
                    uploadItemMasterThread.IsBackground = true;
                    uploadItemMasterThread.Start(spItemList8);
                }
                if (spItemList9 != null && spItemList9.Count > 0)
                {
                    Thread uploadItemMasterThread = new Thread(TransDetailThreadStart);
                    uploadItemMasterThread.IsBackground = true;
                    uploadItemMasterThread.Start(spItemList9);
                }
                if (spItemList10 != null && spItemList10.Count > 0)
                {
                    Thread uploadItemMasterThread = new Thread(TransDetailThreadStart);
                    uploadItemMasterThread.IsBackground = true;
                    uploadItemMasterThread.Start(spItemList10);
                }
            }
        }

        private void TransDetailThreadStart(object obj)
        {
            IList<Sp_item> dbItemList = obj as IList<Sp_item>;
            if (dbItemList != null && dbItemList.Count > 0)
            {
                // Within one worker, items are converted one after another. Parallelism comes only
                // from running the sublists side by side.
                for (int i = 0; i < dbItemList.Count; i++)
                {
                    TransDetailSingle(dbItemList[i]);
                }
            }
        }
        private void TransDetailSingle(Sp_item spItem)
        {
            try
            {
                IMogujieTransDetailService mogujieTransDetailService = null;
                // Sysid 1 and 7 each select a conversion service registered by name. For any other
                // value the service stays null, the call below throws, and the catch counts the
                // item as failed.
                if(spItem.Sysid == 1)
                {
                    //淘宝宝贝类型
                    mogujieTransDetailService = ObjectGetter.GetServiceByName<IMogujieTransDetailService>(MogujieTransDetailTypeEnum.Taobao.ToString());               
                }
                else if (spItem.Sysid == 7)
                {
                    //拍拍宝贝类型
                    mogujieTransDetailService = ObjectGetter.GetServiceByName<IMogujieTransDetailService>(MogujieTransDetailTypeEnum.Ali1688.ToString());               
                }

                bool isSuccess = mogujieTransDetailService.TransDetail(spItem, _shopId);
                if (isSuccess)
                {
                    lock (_countLock) { _successCount++; }
                }
                else
                {
                    lock (_countLock) { _failCount++; }
                }
            }
            catch (Exception ex)
            {
                // Any exception counts as one failure and is logged, so each item still ends up in
                // one of the two counters.
                lock (_countLock) { _failCount++; }
                Log.WriteLog(ex);
            }
            finally
            {
                // The finally block runs for success, failure and exception alike, so progress
                // advances once per item. Because Invoke is synchronous, the UI update runs while
                // this lock is held and other workers wait for it.
                lock (_countLock)
                {
                    MogujieProgressBarViewEntity viewEntity = new MogujieProgressBarViewEntity();              
                    // Recomputed from both counters under the lock. For example, 20 successes and
                    // 3 failures out of 23 give 23, which ends the run.
                    _currentValue = _successCount + _failCount;
                    viewEntity.CurValue = _currentValue;
                    // Progress text giving the total, the number processed and the number failed.
                    viewEntity.ProgressInfo = "共" + _maxValue + "条商品，已转换" + _currentValue + "条，失败" + _failCount + "条";

                    // The processed count rises by exactly one per item under the lock. So only
                    // the worker whose item brings it to the total takes this branch.
                    if (_currentValue >= _maxValue)
                    {
                        EndTransProgressSafe(viewEntity);
                    }
                    else
                    {
                        SetTransCurrentProssessSafe(viewEntity);
                    }
                }
            }
        }
    }
}
