/*
 * Runs the stored upload tasks and reports how they end. StartUpload reads the details, sets the
 * run counters, raises MovePhotoBeforeUpload for items whose upload service asks for it, then
 * deals the waiting details round-robin to up to three background threads. Each thread uploads its
 * details through a cached service per upload type, saves each new state through the DAO, rolls
 * back some failed types, and raises progress through a shared UI control. All threads share the
 * counters and the _inExc flag. Stop clears the flag, and the end event fires once successes plus
 * failures reach the run total.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class UploadService : CommonBaseService, IUploadService
    {
        /// <summary>
        /// The counters are shared by all upload threads and updated with Interlocked.Increment,
        /// so concurrent increments from different threads are not lost.
        /// </summary>
        private int _successCount = 0;
        private int _failCount = 0;
        /// <summary>
        /// Run total for the progress text. The parameterless StartUpload sets it to stored
        /// successes plus failures plus waiting; the typed overload sets it to the waiting details
        /// of one type. Example: 5 succeeded, 2 failed and 3 waiting give 10, so after one more
        /// success the text reads 6 succeeded, 2 failed, 2 remaining.
        /// </summary>
        private int _uploadCount = 0;
        private IUploadDao _uploadDao;
        /// <summary>
        /// Run flag. Each upload thread sets it when it starts, and Stop, the end-of-run check or
        /// an empty StartUpload clears it. Threads test it only before each detail, so a detail
        /// already being uploaded still finishes and is saved.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// Cache of upload services keyed by service name. The first request for a name creates the
        /// service and gives it ToolCode, and later requests for that name return the same instance
        /// to every thread.
        /// </summary>
        private Dictionary<string, IUploadBaseService> _dicUploadBaseService = new Dictionary<string, IUploadBaseService>();

        public UploadService(IUploadDao uploadDao)
        {
            _uploadDao = uploadDao;

            // Registers the same DAO with the base class, so base-class members can use the DAO
            // this service queries.
            base.RegisterDao(_uploadDao);
        }

        #region IUploadService 成员

        public event UploadProgressChanged ProgressChanged;
        public event UploadEnded UploadEnded;

        /// <summary>
        /// Raised with a map from shop id to the item ids whose photos must be moved before upload.
        /// </summary>
        public event MovePhotoBeforeUploadHandler MovePhotoBeforeUpload;

        /// <summary>
        /// Only clears the flag. It neither waits for the threads nor raises UploadEnded, and
        /// because success plus fail then stays below the total, the threads' end check does not
        /// raise it either.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        public bool InExc
        {
            get { return _inExc; }
        }

        /// <summary>
        /// 获取上传前需要进行移图动作的项目Id列表
        /// </summary>
        /// <param name="detailList"></param>
        /// <returns></returns>
        private Dictionary<int, IList<int>> GetItemIdListWhichNeedMovePhoto(IList<Sp_uploadTaskDetail> detailList)
        {
            Dictionary<int, IList<int>> itemIdListWhichNeedMovePhoto = new Dictionary<int, IList<int>>();
            if (detailList != null && detailList.Count > 0)
            {
                int shopId = 0;
                IUploadBaseService uploadService = null;
                IList<int> itemIdList = null;

                foreach (Sp_uploadTaskDetail detail in detailList)
                {
                    shopId = detail.Shopid;
                    //判断按商品数据是否需要经行移图操作
                    uploadService = GetUploadService(detail.Uploadtype);
                    if (uploadService != null && uploadService.IfNeedAlertMovePhoto())
                    {
                        if (itemIdListWhichNeedMovePhoto.ContainsKey(shopId))
                        {
                            itemIdList = itemIdListWhichNeedMovePhoto[shopId];
                            // List.Contains is a linear scan, so removing duplicates costs more as
                            // a shop gathers more items.
                            if (!itemIdList.Contains(detail.Uploadentityid))
                            {
                                itemIdList.Add(detail.Uploadentityid);
                            }
                        }
                        else
                        {
                            itemIdList = new List<int>();
                            itemIdList.Add(detail.Uploadentityid);

                            itemIdListWhichNeedMovePhoto[shopId] = itemIdList;
                        }
                    }
                }
            }

            return itemIdListWhichNeedMovePhoto;
        }

        /// <summary>
        /// 在上架/编辑前完成移图的操作
        /// </summary>
        /// <param name="detailList"></param>
        private void OperateMovePhotoBeforeUpload(IList<Sp_uploadTaskDetail> detailList)
        {
            Dictionary<int, IList<int>> dicPhotoNeedMove = GetItemIdListWhichNeedMovePhoto(detailList);

            if (dicPhotoNeedMove != null && dicPhotoNeedMove.Count > 0)
            {
                int itemCount = 0;
                foreach (KeyValuePair<int, IList<int>> kv in dicPhotoNeedMove)
                {
                    itemCount = itemCount + kv.Value.Count;
                }
                if (itemCount > 0)
                {
                    if (this.MovePhotoBeforeUpload != null)
                    {
                        // Invoked directly on the calling thread, without going through
                        // InvokeLabel. The handlers therefore finish before UploadMultiThread
                        // starts any thread.
                        this.MovePhotoBeforeUpload(dicPhotoNeedMove);
                    }
                }
            }
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        public void StartUpload()
        {
            // Stays true when nothing is waiting or when an exception is thrown before the threads
            // start. In those cases the end event is raised at the bottom of this method;
            // otherwise an upload thread raises it.
            bool bEnd = true;

            try
            {
                _successCount = 0;
                _failCount = 0;
                // Reset first so that an exception in the reads below leaves zeros for the end
                // event, not the previous run's counts.
                _uploadCount = 0;

                //取得失败的
                IList<Sp_uploadTaskDetail> failedDetail = _uploadDao.GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.Fail, string.Empty);
                if (failedDetail == null)
                {
                    failedDetail = new List<Sp_uploadTaskDetail>();
                }

                //取得成功的
                IList<Sp_uploadTaskDetail> successDetail = _uploadDao.GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.Success, string.Empty);
                if (successDetail == null)
                {
                    successDetail = new List<Sp_uploadTaskDetail>();
                }

                //取得等待上传的
                IList<Sp_uploadTaskDetail> waitDetail = _uploadDao.GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.Wait, string.Empty);
                if (waitDetail == null)
                {
                    waitDetail = new List<Sp_uploadTaskDetail>();
                }

                // Counts already stored as succeeded or failed are carried into this run, so
                // progress starts from them rather than from zero.
                _successCount = successDetail.Count;
                _failCount = failedDetail.Count;
                _uploadCount = _successCount + _failCount + waitDetail.Count;

                if (waitDetail.Count > 0)
                {
                    bEnd = false;
                    ////新增、编辑前的移图操作
                    OperateMovePhotoBeforeUpload(waitDetail);

                    //进行多线程上传
                    this.UploadMultiThread(waitDetail);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog("启动上传时出现异常", ex);
                }
                catch { }
            }

            if (bEnd)
            {
                // With nothing waiting, the event reports the stored counts at once. For example,
                // 3 succeeded and 1 failed give UploadEnded(3, 1).
                this.FireUploadEndedThreadSafe(_successCount, _failCount);
                _inExc = false;
            }
        }

        /// <summary>
        /// Splits the details by index modulo 3 and starts one background thread per non-empty
        /// part. It returns at once without waiting for the threads. Example: 7 details go as
        /// indexes 0, 3, 6 / 1, 4 / 2, 5. Background threads do not keep the process alive.
        /// </summary>
        private void UploadMultiThread(IList<Sp_uploadTaskDetail> detailList)
        {
            if (detailList == null || detailList.Count <= 0)
            {
                return;
            }

            IList<Sp_uploadTaskDetail> detailList1 = new List<Sp_uploadTaskDetail>();
            IList<Sp_uploadTaskDetail> detailList2 = new List<Sp_uploadTaskDetail>();
            IList<Sp_uploadTaskDetail> detailList3 = new List<Sp_uploadTaskDetail>();
            for(int i=0;i<detailList.Count;i++)
            {
                if(i%3==0)
                {
                    detailList1.Add(detailList[i]);
                }
                else if(i%3==1)
                {
                    detailList2.Add(detailList[i]);
                }
                else
                {
                    detailList3.Add(detailList[i]);
                }
            }

            if (detailList1.Count > 0)
            {
                Thread t1 = new Thread(new ParameterizedThreadStart(this.Upload));
                t1.IsBackground = true;
                t1.Start(detailList1);
            }

            if (detailList2.Count > 0)
            {
                Thread t2 = new Thread(new ParameterizedThreadStart(this.Upload));
                t2.IsBackground = true;
                t2.Start(detailList2);
            }

            if (detailList3.Count > 0)
            {
                Thread t3 = new Thread(new ParameterizedThreadStart(this.Upload));
                t3.IsBackground = true;
                t3.Start(detailList3);
            }
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="uploadType">任务类型</param>
        public void StartUpload(int uploadType)
        {
            IList<Sp_uploadTaskDetail> detailList = new List<Sp_uploadTaskDetail>();
            // The counters are reset and the total is the waiting details of this type; unlike the
            // parameterless overload, it does not fire the end event when the list is empty.
            detailList = _uploadDao.GetUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.Wait, uploadType, string.Empty);
            _successCount = 0;
            _failCount = 0;
            _uploadCount = detailList == null ? 0 : detailList.Count;
            ////上架/编辑前的移图操作
            OperateMovePhotoBeforeUpload(detailList);

            this.UploadMultiThread(detailList);
        }

        /// <summary>
        /// An empty name returns null. A name already cached returns the cached instance, and any
        /// other name is created by ObjectGetter from the name.
        /// </summary>
        private IUploadBaseService GetUploadService(string serviceName)
        {
            if (string.IsNullOrEmpty(serviceName))
            {
                return null;
            }
            if (_dicUploadBaseService.ContainsKey(serviceName))
            {
                return _dicUploadBaseService[serviceName];
            }

            IUploadBaseService new_uploadService = ObjectGetter.GetServiceByName<IUploadBaseService>(serviceName);

            //设置工具编码
            new_uploadService.ToolCode = this.ToolCode;

            _dicUploadBaseService[serviceName] = new_uploadService;

            return new_uploadService;
        }

        /// <summary>
        /// 修改任务的提示信息
        /// </summary>
        /// <param name="uploadTaskId"></param>
        /// <param name="uploadMsg"></param>
        public void UpdateUploadMsg(int uploadTaskId, string uploadMsg)
        {
            _uploadDao.UpdateUploadTaskMsg(uploadTaskId, uploadMsg);
        }

        /// <summary>
        /// 获取上传任务对应的服务
        /// </summary>
        /// <param name="uplaodType"></param>
        /// <returns></returns>
        private IUploadBaseService GetUploadService(int uplaodType)
        {
            UploadTypeInfo uploadTypeInfo = new UploadTypeInfo();
            string serviceName = uploadTypeInfo.GetUploadTypeEnumByType(uplaodType).ToString();
            return GetUploadService(serviceName);
        }

        /// <summary>
        /// 获取上传任务对应的服务
        /// </summary>
        /// <param name="executeServiceType"></param>
        /// <returns></returns>
        private IUploadBaseService GetUploadService(UploadTypeEnum executeServiceType)
        {
            string serviceName = executeServiceType.ToString();
            return GetUploadService(serviceName);
        }

        /// <summary>
        /// Thread body for one part of the details. A list argument is used as given, and any other
        /// argument falls back to every waiting detail read from the DAO. The loop itself runs only
        /// when the argument is not null.
        /// </summary>
        private void Upload(object taskList)
        {
            IList<Sp_uploadTaskDetail> detailList = null;
            if (taskList is IList<Sp_uploadTaskDetail>)
            {
                detailList = taskList as IList<Sp_uploadTaskDetail>;
            }
            else
            {
                detailList = _uploadDao.GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum.Wait, string.Empty);
            }

            try
            {
                Sp_uploadTaskDetail detail = null;
                IUploadBaseService _upLoadService = null;
                UploadMessage uploadResult = null;
                if (taskList != null)
                {
                    // Each thread sets the flag as it starts, so a Stop called before a thread
                    // reaches this line does not stop that thread.
                    _inExc = true;

                    for (int i = 0; i < detailList.Count; i++)
                    {
                        if (!_inExc)
                        {
                            break;
                        }
                        try
                        {
                            detail = detailList[i];

                            //统一改成如下方式获取服务,
                            _upLoadService = GetUploadService(detail.Uploadtype);
                            uploadResult = _upLoadService.Upload(detail);
                            // The key returned by the service is kept on the detail, so the saved
                            // row and the rollback check below can see it.
                            detail.OnlineKey = uploadResult.OnlineKey;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("上传数据" + detail.Id + "出现异常", ex);
                            // The exception becomes a result through the inherited
                            // GetUploadMessage, so the detail is still counted and saved by the
                            // next block.
                            uploadResult = GetUploadMessage(ex);
                        }

                        // Kept apart from the upload try, so a failure while saving one detail is
                        // logged and the loop goes on with the next detail.
                        try
                        {
                            if (uploadResult != null && uploadResult.IsOk)
                            {
                                //成功
                                Interlocked.Increment(ref _successCount);
                                detail.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.Success;
                                detail.Uploadfailmsg = uploadResult.ErrorMessage;
                            }
                            else
                            {
                                //失败
                                Interlocked.Increment(ref _failCount);
                                detail.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.Fail;
                                detail.Uploadfailmsg = uploadResult.ErrorMessage;

                                //回滚 
                                if (!string.IsNullOrEmpty(detail.OnlineKey))
                                {
                                    if (detail.Uploadtype == (int)UploadTypeEnum.AddItem)
                                    {
                                        this.DeletedItemForRollBack(detail);
                                    }
                                    else if (detail.Uploadtype == (int)UploadTypeEnum.Delist)
                                    {
                                        this.DelistingItemForRollBack(detail);
                                    }
                                }
                            }
                            // Saves the new state and message for both outcomes. If a rollback
                            // call throws, control jumps to the catch below and this save is
                            // skipped.
                            _uploadDao.UpdateUploadTaskDetail(detail);

                            /*为解决触发上传进度条刷新显示问题*/
                            this.FireUploadProgressChangedThreadSafe(_successCount + _failCount,
                                                                    "共" + _uploadCount + "条商品，已上传成功" + _successCount + "条，失败" + _failCount + "条，剩余" + (_uploadCount - _successCount - _failCount) + "条");
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("保存数据" + detail.Id + "的上传结果出现异常", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("上传数据时出现异常，", ex);
            }
            finally
            {
                try
                {
                    // Every thread runs this check in its finally block. Only once the combined
                    // counts reach the run total does the check pass, and it then raises
                    // UploadEnded and clears the run flag.
                    if (_successCount + _failCount >= _uploadCount)
                    {
                        this.FireUploadEndedThreadSafe(_successCount, _failCount);
                        _inExc = false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("触发上传完成时间时出现，", ex);
                }
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }
        /// <summary>
        /// 上传错误后重新进行删除回滚
        /// </summary>
        /// <param name="taskDetail"></param>
        private void DeletedItemForRollBack(Sp_uploadTaskDetail taskDetail)
        {
            int uploadType = (int)UploadTypeEnum.DeletedItem;

            IUploadBaseService uploadService = GetUploadService(uploadType);
            uploadService.Upload(taskDetail);
        }

        /// <summary>
        /// 上传错误后重新进行下架操作
        /// </summary>
        /// <param name="taskDetail"></param>
        private void DelistingItemForRollBack(Sp_uploadTaskDetail taskDetail)
        {
            int uploadType = (int)UploadTypeEnum.DelistSelf;

            IUploadBaseService uploadService = GetUploadService(uploadType);
            uploadService.Upload(taskDetail);
        }

        /// <summary>
        /// 结束
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        private void FireUploadEnded(int successCount, int failCount)
        {
            if (UploadEnded != null)
            {
                UploadEnded(successCount, failCount);
            }
        }

        /// <summary>
        /// Called from upload threads. When InvokeLabel reports that Invoke is required, the event
        /// is raised on that control's thread through Control.Invoke, which blocks until the
        /// handlers return.
        /// </summary>
        private void FireUploadEndedThreadSafe(int successCount, int failCount)
        {
            if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUploadEndedDelegate d = new FireUploadEndedDelegate(FireUploadEnded);
                ToolBox.Tool.ToolServer.InvokeLabel.Invoke(d, new object[] { successCount, failCount });
            }
            else
            {
                FireUploadEnded(successCount, failCount);
            }
        }

        private delegate void FireUploadEndedDelegate(int successCount, int failCount);

        private void FireProgressChanged(int uploadedCount, string uploadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(uploadedCount, uploadProgressInfo);
            }
        }

        /// <summary>
        /// Raises progress on InvokeLabel's thread in the same way as the end event, so UI handlers
        /// can update controls directly.
        /// </summary>
        private void FireUploadProgressChangedThreadSafe(int uploadedCount, string uploadProgressInfo)
        {
            if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressDelegate d = new FireProgressDelegate(FireProgressChanged);
                ToolBox.Tool.ToolServer.InvokeLabel.Invoke(d, new object[] { uploadedCount, uploadProgressInfo });
            }
            else
            {
                FireProgressChanged(uploadedCount, uploadProgressInfo);
            }
        }

        /// <summary>
        /// 进度
        /// </summary>
        /// <param name="uploadedCount"></param>
        /// <param name="uploadProgressInfo"></param>
        private delegate void FireProgressDelegate(int uploadedCount, string uploadProgressInfo);

        /// <summary>
        /// 取得上传列表
        /// </summary>
        /// <param name="uploadState"></param>
        /// <returns></returns>
        public int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState)
        {
            return _uploadDao.GetUploadTaskDeailsCount(uploadState);
        }

        public IList<Bean> GetShops()
        {
            return GetShops(null);
        }

        /// <summary>
        /// Puts an "all shops" entry with value "0" first, then one entry per shop, using the shop
        /// id as text and the shop name. A null or empty sysList reads every shop; otherwise shops
        /// are filtered by those systems. Example: two shops give three entries.
        /// </summary>
        public IList<Bean> GetShops(List<int> sysList)
        {
            IList<Bean> list = new List<Bean>();
            IList<ToolBox.DbEntity.Sys_shop> list1 = null;

            if (sysList == null || sysList.Count <= 0)
            {
                list1 = ToolBox.Tool.ToolServer.ShopData.GetShops();
            }
            else
            {
                list1 = ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(sysList.ToArray());
            }

            Bean all_bean = new Bean();
            all_bean.Value = "0";
            all_bean.Name = "全部网店";
            list.Add(all_bean);
            for (int i = 0; i < list1.Count; i++)
            {
                Bean bean = new Bean();
                bean.Value = list1[i].Id.ToString();
                bean.Name = list1[i].Name;
                list.Add(bean);
            }

            return list;
        }

        /// <summary>
        /// Builds one entry per UploadStateEnum member, with the numeric value as text. Values 0 to
        /// 3 get a display name; any other value keeps a null name.
        /// </summary>
        public IList<Bean> GetUploadStates()
        {
            IList<Bean> list = new List<Bean>();
            Array allStates = Enum.GetValues(typeof(Sp_uploadTaskDetail.UploadStateEnum));
            Bean state = null;
            foreach (Sp_uploadTaskDetail.UploadStateEnum sState in allStates)
            {
                state = new Bean();
                state.Value = ((int)sState).ToString();
                switch (state.Value)
                {
                    case "0":
                        state.Name = "等待上传";
                        break;

                    case "1":
                        state.Name = "上传成功";
                        break;

                    case "2":
                        state.Name = "上传失败";
                        break;

                    case "3":
                        state.Name = "全部状态";
                        break;

                    default:
                        break;
                }

                list.Add(state);
            }
            return list;
        }

        /// <summary>
        /// 取得最终上传结果
        /// </summary>
        /// <param name="searchName"></param>
        /// <param name="uploadState"></param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName)
        {
            IList<Sp_uploadTaskDetail> list = _uploadDao.GetUploadTaskDetails(shopId, uploadState, searchName);
            if (list == null)
            {
                list = new List<Sp_uploadTaskDetail>();
            }

            return list;
        }

        /// <summary>
        /// 重新上传
        /// </summary>
        public void Reupload()
        {
            _uploadDao.RestartTask();
        }

        public Sp_item GetItem(int id)
        {
            return _uploadDao.GetItem(id);
        }

        /// <summary>
        /// A null or empty id string returns null without a query. Only the name and code columns
        /// are requested. Any DAO exception is logged and also returns null.
        /// </summary>
        public IList<Sp_item> GetSpItemListByIdList(string itemIds)
        {
            if (string.IsNullOrEmpty(itemIds))
            {
                return null;
            }
            try
            {
                string[] columns = new string[] { "name", "code" };
                return _uploadDao.GetSpItemListByIdList(itemIds, columns);
            }
            catch (Exception ex)
            {
                Log.WriteLog("根据商品ids获取商品失败", ex);
                return null;
            }
        }
        #endregion
    }
}
