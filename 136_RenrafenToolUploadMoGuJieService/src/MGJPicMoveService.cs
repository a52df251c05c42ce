/*
 * Moves product pictures to the MoGuJie image service, one product after another, and reports
 * progress to a WinForms UI through events. Start queues the product ids and starts the first one.
 * StartPicMove loads that product's picture records and splits the uploads across up to five
 * background threads. The thread that finishes a product's last picture updates the task record
 * and raises the per-product end event. The handler for that event, run on the UI thread, dequeues
 * and starts the next product. Counters are shared by all threads: the per-picture ones use
 * Interlocked, and the completion check runs under _lock.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Threading;
using Renrafen.ToolBox.Tool;
using System.IO;
using System.Windows.Forms;
using MGJSDK;
using MGJSDK.Request.Image;
using MGJSDK.Response.Image;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.Service
{
    /// <summary>
    /// 图片搬家服务类
    /// </summary>
    public class MGJPicMoveService : IMGJPicMoveService, IServiceBase
    {
        /// <summary>
        /// 商品列表
        /// </summary>
        private Queue<int> _itemIdQueue = new Queue<int>();
        /// <summary>
        /// 当前上传的记录数
        /// </summary>
        private int _currentCount = 0;
        /// <summary>
        /// 上传商品记录总数
        /// </summary>
        private int _maxCount = 0;
        /// <summary>
        /// 成功商品数
        /// </summary>
        private int _successCount = 0;
        /// <summary>
        /// 失败商品数
        /// </summary>
        private int _failCount = 0;
        /// <summary>
        /// 单件商品搬家下的图片成功处理计数
        /// </summary>
        private int _singleCurrentCount = 0;
        /// <summary>
        /// 单件商品搬家下的图片所有处理总计数
        /// </summary>
        private int _singleMaxCount = 0;
        /// <summary>
        /// 单件商品搬家图片失败数
        /// </summary>
        private int _singleFailCount = 0;
        /// <summary>
        /// 单件商品搬家图片成功数
        /// </summary>
        private int _singleSuccessCount = 0;
        /// <summary>
        /// 搬家中的商品信息
        /// </summary>
        private MGJPicMoveItemViewEntity _picMoveItemViewEntity;
        /// <summary>
        /// 当前上传搬家的商品ID
        /// </summary>
        private int _itemId = 0;
        /// <summary>
        /// 上传数据的店铺ID
        /// </summary>
        private int _shopId = 0;
        /// <summary>
        /// 日志错误
        /// </summary>
        private string _progressInfo = string.Empty;
        private string _itemName = string.Empty;
        /// <summary>
        /// 图片搬家Dao对象
        /// </summary>
        private IMGJPicMoveDao _mgjPicMoveDao;
        /// <summary>
        /// Guards the per-product completion check in UploadPic's finally block, so only one worker
        /// sees the total reach the maximum and ends the product.
        /// </summary>
        private Object _lock = new Object();
        /// <summary>
        /// StartPicMove resets this to false before it is read, both in StartPicMove's own branch
        /// test and in StartCheckUploadDeal.
        /// </summary>
        private bool _isCheckExceed = false;
        private int _uploadShopItemCount = 0;
        /// <summary>
        /// 初始化显示进度委托
        /// </summary>
        public event CheckProgressChanged ProgressChanged;
        /// <summary>
        /// 当前任务进度委托
        /// </summary>
        public event EndProgressChanged EndProgressChanged;
        /// <summary>
        /// 结果显示委托
        /// </summary>
        public event InitialViewChanged InitialViewChanged;
        /// <summary>
        /// 结束操作委托
        /// </summary>
        public event EndAllProgressChanged EndAllProgressChanged;
        /// <summary>
        /// 设置检测搬家状态委托
        /// </summary>
        public event SetMoveStateChanged SetMoveStateChanged;

        /// <summary>
        /// 初始化图片搬家服务类
        /// </summary>
        /// <param name="mgjPicMoveDao"></param>
        public MGJPicMoveService(IMGJPicMoveDao mgjPicMoveDao)
        {
            // Every picture and task-detail read and write in this class goes through this DAO.
            this._mgjPicMoveDao = mgjPicMoveDao;
        }

        /// <summary>
        /// 开始搬家
        /// </summary>
        /// <param name="itemIdToNames"></param>
        public void Start(IDictionary<int, string> itemIdToNames)
        {
            // The configured shop id is read on every call but only used while _shopId is still
            // zero, so a shop id set earlier is kept.
            int getShopId = Renrafen.CommonUtil.DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "MGJDataHandSet", "GetShopId", ""));
            if (this._shopId == 0)
            {
                this._shopId = getShopId;
            }
            // The run's product counters start from zero before the queue is filled; _successCount
            // is not reset here.
            this._failCount = 0;
            this._maxCount = 0;
            this._currentCount = 0;
            if (itemIdToNames != null && itemIdToNames.Count > 0)
            {
                // The progress maximum is the number of dictionary entries, so each key counts as
                // one product.
                this._maxCount = itemIdToNames.Count;

                foreach (var itemIdAndNames in itemIdToNames)
                {
                    // Only the keys are queued; the names in the dictionary are not used by this
                    // class.
                    _itemIdQueue.Enqueue(itemIdAndNames.Key);
                }
            }
            // 默认初始化设置
            _currentCount = 0;
            // Sets up the progress display with the run total as maximum and zero as starting
            // value.
            this.InitialViewSafe("正在图片搬家", _maxCount, 0);
            string progresInfo = string.Empty;
            progresInfo = "共" + _maxCount + "条商品，已搬家" + _currentCount + "条，失败" + this._failCount + "条";
            // Before the first product this entity may still be null, or it may be the entity left
            // by the last product of a previous run.
            SetCurrentProgressSafe(_currentCount, progresInfo, this._picMoveItemViewEntity);
            // Only the first id starts here; each later id is dequeued in SetEndProgressChanged
            // after the previous product finishes, so products run one at a time while the
            // pictures of a single product run in parallel.
            if (_itemIdQueue != null && _itemIdQueue.Count > 0)
            {
                StartPicMove(_itemIdQueue.Dequeue());
            }
        }

        private void StartPicMove(int itemId)
        {
            // Ids of zero or below start no thread and raise no event, so nothing is dequeued
            // after such an id.
            if (itemId > 0)
            {
                this._itemId = itemId;
                // A fresh view entity per product; the worker threads for this product write their
                // status into it.
                this._picMoveItemViewEntity = new MGJPicMoveItemViewEntity();
                IList<Sp_pictures> spPicturesList = this._mgjPicMoveDao.GetSpPicturesList(itemId);
                //检查是否上传超过10000个商品
                _isCheckExceed = false;
                // Because _isCheckExceed was just set to false, this branch depends only on the
                // product having at least one picture record.
                if (spPicturesList != null && spPicturesList.Count > 0 && !_isCheckExceed)
                {
                    // The per-picture counters must be reset before any worker starts, because
                    // completion is detected when _singleCurrentCount reaches _singleMaxCount.
                    this._singleMaxCount = spPicturesList.Count;
                    this._singleCurrentCount = 0;
                    this._singleFailCount = 0;
                    this._singleSuccessCount = 0;
                    // Picture work runs off the calling thread, which may be the UI thread when
                    // started from SetEndProgressChanged.
                    Thread thread = new Thread(this.PicMoveThread);
                    thread.IsBackground = true;
                    thread.Start(spPicturesList);
                }
                else
                {
                    // 修改状态
                    if (spPicturesList != null && spPicturesList.Count > 0)
                    {
                        this._shopId = spPicturesList[0].Shopid;
                    }
                    // With no picture records the maximum is zero and the product is ended by
                    // StartCheckUploadDeal instead of by the upload workers.
                    this._singleMaxCount = spPicturesList != null ? spPicturesList.Count : 0;
                    this._singleCurrentCount = 0;
                    this._singleFailCount = 0;
                    this._singleSuccessCount = 0;
                    // A product with a null or empty picture list is handed to
                    // StartCheckUploadDeal, which records it as failed.
                    Thread thread = new Thread(this.StartCheckUploadDeal);
                    thread.IsBackground = true;
                    thread.Start(spPicturesList);
                }
            }
        }

        /// <summary>
        /// 搬家线程
        /// </summary>
        /// <param name="obj"></param>
        private void PicMoveThread(Object obj)
        {
            // The argument is the picture list passed to Thread.Start by StartPicMove.
            IList<Sp_pictures> spPicturesList = obj as IList<Sp_pictures>;
            if (spPicturesList != null && spPicturesList.Count > 0)
            {
                IList<Sp_pictures> spPicturesList1 = new List<Sp_pictures>();
                IList<Sp_pictures> spPicturesList2 = new List<Sp_pictures>();
                IList<Sp_pictures> spPicturesList3 = new List<Sp_pictures>();
                IList<Sp_pictures> spPicturesList4 = new List<Sp_pictures>();
                IList<Sp_pictures> spPicturesList5 = new List<Sp_pictures>();
                // Distributes pictures round-robin by index modulo 5. For example, 7 pictures give
                // list1 indices 0 and 5, list2 indices 1 and 6, and lists 3 to 5 one picture each.
                for (int i = 0; i < spPicturesList.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        spPicturesList1.Add(spPicturesList[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        spPicturesList2.Add(spPicturesList[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        spPicturesList3.Add(spPicturesList[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        spPicturesList4.Add(spPicturesList[i]);
                    }
                    else
                    {
                        spPicturesList5.Add(spPicturesList[i]);
                    }
                }

                // A worker starts only for a non-empty sublist, so 3 pictures start just 3
                // threads.
                if (spPicturesList1 != null && spPicturesList1.Count > 0)
                {
                    Thread thread1 = new Thread(this.StartUploadPic);
                    thread1.IsBackground = true;
                    thread1.Start(spPicturesList1);
                }
                if (spPicturesList2 != null && spPicturesList2.Count > 0)
                {
                    Thread thread2 = new Thread(this.StartUploadPic);
                    thread2.IsBackground = true;
                    thread2.Start(spPicturesList2);
                }
                if (spPicturesList3 != null && spPicturesList3.Count > 0)
                {
                    Thread thread3 = new Thread(this.StartUploadPic);
                    thread3.IsBackground = true;
                    thread3.Start(spPicturesList3);
                }
                if (spPicturesList4 != null && spPicturesList4.Count > 0)
                {
                    Thread thread4 = new Thread(this.StartUploadPic);
                    thread4.IsBackground = true;
                    thread4.Start(spPicturesList4);
                }
                if (spPicturesList5 != null && spPicturesList5.Count > 0)
                {
                    Thread thread5 = new Thread(this.StartUploadPic);
                    thread5.IsBackground = true;
                    thread5.Start(spPicturesList5);
                }
            }
        }

        /// <summary>
        /// Each worker uploads its share of the pictures one after another; the parallelism comes
        /// from the up to five workers running at once.
        /// </summary>
        private void StartUploadPic(Object obj)
        {
            IList<Sp_pictures> spPicturesList = obj as IList<Sp_pictures>;
            if (spPicturesList != null && spPicturesList.Count > 0)
            {
                foreach (var pictures in spPicturesList)
                {
                    // 搬家图片处理
                    UploadPic(pictures);
                }
            }
        }

        /// <summary>
        /// Handles one picture. It marks the picture as a success or a failure, and the finally
        /// block always counts it toward the product's total, even when the method returns early or
        /// throws.
        /// </summary>
        private void UploadPic(Sp_pictures pictures)
        {
            string path = string.Empty;
            try
            {
                // GetFilePath returns an empty string when no candidate path exists, and
                // File.Exists then reports false.
                path = GetFilePath(pictures.Localpath);
                // A missing local file is a failure; the early return still passes through
                // finally, so the picture is counted.
                if (!System.IO.File.Exists(path))
                {
                    Interlocked.Increment(ref _singleFailCount);
                    return;
                }
                // Pictures without a stored URL are uploaded; pictures that already have one are
                // only checked, not uploaded again.
                if (string.IsNullOrEmpty(pictures.Url)) // 先处理上传图片
                {
                    ImageUploadRequest imgReq = new ImageUploadRequest();
                    FileItem file = new FileItem(path);
                    imgReq.FileItem = file;
                    // The upload goes to the shop held in _shopId, which Start fills from the
                    // configuration.
                    ImageUploadResponse imgUploadResponse = ToolServer.MGJItem.UploadImage(imgReq, this._shopId);
                    // Success needs four things: a response, a body without a "success":false
                    // marker, a result object and a non-empty URL. Anything else is counted as a
                    // failure below.
                    if (imgUploadResponse != null && !imgUploadResponse.Body.Contains("\"success\":false") && imgUploadResponse.ImageUploadResult != null && !string.IsNullOrEmpty(imgUploadResponse.ImageUploadResult.url))
                    {
                        // Storing and saving the returned URL means a later run takes the
                        // already-uploaded branch for this picture instead of uploading it again.
                        pictures.Url = imgUploadResponse.ImageUploadResult.url;
                        _mgjPicMoveDao.UpdateSppictures(pictures);
                        Interlocked.Increment(ref _singleSuccessCount);
                    }
                    else
                    {
                        Interlocked.Increment(ref _singleFailCount);
                        if (imgUploadResponse != null && imgUploadResponse.status !=null)
                        {
                            // Only the status error message is logged; the picture stays without a
                            // URL, so a later run will try it again.
                            Renrafen.CommonUtil.Log.WriteLog(imgUploadResponse.status.ErrMsg);
                        }
                    }
                }
                else
                {
                    // 检查图片
                    if (pictures.Url.Contains("mogucdn.com"))
                    {
                        // An existing URL counts as a success only if it contains the mogucdn.com
                        // host; any other URL counts as a failure without being uploaded.
                        Interlocked.Increment(ref _singleSuccessCount);
                    }
                    else
                    {
                        Interlocked.Increment(ref _singleFailCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception counts as a failure. This includes a null Localpath reaching
                // imagePath.Contains in GetFilePath.
                Interlocked.Increment(ref this._singleFailCount);
                Log.WriteLog(ex);
            }
            finally
            {
                lock (_lock)
                {
                    // The counters are updated atomically outside this lock by up to five worker
                    // threads; the total is incremented once per picture here, and the item counts
                    // as finished once that total reaches the number of pictures it was given.
                    _singleCurrentCount++;
                    // For example, with 7 pictures the seventh call of this block, from whichever
                    // worker, ends the product. The workers increment their success or fail
                    // counters before reaching finally, so the counts read here are final.
                    if (_singleCurrentCount >= _singleMaxCount)
                    {
                        // 搬家完成
                        SetPicMoveItemViewEntity(_singleSuccessCount, _singleFailCount, true);
                        // Saves the product's outcome to its upload task record before the UI is
                        // told the product has ended.
                        UpdateUploadTaskDetail(_itemId, _singleFailCount, _singleSuccessCount);
                        // Counts finished products; together with _maxCount it decides when the
                        // whole run ends.
                        _currentCount++;
                        string progresInfo = string.Empty;
                        progresInfo = "共" + _maxCount + "条商品，已搬家" + _currentCount +
                        "条，失败" + this._failCount + "条";
                        // 搬家文本显示
                        SetMoveState(this._picMoveItemViewEntity);
                        // Control.Invoke blocks until the UI handler returns. That handler
                        // dequeues and starts the next product while this worker still holds
                        // _lock.
                        EndProgressSafe(_currentCount, progresInfo, this._picMoveItemViewEntity);
                        // The run ends once as many products have finished as were queued in
                        // Start.
                        if (_currentCount >= _maxCount)
                        {
                            EndAllProgressSafe();
                        }
                    }
                    else
                    {
                        // 搬家中
                        SetPicMoveItemViewEntity(_singleSuccessCount, _singleFailCount, false);
                        // Shows the running Moving state with partial counts after each picture
                        // that does not complete the product.
                        SetMoveStateSafe(this._picMoveItemViewEntity);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a product's outcome to its task detail record, and does nothing when the id is
        /// not positive or no record is found.
        /// </summary>
        private void UpdateUploadTaskDetail(int itemId, int failCount, int successCount)
        {
            if (itemId > 0)
            {
                var uploadTaskDetail = this._mgjPicMoveDao.GetUploadTaskDetailByItemId(itemId);
                if (uploadTaskDetail != null)
                {
                    // For example, 5 successes and 1 failure set the state to Failed with a
                    // message giving both counts; zero failures set Success.
                    if (failCount > 0)
                    {
                        uploadTaskDetail.MoveState = ((int)MGJPicMoveItemViewEntity.MoveStateEnum.Failed);
                        uploadTaskDetail.MoveFailMsg = "搬家成功" + successCount + "张图片，失败" + failCount + "张";
                    }
                    else
                    {
                        uploadTaskDetail.MoveState = ((int)MGJPicMoveItemViewEntity.MoveStateEnum.Success);
                        uploadTaskDetail.MoveFailMsg = "搬家成功";
                    }
                    // 更新数据
                    this._mgjPicMoveDao.UpdateUploadTaskDetail(uploadTaskDetail);
                }
            }
        }

        /// <summary>
        /// 检测检测微店上传超过10000个商品，图片搬家
        /// </summary>
        /// <param name="obj"></param>
        private void StartCheckUploadDeal(Object obj)
        {
            // Ends a product that has no picture records: it counts the product as failed and
            // finished, records the failure and moves the queue on in the same way UploadPic does.
            try
            {
                // The product counts toward both the failed and the finished totals, so the run
                // can still reach _maxCount.
                this._failCount++;
                this._currentCount++;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("检测微店上传超过10000个商品，处理出现异常！" + ex);
            }
            finally
            {
                // The bool overload changes the entity only when the flag is true; StartPicMove
                // sets the flag to false before starting this thread.
                SetPicMoveItemViewEntity(this._isCheckExceed);
                // The task record is marked Failed with the fixed message about the 10000-item
                // shop limit.
                UpdateUploadTaskDetail(_itemId);
                string progresInfo = string.Empty;
                progresInfo = "共" + _maxCount + "条商品，已搬家" + _currentCount +
                "条，失败" + this._failCount + "条";
                SetMoveState(this._picMoveItemViewEntity);
                // Raising the end event here also makes its handler dequeue and start the next
                // product.
                EndProgressSafe(_currentCount, progresInfo, this._picMoveItemViewEntity);
                // Here finished products are compared with the total, as in UploadPic.
                if (_currentCount >= _maxCount)
                {
                    EndAllProgressSafe();
                }
            }
        }
        /// <summary>
        /// Overload used for products with no pictures; it always writes the Failed state and the
        /// shop-limit message.
        /// </summary>
        private void UpdateUploadTaskDetail(int itemId)
        {
            if (itemId > 0)
            {
                var uploadTaskDetail = this._mgjPicMoveDao.GetUploadTaskDetailByItemId(itemId);
                if (uploadTaskDetail != null)
                {
                    uploadTaskDetail.MoveState = ((int)MGJPicMoveItemViewEntity.MoveStateEnum.Failed);
                    uploadTaskDetail.MoveFailMsg = "搬家失败！微店限制商品总数<=10000条，请先删除部分线上商品后再次上传！";
                    // 更新数据
                    this._mgjPicMoveDao.UpdateUploadTaskDetail(uploadTaskDetail);
                }
            }
        }

        #region 检查搬家过程中异常情况
        /// <summary>
        /// 检查搬家过程中异常情况
        /// </summary>
        /// <param name="isCheckExceed">检测上传超出10000个商品状态</param>
        private void SetPicMoveItemViewEntity(bool isCheckExceed)
        {
            // When the flag is false the entity keeps whatever state it already has.
            if (isCheckExceed)
            {
                string msgInfo = string.Empty;
                this._picMoveItemViewEntity.MoveState = MGJPicMoveItemViewEntity.MoveStateEnum.Failed;
                this._picMoveItemViewEntity.RegainMoveText = "";
                msgInfo = "搬家失败！微店限制商品总数<=10000条，请先删除部分线上商品后再次上传！";
                this._picMoveItemViewEntity.MovedMsg = msgInfo;
                this._picMoveItemViewEntity.ItemId = this._itemId;
            }
        }
        #endregion


        #region 搬家状态处理方法
        /// <summary>
        /// 设置搬家状态
        /// </summary>
        /// <param name="successCount">成功图片数</param>
        /// <param name="failCount">失败图片数</param>
        /// <param name="isComplete">是否处理完成</param>
        private void SetPicMoveItemViewEntity(int successCount, int failCount, bool isComplete)
        {
            // Builds the product's display state from its picture counts and, once the product is
            // complete, adds it to the run's product totals.
            string msgInfo = string.Empty;
            if (isComplete)
            {
                // For example, a complete product with 3 successes and 1 failure becomes Failed
                // with the retry label and adds 1 to _failCount.
                if (failCount > 0)
                {
                    this._picMoveItemViewEntity.MoveState = MGJPicMoveItemViewEntity.MoveStateEnum.Failed;
                    this._picMoveItemViewEntity.RegainMoveText = "重新搬家";
                    // _failCount is also incremented by StartCheckUploadDeal, for products without
                    // pictures.
                    _failCount++;
                }
                else
                {
                    this._picMoveItemViewEntity.MoveState = MGJPicMoveItemViewEntity.MoveStateEnum.Success;
                    this._picMoveItemViewEntity.RegainMoveText = "";
                    _successCount++;
                }
            }
            else
            {
                this._picMoveItemViewEntity.MoveState = MGJPicMoveItemViewEntity.MoveStateEnum.Moving;
                this._picMoveItemViewEntity.RegainMoveText = "";
            }
            // The summary gives both counts in every state, including Moving.
            msgInfo = "搬家成功" + successCount + "张图片，失败" + failCount + "张";
            this._picMoveItemViewEntity.MovedMsg = msgInfo;
            this._picMoveItemViewEntity.ItemId = this._itemId;
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 通过相对路径获取图片文件的绝对路径
        /// </summary>
        /// <param name="imagePath"></param>
        /// <returns></returns>
        private string GetFilePath(string imagePath)
        {
            // Tries three ways to resolve a picture's local path and returns the first that
            // exists, or an empty string.
            string rusult = string.Empty;
            // First tries the path relative to the application's base directory.
            if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\" + imagePath))
            {
                rusult = AppDomain.CurrentDomain.BaseDirectory + imagePath;
            }
            else if (System.IO.File.Exists(imagePath))
            {
                rusult = imagePath;
            }
            else if (imagePath.Contains("file:///"))
            {
                imagePath = imagePath.Replace("file:///", "").Replace("%20", " ").Replace("/", "\\");
                if (System.IO.File.Exists(imagePath))
                    rusult = imagePath;
            }
            // Callers treat the empty result as a missing file.
            return rusult;
        }
        #endregion

        #region 异步窗口方法
        /// <summary>
        /// 获取当前主线程，用来做异步显示效果。
        /// </summary>
        /// <param name="curValue">当前上传百分比。</param>
        /// <param name="curTaskInfo">当前上传任务提示信息。</param>
        private void SetCurrentProgressSafe(int curValue, string curTaskInfo, MGJPicMoveItemViewEntity picMoveItem)
        {
            // Control.Invoke runs the delegate on the UI thread and waits for it to finish, so
            // worker threads block until the handler returns.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SetCurrentProgressDel setLblTxt = new SetCurrentProgressDel(SetCurrentProgress);
                ToolServer.InvokeLabel.Invoke(setLblTxt, new object[] { curValue, curTaskInfo, picMoveItem });
            }
            else
            {
                SetCurrentProgress(curValue, curTaskInfo, picMoveItem);
            }
        }
        private void SetCurrentProgress(int curValue, string curTaskInfo, MGJPicMoveItemViewEntity picMoveItem)
        {
            // Does nothing when no handler is subscribed.
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(curValue, curTaskInfo, picMoveItem);
            }
        }

        /// <summary>
        /// 获取当前主线程，用来做异步显示效果。
        /// </summary>
        /// <param name="curValue">当前上传百分比。</param>
        /// <param name="progressInfo">当前上传任务提示信息。</param>
        private void EndProgressSafe(int curValue, string progressInfo, MGJPicMoveItemViewEntity picMoveItem)
        {
            // Called from worker threads when a product ends, and from the UI thread only when
            // there is no pending invoke.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                EndProgressChangedDel setLblTxt = new EndProgressChangedDel(this.SetEndProgressChanged);
                ToolServer.InvokeLabel.Invoke(setLblTxt, new object[] { curValue, progressInfo, picMoveItem });
            }
            else
            {
                SetEndProgressChanged(curValue, progressInfo, picMoveItem);
            }
        }
        private void SetEndProgressChanged(int curValue, string progressInfo, MGJPicMoveItemViewEntity picMoveItem)
        {
            if (this.EndProgressChanged != null)
            {
                this.EndProgressChanged(curValue, progressInfo, picMoveItem);
                // This is what moves the queue forward: the next product starts only after the end
                // handler has run, and only if a handler is subscribed.
                if (_itemIdQueue != null && _itemIdQueue.Count > 0)
                {
                    // Runs on the UI thread when marshalled, so StartPicMove's database read
                    // happens there before new workers start.
                    int queueItemId = _itemIdQueue.Dequeue();
                    this.StartPicMove(queueItemId);
                }
            }
        }

        /// <summary>
        /// 获取当前主线程，用来做异步显示效果。
        /// </summary>
        /// <param name="taskInfo">上传模块任务提示信息。</param>
        /// <param name="maxValue">上传总个数。</param>
        /// <param name="minValue">起始任务条数。</param>
        private void InitialViewSafe(string taskInfo, int maxValue, int minValue)
        {
            // Marshals the start-of-run display to the UI thread when Start is called from another
            // thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                InitialViewChangedDel setLblTxt = new InitialViewChangedDel(this.SetInitialViewChanged);
                ToolServer.InvokeLabel.Invoke(setLblTxt, new object[] { taskInfo, maxValue, minValue });
            }
            else
            {
                this.SetInitialViewChanged(taskInfo, maxValue, minValue);
            }
        }
        private void SetInitialViewChanged(string taskInfo, int maxValue, int minValue)
        {
            // Receives the task text, the maximum equal to the product count, and the starting
            // value.
            if (this.InitialViewChanged != null)
            {
                this.InitialViewChanged(taskInfo, maxValue, minValue);
            }
        }

        /// <summary>
        /// 获取当前主线程，用来做异步显示效果。
        /// </summary>
        private void EndAllProgressSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                EndAllProgressChangedDel setLblTxt = new EndAllProgressChangedDel(SetEndAllProgressChanged);
                // The delegate takes no arguments, so Invoke is called without an argument array.
                ToolServer.InvokeLabel.Invoke(setLblTxt);
            }
            else
            {
                SetEndAllProgressChanged();
            }
        }
        private void SetEndAllProgressChanged()
        {
            // Raised once per run, when the finished-product count reaches the queued total.
            if (this.EndAllProgressChanged != null)
            {
                this.EndAllProgressChanged();
            }
        }

        #region 操作文字内容
        /// <summary>
        /// 获取当前主线程，用来做异步显示效果。
        /// </summary>
        /// <param name="picMoveItem"></param>
        private void SetMoveStateSafe(MGJPicMoveItemViewEntity picMoveItem)
        {
            // Used for the in-progress updates from workers; at completion SetMoveState is called
            // directly instead.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SetMoveStateChangedDel setLblTxt = new SetMoveStateChangedDel(this.SetMoveState);
                ToolServer.InvokeLabel.Invoke(setLblTxt, new object[] { picMoveItem });
            }
            else
            {
                SetMoveState(picMoveItem);
            }
        }
        private void SetMoveState(MGJPicMoveItemViewEntity picMoveItem)
        {
            // Passes the shared view entity itself to the handler; worker threads keep updating
            // the same object afterwards.
            if (this.SetMoveStateChanged != null)
            {
                this.SetMoveStateChanged(picMoveItem);
            }
        }
        #endregion

        /// <summary>
        /// 初始化显示进度委托
        /// </summary>
        private delegate void SetCurrentProgressDel(int curValue, string progressInfo, MGJPicMoveItemViewEntity picMoveItem);
        /// <summary>
        /// 当前任务进度委托
        /// </summary>
        /// <param name="curValue"></param>
        private delegate void EndProgressChangedDel(int curValue, string progressInfo, MGJPicMoveItemViewEntity picMoveItem);
        /// <summary>
        /// 结果显示委托
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        private delegate void InitialViewChangedDel(string taskInfo, int maxValue, int minValue);
        /// <summary>
        /// 结束操作委托
        /// </summary>
        private delegate void EndAllProgressChangedDel();
        /// <summary>
        /// 设置检测搬家状态委托
        /// </summary>
        /// <param name="picMoveItem"></param>
        private delegate void SetMoveStateChangedDel(MGJPicMoveItemViewEntity picMoveItem);
        #endregion

        /// <summary>
        /// 获取图片搬家记录
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList)
        {
            // Passes the ids straight to the DAO without checking them.
            return this._mgjPicMoveDao.GetSpPictruesListByItemIds(itemIdList);
        }

        /// <summary>
        /// 获取上传任务明细
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            // An empty list returns a new empty list without a DAO call; a null list throws
            // NullReferenceException here.
            if (itemIdList.Count <= 0)
            {
                return new List<UploadTaskDetail>();
            }
            return this._mgjPicMoveDao.GetMoveTaskDetailList(itemIdList);
        }
    }
}
