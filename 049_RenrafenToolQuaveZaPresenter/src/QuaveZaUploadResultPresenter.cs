/*
 * Runs the upload step of a tool: it first hands pending picture-move details to the picture-move
 * presenter, then reads the upload task details and uploads each one through the upload result
 * service on background threads. Start resets the shared counters and the progress entity, sizes
 * the progress bar, and launches one dispatcher thread that deals the details round-robin to at
 * most five worker threads. Each finished detail is saved back through the service, counted with
 * Interlocked, and reported through ShowUploadProgress. ShowUploadProgress works under a static
 * lock to refresh the progress entity and lets at most one caller switch to the result view.
 * Progress-bar and view calls reach the UI thread through ToolServer.InvokeLabel, while the other
 * public methods build task detail rows from stored items or pass queries and updates through to
 * the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.QuaveZa.DbEntity;

namespace Renrafen.Tool.QuaveZa.Presenter
{
    public class QuaveZaUploadResultPresenter : IQuaveZaUploadResultPresenter
    {
        private int _shopId;
        /// <summary>
        /// Static, so every instance of the presenter shares it; it guards the combined read of
        /// both counters, the progress entity update and the check-and-set of _uploadEnded in
        /// ShowUploadProgress.
        /// </summary>
        private static object _objecLock = new object();
        /// <summary>
        /// Number of details in the current upload run; ShowUploadProgress ends the run once
        /// successes plus failures reach it.
        /// </summary>
        private int _maxValue;
        private int _minValue;
        /// <summary>
        /// Recomputed as _successCount + _failCount on every progress report rather than
        /// incremented on its own.
        /// </summary>
        private int _currentValue;
        /// <summary>
        /// Both counters are changed from several worker threads at once, which is why they are
        /// only ever changed through Interlocked.
        /// </summary>
        private int _successCount;
        private int _failCount;
        /// <summary>
        /// Set once, under the lock, by the report that completes the run, so the end view opens
        /// once and later reports are ignored.
        /// </summary>
        private bool _uploadEnded;
        /// <summary>
        /// A single entity shared by all workers; its values are written under the lock, and the
        /// same instance is handed to the progress presenter on every report.
        /// </summary>
        private QuaveZaProgressBarViewEntity _quaveZaProgressBarViewEntity;

        private IQuaveZaProgressBarPresenter _quaveZaProgressBarPresenter;
        /// <summary>
        /// Resolved through ObjectGetter on first access and reused afterwards; the picture-move
        /// presenter below is resolved the same way.
        /// </summary>
        private IQuaveZaProgressBarPresenter QuaveZaProgressBarPresenter
        {
            get
            {
                if (_quaveZaProgressBarPresenter == null)
                {
                    _quaveZaProgressBarPresenter = ObjectGetter.GetPresenter<IQuaveZaProgressBarPresenter>();
                }
                return _quaveZaProgressBarPresenter;
            }
        }

        private IQuaveZaPicMovePresenter _quaveZaPicMovePresenter;
        private IQuaveZaPicMovePresenter QuaveZaPicMovePresenter
        {
            get
            {
                if (_quaveZaPicMovePresenter == null)
                {
                    _quaveZaPicMovePresenter = ObjectGetter.GetPresenter<IQuaveZaPicMovePresenter>();
                }
                return _quaveZaPicMovePresenter;
            }
        }
        private int _sysId = 22;

        #region 成员

        private IQuaveZaUploadResultService _quaveZaUploadResultService;
        private IQuaveZaUploadResultView _quaveZaUploadResultView;
        private IOperateService _operateService;

        #endregion 成员

        #region 构造函数

        /// <summary>
        /// Links the view back to this presenter and sets the tool code on the operate service
        /// before any step is read from it or added to it.
        /// </summary>
        public QuaveZaUploadResultPresenter(IQuaveZaUploadResultService quaveZaUploadResultService
            , IQuaveZaUploadResultView quaveZaUploadResultView, IOperateService operateService)
        {
            this._quaveZaUploadResultService = quaveZaUploadResultService;
            this._quaveZaUploadResultView = quaveZaUploadResultView;
            this._quaveZaUploadResultView.QuaveZaUploadResultPresenter = this;

            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        #endregion 构造函数

        #region IQuaveZaUploadResultPresenter 成员

        /// <summary>
        /// Picture moves are started before the upload details are read, and the progress view is
        /// shown both before and after that move step.
        /// </summary>
        public void Start()
        {
            IList<UploadTaskDetail> moveTaskDetailList = _quaveZaUploadResultService.GetMoveTaskDetailList();
            QuaveZaProgressBarPresenter.ShowView();
            if (moveTaskDetailList != null && moveTaskDetailList.Count > 0)
            {
                QuaveZaPicMovePresenter.Start(moveTaskDetailList);
            }
            QuaveZaProgressBarPresenter.ShowView();
            IList<UploadTaskDetail> uploadTaskDetailList = _quaveZaUploadResultService.GetUploadTaskDetailList();

            _quaveZaProgressBarViewEntity = new QuaveZaProgressBarViewEntity();
            // Example: 12 upload details give a bar running from 0 to 12, and the run ends when 12
            // results have been counted.
            _quaveZaProgressBarViewEntity.MaxValue = uploadTaskDetailList.Count;
            _quaveZaProgressBarViewEntity.CurValue = 0;
            _quaveZaProgressBarViewEntity.TaskInfo = "正在上传商品";

            _maxValue = uploadTaskDetailList.Count;
            _minValue = 0;
            _currentValue = 0;
            _successCount = 0;
            // Counters and the end flag are reset on each Start; if _uploadEnded stayed true from
            // an earlier run, no progress would be drawn and the end view would never open.
            _failCount = 0;
            _uploadEnded = false;

            // The bar is sized before any worker exists, so no progress report can reach the
            // progress presenter before it is initialized.
            InitialProgressBarSafe(_maxValue);
            // Dispatching runs on a background thread so Start returns without waiting for the
            // uploads; background threads do not keep the process alive when it exits.
            Thread uploadThread = new Thread(new ParameterizedThreadStart(StartUpload));
            uploadThread.IsBackground = true;
            uploadThread.Start(uploadTaskDetailList);
        }

        /// <summary>
        /// Splits the details into five lists and starts one worker per non-empty list.
        /// </summary>
        private void StartUpload(object obj)
        {
            IList<UploadTaskDetail> uploadTaskDetailList = obj as IList<UploadTaskDetail>;

            if (uploadTaskDetailList != null && uploadTaskDetailList.Count > 0)
            {
                IList<UploadTaskDetail> uploadList1 = new List<UploadTaskDetail>();
                IList<UploadTaskDetail> uploadList2 = new List<UploadTaskDetail>();
                IList<UploadTaskDetail> uploadList3 = new List<UploadTaskDetail>();
                IList<UploadTaskDetail> uploadList4 = new List<UploadTaskDetail>();
                IList<UploadTaskDetail> uploadList5 = new List<UploadTaskDetail>();

                // Round-robin by index: with 12 details, indexes 0, 5 and 10 go to the first list,
                // 1, 6 and 11 to the second, 2 and 7 to the third, 3 and 8 to the fourth, and 4
                // and 9 to the fifth.
                for (int i = 0; i < uploadTaskDetailList.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        uploadList1.Add(uploadTaskDetailList[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        uploadList2.Add(uploadTaskDetailList[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        uploadList3.Add(uploadTaskDetailList[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        uploadList4.Add(uploadTaskDetailList[i]);
                    }
                    else
                    {
                        uploadList5.Add(uploadTaskDetailList[i]);
                    }
                }

                // Only non-empty lists get a thread, so with 3 details just three workers start.
                if (uploadList1 != null && uploadList1.Count > 0)
                {
                    Thread thread = new Thread(new ParameterizedThreadStart(UploadThreadStart));
                    thread.IsBackground = true;
                    thread.Start(uploadList1);
                }

                if (uploadList2 != null && uploadList2.Count > 0)
                {
                    Thread thread = new Thread(new ParameterizedThreadStart(UploadThreadStart));
                    thread.IsBackground = true;
                    thread.Start(uploadList2);
                }

                if (uploadList3 != null && uploadList3.Count > 0)
                {
                    Thread thread = new Thread(new ParameterizedThreadStart(UploadThreadStart));
                    thread.IsBackground = true;
                    thread.Start(uploadList3);
                }

                if (uploadList4 != null && uploadList4.Count > 0)
                {
                    Thread thread = new Thread(new ParameterizedThreadStart(UploadThreadStart));
                    thread.IsBackground = true;
                    thread.Start(uploadList4);
                }

                if (uploadList5 != null && uploadList5.Count > 0)
                {
                    Thread thread = new Thread(new ParameterizedThreadStart(UploadThreadStart));
                    thread.IsBackground = true;
                    thread.Start(uploadList5);
                }
            }
        }

        /// <summary>
        /// Each worker uploads its own details one after another; the only parallelism comes from
        /// running up to five workers side by side.
        /// </summary>
        private void UploadThreadStart(object obj)
        {
            IList<UploadTaskDetail> uploadTaskDetailList = obj as IList<UploadTaskDetail>;

            if (uploadTaskDetailList != null && uploadTaskDetailList.Count > 0)
            {
                foreach (UploadTaskDetail uploadTaskDetail in uploadTaskDetailList)
                {
                    Upload(uploadTaskDetail);
                }
            }
        }

        private void Upload(UploadTaskDetail uploadTaskDetail)
        {
            string failedMsg = string.Empty;
            string outItemEntityId = string.Empty;
            bool outItemTypeMark = false;
            // These locals stay 0 or 1 and are added to the shared counters in the finally, so a
            // detail is counted once whether it succeeds, fails or throws.
            int successCount = 0;
            int failCount = 0;
            // A detail already marked 1 counts as a success without calling the shop service
            // and without updating the stored row. It returns before the try, so the finally
            // neither re-saves the row nor counts it a second time.
            if (uploadTaskDetail.Uploadstate == 1)
            {
                Interlocked.Increment(ref _successCount);
                // A detail already uploaded can be the last to finish, so it ends the progress too.
                ShowUploadProgress();
                return;
            }
            try
            {
                // Uploadentityid holds the item id as text, as written by InsertUploadTaskDetail;
                // here it is converted back to load the item, its pictures, sale properties,
                // content and sort.
                int id = DataConvert.ToInt(uploadTaskDetail.Uploadentityid);
                Sp_item spItem = _quaveZaUploadResultService.GetSpItemById(id);
                IList<Sp_pictures> spPicturesList = _quaveZaUploadResultService.GetSpPictruesList(id);
                IList<Sp_sellProperty> spSellProList = _quaveZaUploadResultService.GetSpSellProList(id);
                Sp_itemContent itemContent = _quaveZaUploadResultService.GetSpItemContent(id);
                Sp_sysSort sysSort = _quaveZaUploadResultService.GetSpSysSort(id);
                UploadDetaiInfo uploadInfo = new UploadDetaiInfo();
                uploadInfo.SpItem = spItem;
                uploadInfo.SpPicturesList = spPicturesList;
                uploadInfo.SpSellProList = spSellProList;
                uploadInfo.ItemContent = itemContent;
                uploadInfo.SysSort = sysSort;

                bool uploadFlag = false;

                // A remark containing 新增上传 prefixes the item name with 副本, and unless it also
                // contains 覆盖上传 the item then goes through AddItem.
                if (uploadTaskDetail.Remark.Contains("新增上传"))
                {
                    uploadInfo.SpItem.Name = "副本" + uploadInfo.SpItem.Name;
                }

                // Only a remark containing 覆盖上传 calls UpdateItem, and that remark is passed along;
                // every other detail goes to AddItem, which is the only call that can set
                // outItemTypeMark.
                if (uploadTaskDetail.Remark.Contains("覆盖上传"))
                {
                    uploadFlag = _quaveZaUploadResultService.UpdateItem(uploadInfo, out failedMsg, out outItemEntityId,
                        uploadTaskDetail.Remark);
                }
                else
                {
                    uploadFlag = _quaveZaUploadResultService.AddItem(uploadInfo, out failedMsg, out outItemEntityId,
                        out outItemTypeMark);
                }
                if (uploadFlag)
                {
                    uploadTaskDetail.Uploadstate = 1;
                    successCount = 1;
                }
                else
                {
                    uploadTaskDetail.Uploadstate = 2;
                    // Clearing the returned id on failure means the finally leaves the detail's
                    // original Uploadentityid in place.
                    outItemEntityId = string.Empty;
                    failCount = 1;
                }
            }
            catch (Exception ex)
            {
                // An exception marks the detail failed just like a false result, logs it, and
                // still falls through to the finally so the row is saved and counted.
                uploadTaskDetail.Uploadstate = 2;
                failCount = 1;
                Log.WriteLog(ex);
            }
            finally
            {
                // This runs on success, failure and exception alike; the message is written even
                // when empty, which overwrites any earlier message on the row.
                uploadTaskDetail.Uploadfailmsg = failedMsg;
                if (!string.IsNullOrEmpty(outItemEntityId))
                {
                    uploadTaskDetail.Uploadentityid = outItemEntityId;
                }
                // Uploadtype changes only when AddItem raised the mark; otherwise the stored value
                // is kept.
                if (outItemTypeMark == true)
                {
                    uploadTaskDetail.Uploadtype = DataConvert.ToInt(outItemTypeMark);
                }

                // The row is persisted before its result is counted, so when the end view appears
                // every finished detail has already been saved.
                _quaveZaUploadResultService.UpdateUploadTaskDetail(uploadTaskDetail);
                Interlocked.Add(ref _successCount, successCount);
                Interlocked.Add(ref _failCount, failCount);
                ShowUploadProgress();
            }
        }

        /// <summary>
        /// Builds one detail per stored item, with both upload state and move state set to 0; when
        /// there are no items, nothing is inserted.
        /// </summary>
        public void InsertUploadTaskDetail()
        {
            IList<Sp_item> spItemList = _quaveZaUploadResultService.GetSpItemList();
            IList<UploadTaskDetail> uploadTaskDetailList = null;
            if (spItemList != null && spItemList.Count > 0)
            {
                uploadTaskDetailList = new List<UploadTaskDetail>();
                UploadTaskDetail uploadTaskDetail = null;
                foreach (Sp_item item in spItemList)
                {
                    uploadTaskDetail = new UploadTaskDetail();
                    uploadTaskDetail.Createtime = DateTime.Now;
                    uploadTaskDetail.Sszgusername = item.Sszgusername;
                    uploadTaskDetail.Sysid = item.Sysid;
                    uploadTaskDetail.Uploadstate = 0;
                    uploadTaskDetail.MoveState = 0;
                    uploadTaskDetail.Uploadentityid = DataConvert.ToString(item.Id);
                    uploadTaskDetail.Uploadentityname = item.Name;
                    uploadTaskDetail.Shopid = item.Shopid;
                    uploadTaskDetailList.Add(uploadTaskDetail);
                }
                _quaveZaUploadResultService.InsertUploadTaskDetail(uploadTaskDetailList);
            }
        }

        /// <summary>
        /// 插入商品上传任务表，可更新冲突解决方法Remark
        /// </summary>
        /// <param name="chkItemResultList"></param>
        public void InsertUploadTaskDetail(Dictionary<int, Dictionary<int, string>> chkItemResultList)
        {
            // Works like the parameterless overload, except that an item whose id is a key in
            // chkItemResultList gets a Remark built from its inner dictionary, and items whose
            // Remark contains 放弃上传 are left out.
            IList<Sp_item> spItemList = _quaveZaUploadResultService.GetSpItemList();
            IList<UploadTaskDetail> uploadTaskDetailList = null;
            if (spItemList != null && spItemList.Count > 0)
            {
                uploadTaskDetailList = new List<UploadTaskDetail>();
                UploadTaskDetail uploadTaskDetail = null;
                foreach (Sp_item item in spItemList)
                {
                    uploadTaskDetail = new UploadTaskDetail();
                    if (chkItemResultList != null && chkItemResultList.Count > 0 && chkItemResultList.ContainsKey(item.Id))
                    {
                        Dictionary<int, string> tempDict = chkItemResultList[item.Id];
                        if (tempDict != null && tempDict.Count > 0)
                        {
                            foreach (var temp in tempDict)
                            {
                                // The Remark is key and value joined by a semicolon; for example,
                                // key 2 with value 覆盖上传 gives 2;覆盖上传, which Upload later matches
                                // by text.
                                uploadTaskDetail.Remark = temp.Key.ToString() + ";" + temp.Value;
                            }
                        }
                    }
                    // Skipped items get no row in this insert, so Start will not upload them from
                    // it.
                    if (!uploadTaskDetail.Remark.Contains("放弃上传"))
                    {
                        uploadTaskDetail.Createtime = DateTime.Now;
                        uploadTaskDetail.Sszgusername = item.Sszgusername;
                        uploadTaskDetail.Sysid = item.Sysid;
                        uploadTaskDetail.Uploadstate = 0;
                        uploadTaskDetail.MoveState = 0;
                        uploadTaskDetail.Uploadentityid = DataConvert.ToString(item.Id);
                        uploadTaskDetail.Uploadentityname = item.Name;
                        uploadTaskDetail.Shopid = item.Shopid;
                        uploadTaskDetailList.Add(uploadTaskDetail);
                    }
                }
                // The list can be empty when every item was skipped; it is still passed to the
                // service.
                _quaveZaUploadResultService.InsertUploadTaskDetail(uploadTaskDetailList);
            }
        }

        public void ShowMsg(int successCount, int failCount)
        {
            _quaveZaUploadResultView.ShowMsg(successCount, failCount);
        }

        /// <summary>
        /// These query and update methods forward straight to the upload result service with no
        /// extra logic.
        /// </summary>
        public IList<UploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state)
        {
            return _quaveZaUploadResultService.GetAllUploadTaskDetailList(serchName, state);
        }

        public IList<UploadTaskDetail> GetAllUploadTaskDetailList()
        {
            return _quaveZaUploadResultService.GetAllUploadTaskDetailList();
        }

        public IList<UploadTaskDetail> GetUploadTaskDetailList()
        {
            return _quaveZaUploadResultService.GetUploadTaskDetailList();
        }

        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            _quaveZaUploadResultService.UpdateUploadTaskDetail(uploadTaskDetail);
        }

        /// <summary>
        /// Looks up the tool by its code and restarts it; nothing happens when no tool is found
        /// under that code.
        /// </summary>
        public void OnRestart()
        {
            Renrafen.Tool.QuaveZa.Common.ToolOperate quaveZaToolOperate = ToolInfo.GetToolOperate(Renrafen.Tool.QuaveZa.Common.CommonData.ToolCode);
            if (quaveZaToolOperate != null)
            {
                quaveZaToolOperate.ReStart();
            }
        }

        /// <summary>
        /// Records the last operation again with Option 18 and shows the result view, the same
        /// steps EndUploadProgress takes at the end of a run, but with no upload involved.
        /// </summary>
        public void ResultStart()
        {
            OperationData lastOperation = _operateService.GetLastStep();
            if (lastOperation != null)
            {
                lastOperation.Option = 18;
                _operateService.AddStep(lastOperation);
            }
            _quaveZaUploadResultView.ShowView();
        }

        /// <summary>
        /// Starts picture moves only for the given item ids and passes isCloseFlag on; unlike
        /// Start, it launches no upload and resets no counters, and it does nothing when no move
        /// details come back.
        /// </summary>
        public void NewStart(List<int> itemIdList, bool isCloseFlag)
        {
            IList<UploadTaskDetail> moveTaskDetailList = _quaveZaUploadResultService.GetMoveTaskDetailList(itemIdList);

            if (moveTaskDetailList != null && moveTaskDetailList.Count > 0)
            {
                QuaveZaPicMovePresenter.Start(moveTaskDetailList, isCloseFlag);
            }
        }
        #endregion IQuaveZaUploadResultPresenter 成员

        #region  委托
        /// <summary>
        /// Delegate types matching the UI-side methods, so that those methods can be passed to
        /// Control.Invoke with their arguments.
        /// </summary>
        private delegate void InitialProgressBarDel(int maxCount);
        private delegate void SetUploadCurrentProssessDel(QuaveZaProgressBarViewEntity viewEntity);
        private delegate void EndUploadProgressDel(QuaveZaProgressBarViewEntity viewEntity);
        #endregion 委托 

        #region 方法
        /// <summary>
        /// 显示上传进度
        /// </summary>
        private void ShowUploadProgress()
        {
            // The decision is made under the lock and acted on after the lock is released, so
            // other workers are not held up while the blocking UI call runs.
            bool endNow = false;
            bool alreadyEnded;
            lock (_objecLock)
            {
                // Example: with _maxValue 10, 7 successes and 2 failures, CurValue becomes 9 and
                // the text reads 共10条商品，已上传9，失败2条; the next report then ends the run.
                _currentValue = _successCount + _failCount;
                _quaveZaProgressBarViewEntity.CurValue = _currentValue;
                _quaveZaProgressBarViewEntity.ProgressInfo = "共" + _maxValue + "条商品，已上传" + _currentValue + "，失败" + _failCount + "条";
                alreadyEnded = _uploadEnded;
                // Using >= still ends the run if the counts pass the maximum, and the flag ensures
                // only the first caller to get there receives endNow.
                if (!alreadyEnded && _currentValue >= _maxValue)
                {
                    _uploadEnded = true;
                    endNow = true;
                }
            }
            if (endNow)
            {
                EndUploadProgressSafe(_quaveZaProgressBarViewEntity);
            }
            else if (!alreadyEnded)
            {
                SetUploadCurrentProssessSafe(_quaveZaProgressBarViewEntity);
            }
        }

        private void InitialProgressBar(int maxCount)
        {
            QuaveZaProgressBarPresenter.InitialProgressBar(maxCount, "正在上传商品");
        }

        private void SetUploadCurrentProssess(QuaveZaProgressBarViewEntity viewEntity)
        {
            QuaveZaProgressBarPresenter.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// Draws the final counts first, then records the last step with Option 18 and opens the
        /// result view.
        /// </summary>
        private void EndUploadProgress(QuaveZaProgressBarViewEntity viewEntity)
        {
            SetUploadCurrentProssess(viewEntity);
            OperationData lastOperation = _operateService.GetLastStep();
            if (lastOperation != null)
            {
                lastOperation.Option = 18;
                _operateService.AddStep(lastOperation);
            }
            _quaveZaUploadResultView.ShowView();
        }

        private void InitialProgressBarSafe(int maxCount)
        {

            // From a worker thread, the call is marshaled through InvokeLabel, and Invoke blocks
            // the worker until the UI thread has run it; on the UI thread, the method is called
            // directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                InitialProgressBarDel d = InitialProgressBar;

                ToolServer.InvokeLabel.Invoke(d, new object[] { maxCount });
                return;
            }
            InitialProgressBar(maxCount);
        }

        private void SetUploadCurrentProssessSafe(QuaveZaProgressBarViewEntity viewEntity)
        {
            // Uses the same marshaling as InitialProgressBarSafe, so each worker waits until its
            // progress update has been drawn.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SetUploadCurrentProssessDel d = SetUploadCurrentProssess;

                ToolServer.InvokeLabel.Invoke(d, new object[] { viewEntity });
                return;
            }
            SetUploadCurrentProssess(viewEntity);

        }

        private void EndUploadProgressSafe(QuaveZaProgressBarViewEntity viewEntity)
        {
            // Uses the same marshaling again; because Invoke is synchronous, the worker that ends
            // the run returns only after the result view has been shown.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                EndUploadProgressDel d = EndUploadProgress;

                ToolServer.InvokeLabel.Invoke(d, new object[] { viewEntity });
                return;
            }
            EndUploadProgress(viewEntity);
        }
        #endregion 方法
    }
}
