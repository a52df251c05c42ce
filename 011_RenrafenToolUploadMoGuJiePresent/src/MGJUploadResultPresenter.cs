/*
 * Uploads the queued items and shows their progress. Each public start method loads task-detail
 * records from the service, may first hand records to the picture-move presenter, and resets the
 * shared counters. It then sets up the progress bar on the UI thread and passes the list to a
 * background thread. That thread deals the records out to as many as five worker threads, and each
 * worker calls Upload for its records one by one. Upload builds the item data, adds or updates the
 * item through the service, and saves the record. It then updates the shared counters and the
 * progress view under a static lock. The pass that brings the processed count up to the maximum
 * shows the result view. The InsertUploadTaskDetail overloads create the records beforehand, and
 * the other public methods pass calls through to the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransSort.IService;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class MGJUploadResultPresenter : IMGJUploadResultPresenter, IPresenterBase
    {
        /// <summary>
        /// Static, so every instance of this presenter shares one lock for its progress updates.
        /// </summary>
        private static object _objecLock = new object();
        private int _sysId = 18;
        private int _shopId;
        private int _maxValue;
        private int _minValue;
        /// <summary>
        /// Holds the last total of successes plus failures seen under the lock. Upload compares the
        /// old and new totals to tell which pass crossed the maximum.
        /// </summary>
        private int _currentValue;
        /// <summary>
        /// Updated only with Interlocked.Add by the worker threads and reset to 0 by each start
        /// method before any worker begins.
        /// </summary>
        private int _successCount;
        private int _failCount;
        private delegate void InitialProgressBarDel(int maxCount);
        private delegate void SetUploadCurrentProssessDel(MogujieProgressBarViewEntity viewEntity);
        private delegate void EndUploadProgressDel(MogujieProgressBarViewEntity viewEntity);
        private MogujieProgressBarViewEntity _mogujieProgressBarViewEntity;
        private IMogujieProgressBarPresenter _mogujieProgressBarPresenter;
        private IMGJPicMovePresenter _mgjPicMovePresenter;
        private IMGJUploadResultService _mgjUploadResultService;
        private IMGJUploadResultView _mgjUploadResultView;
        private IOperateService _operateService;
        #region private func
        /// <summary>
        /// 初始化进度条
        /// </summary>
        private void InitialProgressBar(int maxCount)
        {
            MGJProgressBarPresenter.InitialProgressBar(maxCount,"正在上传商品");//初始化进度条
        }
        /// <summary>
        /// 设置当前上传进度条
        /// </summary>
        /// <param name="viewEntity"></param>
        private void SetUploadCurrentProssess(MogujieProgressBarViewEntity viewEntity)
        {
            MGJProgressBarPresenter.ShowCurrentProgress(viewEntity);
        }
        /// <summary>
        /// 上传完成
        /// </summary>
        private void EndUploadProgress(MogujieProgressBarViewEntity viewEntity)
        {
            // Shows the final counts first, then records the result step and opens the result
            // view. These are the same steps as in ResultStart.
            SetUploadCurrentProssess(viewEntity);

            #region 记录上传淘宝-结果记录
            //用来记录当前步骤是那个窗体的-结果记录
            OperationData step = _operateService.GetLastStep();
            // GetLastStep may return null. In that case no step is written, but the result view is
            // still shown.
            if (step != null)
            {
                step.Option = (int)StepEnum.UploadResultStart;//上传淘宝-结果记录
                _operateService.AddStep(step);
            }
            #endregion

            _mgjUploadResultView.ShowView();
        }
        /// <summary>
        /// 为了显示进度用的线程安全方法
        /// </summary>
        /// <param name="maxCount"></param>
        private void InitialProgressBarSafe(int maxCount)
        {
            // ToolServer.InvokeLabel is used only to marshal the call. On a worker thread, Invoke
            // blocks until the UI thread has run InitialProgressBar.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                InitialProgressBarDel method = new InitialProgressBarDel(InitialProgressBar);
                ToolServer.InvokeLabel.Invoke(method, new object[] { maxCount });
            }
            else
            {
                InitialProgressBar(maxCount);
            }
        }
        /// <summary>
        /// 为了显示进度用的线程安全方法
        /// </summary>
        private void SetUploadCurrentProssessSafe(MogujieProgressBarViewEntity viewEntity)
        {
            // Same marshalling as above. Because Invoke is synchronous, the worker waits while the
            // bar is updated.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SetUploadCurrentProssessDel method = new SetUploadCurrentProssessDel(SetUploadCurrentProssess);
                ToolServer.InvokeLabel.Invoke(method, new object[] { viewEntity });
            }
            else
            {
                SetUploadCurrentProssess(viewEntity);
            }
        }
        /// <summary>
        /// 为了显示进度用的线程安全方法
        /// </summary>
        private void EndUploadProgressSafe(MogujieProgressBarViewEntity viewEntity)
        {
            // Called from inside the lock in Upload, so the lock stays held until the UI thread
            // has shown the result view.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                EndUploadProgressDel method = new EndUploadProgressDel(EndUploadProgress);
                ToolServer.InvokeLabel.Invoke(method, new object[] { viewEntity });
            }
            else
            {
                EndUploadProgress(viewEntity);
            }
        }

        private IMogujieProgressBarPresenter MGJProgressBarPresenter
        {
            get
            {
                // Created through ObjectGetter on first use and reused after that. The
                // picture-move property below works the same way.
                if (_mogujieProgressBarPresenter == null)
                {
                    _mogujieProgressBarPresenter = ObjectGetter.GetPresenter<IMogujieProgressBarPresenter>();
                }

                return _mogujieProgressBarPresenter;
            }
        }

        private IMGJPicMovePresenter MGJPicMovePresenter
        {
            get
            {
                if (_mgjPicMovePresenter == null)
                {
                    _mgjPicMovePresenter = ObjectGetter.GetPresenter<IMGJPicMovePresenter>();
                }

                return _mgjPicMovePresenter;
            }
        }
        #endregion
        public MGJUploadResultPresenter(IMGJUploadResultService mgjUploadResultService, IMGJUploadResultView mgjUploadResultView,IOperateService operateService)
        {
            _mgjUploadResultService = mgjUploadResultService;
            _mgjUploadResultView = mgjUploadResultView;
            // Gives the view its back-reference to this presenter. The tool code is set on the
            // operate service before any step is read or written.
            _mgjUploadResultView.MGJUploadResultPresenter = this;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        public void Start()
        {
            // Picture-move records are fetched and handed over first. The upload list is loaded
            // after that, as a separate query.
            IList<UploadTaskDetail> uploadTaskDetailList = _mgjUploadResultService.GetMoveTaskDetailList();
            MGJProgressBarPresenter.ShowView();
            if (uploadTaskDetailList != null && uploadTaskDetailList.Count > 0)
                MGJPicMovePresenter.Start(uploadTaskDetailList);

            uploadTaskDetailList = _mgjUploadResultService.GetUploadTaskDetailList();
            //设置进度条
            _mogujieProgressBarViewEntity = new MogujieProgressBarViewEntity();
            _mogujieProgressBarViewEntity.MaxValue = uploadTaskDetailList.Count;
            _mogujieProgressBarViewEntity.CurValue = 0;
            _mogujieProgressBarViewEntity.TaskInfo = "正在上传商品";
            int count = 0;
            // Counts only records whose Uploadstate is not 1. For example, 8 records with 3
            // already successful give a maximum of 5.
            foreach (UploadTaskDetail item in uploadTaskDetailList)
            {
                if (item.Uploadstate != 1)
                {
                    count = count + 1;
                }
            }
            _mogujieProgressBarViewEntity.MaxValue = count;
            _maxValue = count;
            _minValue = 0;
            _currentValue = 0;
            _successCount = 0;
            _failCount = 0;
            // The bar is set up before the upload thread starts, so the workers' first progress
            // reports land on a bar that is already set up.
            InitialProgressBarSafe(_maxValue);//初始化进度条
        
            //开始上传
            Thread thread = new Thread(new ParameterizedThreadStart(StartUpload));
            // A background thread keeps the UI free and does not keep the process alive. Start
            // returns at once, without waiting for the uploads to finish.
            thread.IsBackground = true;
            thread.Start(uploadTaskDetailList);
        }

        /// <summary>
        /// 重新上传
        /// </summary>
        public void ReUpLoadStart()
        {
            // Unlike Start, this runs no picture-move step and uploads the records that already
            // exist.
            MGJProgressBarPresenter.ShowView();
            IList<UploadTaskDetail> uploadTaskDetailList = _mgjUploadResultService.GetUploadTaskDetailList();
            //设置进度条
            _mogujieProgressBarViewEntity = new MogujieProgressBarViewEntity();
            _mogujieProgressBarViewEntity.CurValue = 0;
            _mogujieProgressBarViewEntity.TaskInfo = "正在上传商品";
            int count = 0;
            foreach (UploadTaskDetail item in uploadTaskDetailList)
            {
                if (item.Uploadstate != 1)
                {
                    count = count + 1;
                }
            }
            _mogujieProgressBarViewEntity.MaxValue = count;
            _maxValue = count;
            _minValue = 0;
            _currentValue = 0;
            _successCount = 0;
            _failCount = 0;
            InitialProgressBarSafe(_maxValue);//初始化进度条

            //开始上传
            Thread thread = new Thread(new ParameterizedThreadStart(StartUpload));
            thread.IsBackground = true;
            thread.Start(uploadTaskDetailList);
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        public void NewStart(List<int> itemIdList,bool isCloseFlag)
        {
            // Only starts the picture move for the given items, passing isCloseFlag through. No
            // upload thread or progress reset happens here.
            IList<UploadTaskDetail> uploadTaskDetailList = _mgjUploadResultService.GetMoveTaskDetailList(itemIdList);
            if (uploadTaskDetailList != null && uploadTaskDetailList.Count > 0)
                MGJPicMovePresenter.Start(uploadTaskDetailList, isCloseFlag);
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        public void Start(List<int> itemIdList)
        {

            // Same flow as Start, limited to the given item ids for both the picture-move and the
            // upload queries.
            IList<UploadTaskDetail> uploadTaskDetailList = _mgjUploadResultService.GetMoveTaskDetailList(itemIdList);
            MGJProgressBarPresenter.ShowView();
            if (uploadTaskDetailList != null && uploadTaskDetailList.Count > 0)
                MGJPicMovePresenter.Start(uploadTaskDetailList);

            // Like the other start methods, the maximum counts only items not yet successful,
            // since Upload skips successful ones.
            uploadTaskDetailList = _mgjUploadResultService.GetUploadTaskDetailList(itemIdList);
            int count = 0;
            foreach (UploadTaskDetail item in uploadTaskDetailList)
            {
                if (item.Uploadstate != 1)
                {
                    count = count + 1;
                }
            }
            //设置进度条
            _mogujieProgressBarViewEntity = new MogujieProgressBarViewEntity();
            _mogujieProgressBarViewEntity.MaxValue = count;
            _mogujieProgressBarViewEntity.CurValue = 0;
            _mogujieProgressBarViewEntity.TaskInfo = "正在上传商品";
            _maxValue = count;
            _minValue = 0;
            _currentValue = 0;
            _successCount = 0;
            _failCount = 0;
            InitialProgressBarSafe(_maxValue);//初始化进度条

            //开始上传
            Thread thread = new Thread(new ParameterizedThreadStart(StartUpload));
            thread.IsBackground = true;
            thread.Start(uploadTaskDetailList);
        }
        
        /// <summary>
        /// 开始上传。
        /// </summary>
        private void StartUpload(object obj)
        {
            // An empty or null list returns here, so no worker runs and this path makes no
            // end-of-upload call.
            IList<UploadTaskDetail> uploadTaskDetailList = obj as IList<UploadTaskDetail>;
            if (uploadTaskDetailList == null || uploadTaskDetailList.Count <= 0)
                return;

            IList<UploadTaskDetail> threadList1 = new List<UploadTaskDetail>();
            IList<UploadTaskDetail> threadList2 = new List<UploadTaskDetail>();
            IList<UploadTaskDetail> threadList3 = new List<UploadTaskDetail>();
            IList<UploadTaskDetail> threadList4 = new List<UploadTaskDetail>();
            IList<UploadTaskDetail> threadList5 = new List<UploadTaskDetail>();
            // Deals records out by index modulo 5. For example, 7 records put indices 0 and 5 in
            // the first list, 1 and 6 in the second, and 2, 3 and 4 in one list each.
            for(int i=0;i<uploadTaskDetailList.Count;i++)
            {
                if(i%5==0)
                    threadList1.Add(uploadTaskDetailList[i]);
                else if(i%5==1)
                    threadList2.Add(uploadTaskDetailList[i]);
                else if(i%5==2)
                    threadList3.Add(uploadTaskDetailList[i]);
                else if(i%5==3)
                    threadList4.Add(uploadTaskDetailList[i]);
                else 
                    threadList5.Add(uploadTaskDetailList[i]);
            }

            // Only non-empty lists get a thread, so fewer than five records start fewer than five
            // workers. None of the threads is joined.
            if(threadList1!=null&&threadList1.Count>0)
            {
                Thread thread1 = new Thread(new ParameterizedThreadStart(UploadThreadStart));
                thread1.IsBackground = true;
                thread1.Start(threadList1);
            }
            if(threadList2!=null&&threadList2.Count>0)
            {
                Thread thread2 = new Thread(new ParameterizedThreadStart(UploadThreadStart));
                thread2.IsBackground = true;
                thread2.Start(threadList2);
            }
            if (threadList3 != null && threadList3.Count > 0)
            {
                Thread thread3 = new Thread(new ParameterizedThreadStart(UploadThreadStart));
                thread3.IsBackground = true;
                thread3.Start(threadList3);
            }
            if (threadList4 != null && threadList4.Count > 0)
            {
                Thread thread4 = new Thread(new ParameterizedThreadStart(UploadThreadStart));
                thread4.IsBackground = true;
                thread4.Start(threadList4);
            }
            if (threadList5 != null && threadList5.Count > 0)
            {
                Thread thread5 = new Thread(new ParameterizedThreadStart(UploadThreadStart));
                thread5.IsBackground = true;
                thread5.Start(threadList5);
            }    
        }

        /// <summary>
        /// 线程开始
        /// </summary>
        /// <param name="obj"></param>
        private void UploadThreadStart(object obj)
        {
            // Each worker handles its records one after another. Parallelism comes only from the
            // separate lists.
            IList<UploadTaskDetail> uploadTaskDetailList = obj as IList<UploadTaskDetail>;
            if (uploadTaskDetailList != null && uploadTaskDetailList.Count > 0)
            {
                foreach (UploadTaskDetail item in uploadTaskDetailList)
                {
                    Upload(item);
                }
            }
        }
        /// <summary>
        /// 上传商品
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        private void Upload(UploadTaskDetail uploadTaskDetail)
        {
            // These locals start as empty or zero, so the finally block can tell what happened.
            // successCount and failCount become 1 for success or failure and stay 0 for a skipped
            // record.
            string failMsg = string.Empty;
            string taobaoItemIdStr = string.Empty;
            bool isPcItem = false;
            int successCount = 0;
            int failCount = 0;
            try
            {
                //如果成功了就跳到下一步
                if (uploadTaskDetail.Uploadstate == 1)
                {
                    // The return still runs the finally block. The record is saved again with an
                    // empty fail message and adds 0 to both counts.
                    return;
                }
                //添加或更新到openapi
                bool bResult = false;
                int itemId = uploadTaskDetail.Uploadentityid;
                //商品表
                Sp_item spItem = _mgjUploadResultService.GetSpItemById(itemId);
                //平台分类表
                Sp_sysSort spSysSort = _mgjUploadResultService.GetSpSysSortById(itemId);
                //属性表
                IList<Sp_property> spPropertyList = _mgjUploadResultService.GetSpPropertyLstById(itemId);
                //图片表
                IList<Sp_pictures> spPictruesList = _mgjUploadResultService.GetSpPictruesList(itemId);
                //销售属性表
                IList<Sp_sellProperty> spSellProList =_mgjUploadResultService.GetSpSellProList(itemId);

                UploadDetaiInfo uploadInfo = new UploadDetaiInfo();
                // Each part is attached only when the service returned a usable value. A missing
                // part stays unset on uploadInfo for the service to deal with.
                if (spItem != null && spItem.Id > 0)
                {
                    uploadInfo.SpItem = spItem;
                }
                if (spSysSort != null && spSysSort.Id > 0)
                {
                    uploadInfo.spSysSort = spSysSort;
                }
                if (spPropertyList != null && spPropertyList.Count > 0)
                {
                    uploadInfo.SpPropertyList = spPropertyList;
                }
                if (spPictruesList != null && spPictruesList.Count > 0)
                {
                    uploadInfo.SpPicturesList = spPictruesList;
                }
                if (spSellProList != null && spSellProList.Count > 0)
                {
                    uploadInfo.SpSellProList = spSellProList;
                }

                // A Remark containing "新增上传" puts "副本" in front of the item name. Such a record
                // still goes through AddItem below, because only "覆盖上传" selects UpdateItem.
                if (uploadTaskDetail.Remark.Contains("新增上传"))
                {
                    uploadInfo.SpItem.Name ="副本"+ uploadInfo.SpItem.Name ;
                }

                if (uploadTaskDetail.Remark.Contains("覆盖上传"))
                {
                    // The update path passes the Remark to the service and never sets isPcItem, so
                    // Uploadtype stays as loaded.
                    bResult = _mgjUploadResultService.UpdateItem(uploadInfo, out failMsg, out taobaoItemIdStr, uploadTaskDetail.Remark);
                }
                else
                {
                    bResult = _mgjUploadResultService.AddItem(uploadInfo, out failMsg, out taobaoItemIdStr, out isPcItem);
                }
                if (bResult)
                {
                    uploadTaskDetail.Uploadstate = 1;
                    successCount = 1;
                }
                else
                {
                    // State 2 marks failure. Clearing the returned id string keeps the finally
                    // block from overwriting Uploadentityid and Remark.
                    uploadTaskDetail.Uploadstate = 2;//2是失败
                    taobaoItemIdStr = string.Empty;
                    failCount = 1;
                }
            }
            catch (Exception ex)
            {
                // An exception also counts as a failure, and the exception is logged. failMsg
                // keeps whatever value it had when the exception was thrown.
                uploadTaskDetail.Uploadstate = 2;//2是失败
                failCount = 1;
                Log.WriteLog(ex);
            }
            finally
            {
                // Fail messages are cut to their first 4000 characters before they are stored.
                if (!string.IsNullOrEmpty(failMsg) && failMsg.Length > 4000)
                {
                    failMsg = failMsg.Substring(0, 4000);
                }
                uploadTaskDetail.Uploadfailmsg = failMsg;
                if (!string.IsNullOrEmpty(taobaoItemIdStr))
                {
                    // After a success with a returned id, Uploadentityid changes from the local
                    // item id to the platform's id, and Remark takes the same id string in place
                    // of its earlier text.
                    uploadTaskDetail.Uploadentityid = DataConvert.ToInt(taobaoItemIdStr);
                    uploadTaskDetail.Remark = taobaoItemIdStr;
                }
                if (isPcItem)
                {
                    // Only a true isPcItem writes Uploadtype, as DataConvert.ToInt of true.
                    uploadTaskDetail.Uploadtype = DataConvert.ToInt(isPcItem);//用来判断是否是PC上架
                }
                //除失败了，成功了都要更新上传记录
                _mgjUploadResultService.UpdateUploadTaskDetail(uploadTaskDetail);
                // Progress is the sum of successes and failures. Each of up to five worker threads
                // adds its result only after its record is saved, so when this sum reaches
                // _maxValue every record is saved, and the end is detected once.
                Interlocked.Add(ref _successCount, successCount);
                Interlocked.Add(ref _failCount, failCount);
                // Recomputing the total and updating the view inside one lock lets exactly one
                // pass see the total move from below _maxValue to _maxValue or above.
                lock (_objecLock)
                {
                    int lastValue = _currentValue;
                    // For example, a maximum of 10 with 6 successes and 1 failure gives 7 and the
                    // text "共10条商品，已上传7，失败1条".
                    _currentValue = _successCount + _failCount;

                    _mogujieProgressBarViewEntity.CurValue = _currentValue;
                    _mogujieProgressBarViewEntity.ProgressInfo = "共" + _maxValue + "条商品，已上传" + _currentValue + "，失败" + _failCount + "条";

                    //显示当前进度
                    if (_currentValue >= _maxValue)
                    {
                        // When _maxValue is 0 (every record already succeeded), lastValue can
                        // never be below it. The second test lets a skipped record's pass reach
                        // the end instead.
                        if (lastValue < _maxValue || _maxValue == 0)
                        {
                            EndUploadProgressSafe(_mogujieProgressBarViewEntity);
                        }
                    }
                    else
                    {
                        SetUploadCurrentProssessSafe(_mogujieProgressBarViewEntity);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化上传任务详细信息
        /// </summary>
        public void InsertUploadTaskDetail()
        {
            //uploadTaskDetail.Uploadtype 判断是否是PC上架1成功了，其他情况都是0
            //uploadTaskDetail.Uploadstate 1成功2失败；其它情况都是0未做
            IList<Sp_item> spItemList = _mgjUploadResultService.GetSpItemList();
            // Each record starts at Uploadstate 0 and MoveState 0, with Uploadentityid set to the
            // local item id and the time set to now.
            IList<UploadTaskDetail> uploadTaskDetailList = null;
            if (spItemList != null && spItemList.Count > 0)
            {
                uploadTaskDetailList = new List<UploadTaskDetail>();
                UploadTaskDetail uploadTaskDetail = null;


                foreach (Sp_item spItem in spItemList)
                {
                    uploadTaskDetail = new UploadTaskDetail();

                    uploadTaskDetail.Createtime = DateTime.Now;
                    uploadTaskDetail.Sszgusername = spItem.Sszgusername;
                    uploadTaskDetail.Sysid = spItem.Sysid;
                    uploadTaskDetail.Uploadstate = 0;
                    uploadTaskDetail.MoveState = 0;
                    uploadTaskDetail.Uploadentityid = spItem.Id;
                    uploadTaskDetail.Uploadentityname = spItem.Name;

                    uploadTaskDetail.Shopid = spItem.Shopid;
                    uploadTaskDetailList.Add(uploadTaskDetail);
                }
                // Called only when the service returned at least one item. For an empty or null
                // item list, nothing is inserted.
                _mgjUploadResultService.InsertUploadTaskDetail(uploadTaskDetailList);
            }
        }
        /// <summary>
        /// 初始化上传任务详细信息
        /// </summary>
        public void InsertUploadTaskDetail(Dictionary<int, Dictionary<int, string>> chkItemResultList)
        {
            //uploadTaskDetail.Uploadtype 判断是否是PC上架1成功了，其他情况都是0
            //uploadTaskDetail.Uploadstate 1成功2失败；其它情况都是0未做
            IList<Sp_item> spItemList = _mgjUploadResultService.GetSpItemList();
            IList<UploadTaskDetail> uploadTaskDetailList = null;
            if (spItemList != null && spItemList.Count > 0)
            {
                uploadTaskDetailList = new List<UploadTaskDetail>();
                UploadTaskDetail uploadTaskDetail = null;


                foreach (Sp_item spItem in spItemList)
                {
                    uploadTaskDetail = new UploadTaskDetail();

                    //获取对应的Remark
                    if (chkItemResultList != null && chkItemResultList.Count > 0 && chkItemResultList.ContainsKey(spItem.Id))
                    {
                        Dictionary<int, string> tempDic = chkItemResultList[spItem.Id];
                        if (tempDic != null && tempDic.Count > 0)
                        {
                            // When an item maps to several pairs, the last one wins. The Remark is
                            // "key;value"; for example, key 3 with "覆盖上传" gives "3;覆盖上传". Upload
                            // later reads that text to choose update or add.
                            foreach (var item in tempDic)
                            {
                                uploadTaskDetail.Remark = item.Key.ToString()+";"+item.Value;
                            }
                        }
                    }

                    // Items whose Remark contains "放弃上传" get no record, so they are never
                    // uploaded.
                    if (!uploadTaskDetail.Remark.Contains("放弃上传"))
                    {
                        uploadTaskDetail.Createtime = DateTime.Now;
                        uploadTaskDetail.Sszgusername = spItem.Sszgusername;
                        uploadTaskDetail.Sysid = spItem.Sysid;
                        uploadTaskDetail.Uploadstate = 0;
                        uploadTaskDetail.MoveState = 0;
                        uploadTaskDetail.Uploadentityid = spItem.Id;
                        uploadTaskDetail.Uploadentityname = spItem.Name;

                        uploadTaskDetail.Shopid = spItem.Shopid;
                        uploadTaskDetailList.Add(uploadTaskDetail);
                    }
                }

                // Runs even when every item was skipped, in which case the service gets an empty
                // list.
                _mgjUploadResultService.InsertUploadTaskDetail(uploadTaskDetailList);
            }
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        public void ShowMsg(int successCount, int failCount)
        {
            _mgjUploadResultView.ShowMsg(successCount, failCount);
        }

        /// <summary>
        /// 上传记录-方法
        /// </summary>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName,int state)
        {
            return _mgjUploadResultService.GetAllUploadTaskDetailList(serchName, state);
        }

        /// <summary>
        /// 上传记录-方法
        /// </summary>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList()
        {
            return _mgjUploadResultService.GetAllUploadTaskDetailList();
        }

        /// <summary>
        /// 重启
        /// </summary>
        public void OnRestart()
        {
            // Restarts the tool only when an operate entry is registered for this tool code.
            // Otherwise nothing happens.
            ToolOperate toolOpr = ToolInfo.GetToolOperate(CommonData.ToolCode);
            if(toolOpr!=null)//看看是否好注册路由进去
            {
                toolOpr.ReStart();
            }
        }

        /// <summary>
        /// 修改上传任务详细
        /// </summary>
        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            _mgjUploadResultService.UpdateUploadTaskDetail(uploadTaskDetail);
        }

        /// <summary>
        /// 获取上传任务详细列表
        /// </summary>
        public IList<UploadTaskDetail> GetUploadTaskDetailList()
        {
            return _mgjUploadResultService.GetUploadTaskDetailList();
        }

        /// <summary>
        /// 根据uploadTaskDetailList获取spPicList
        /// </summary>
        public IList<Sp_pictures> GetSpPicListByItemId(IList<int> itemIdList)
        {
            // An empty id list returns a new empty list without calling the picture-move
            // presenter.
            if (itemIdList.Count <= 0)
            {
                return new List<Sp_pictures>();
            }
            return MGJPicMovePresenter.GetSpPictruesListByItemIds(itemIdList);
        }

        /// <summary>
        /// 上传完毕后，跳结果页
        /// </summary>
        public void ResultStart()
        {
            #region 记录上传淘宝-结果记录
            //用来记录当前步骤是那个窗体的-结果记录
            OperationData step = _operateService.GetLastStep();
            // Writes the same result step as EndUploadProgress, so the result page can be opened
            // here without running an upload.
            if (step != null)
            {
                step.Option = (int)StepEnum.UploadResultStart;//上传淘宝-结果记录
                _operateService.AddStep(step);
            }
            #endregion

            _mgjUploadResultView.ShowView();
        }
    }
}
