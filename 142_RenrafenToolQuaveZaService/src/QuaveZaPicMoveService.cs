/*
 * Moves product pictures to an image host. For each queued product it reads the product's picture
 * records, uploads the local files on up to five background threads, and writes the returned URL
 * and image id back. It then records how the product ended. Products are handled one at a time:
 * Start dequeues the first, and each later one is dequeued only after the previous product's end
 * event has run on the UI thread. The current item, the shop id taken from its first picture, the
 * per-product counters and the view entity live in fields shared by all upload threads, and the
 * counters change only under one lock. Progress, per-product end and all-done notifications are
 * raised as events, marshalled onto the UI thread through ToolServer.InvokeLabel.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.QuaveZa.IDao;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.ViewEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using ObdeBex.Response.Image;
using ObdeBex.Request.Image;
using ObdeBex;
namespace Renrafen.Tool.QuaveZa.Service
{
    public class QuaveZaPicMoveService : IQuaveZaPicMoveService
    {
        /// <summary>
        /// Number of products finished so far; when it reaches _maxCount the all-done event is
        /// raised.
        /// </summary>
        private int _currentCount = 0;
        private int _maxCount = 0;
        /// <summary>
        /// Per-product picture counters, reset in StartPicMove before the upload threads start and
        /// updated under _lock by every upload thread.
        /// </summary>
        private int _singleCurrentCount = 0;
        private int _singleMaxCount = 0;
        private int _singleFailCount = 0;
        private int _singleSuccessCount = 0;

        private string _progressInfo = string.Empty;
        private string _itemName = string.Empty;
        /// <summary>
        /// View entity of the product in progress; a new instance is made per product, then mutated
        /// and passed to every event raised for that product.
        /// </summary>
        private QuaveZaPicMoveItemViewEntity _picMoveItemViewEntity = null;

        private int _itemId = 0;
        private int _shopId = 0;
        /// <summary>
        /// Products still waiting; one is dequeued by Start and each further one only after the
        /// previous product's end event.
        /// </summary>
        private Queue<int> _itemIdQueue = new Queue<int>();
        private IQuaveZaPicMoveDao _quaveZaPicMoveDao = null;
        public QuaveZaPicMoveService(IQuaveZaPicMoveDao quaveZaPicMoveDao)
        {
            _quaveZaPicMoveDao = quaveZaPicMoveDao;
        }

        /// <summary>
        /// Only ever set to true, so the shop is marked unauthorized at most once for the life of
        /// this service instance.
        /// </summary>
        private bool changeAuth = false;
        /// <summary>
        /// Guards the per-product counters and the authorization flag across the upload threads.
        /// </summary>
        private object _lock = new object();

        #region 更改进度
        /// <summary>
        /// Each event is raised only through the Set methods below, which skip raising when no
        /// handler is attached.
        /// </summary>
        public event CheckProgressChanged ProgressChanged;
        public event EndProgressChanged EndProgressChanged;
        public event InitialViewChanged InitialViewChanged;
        public event EndAllProgressChanged EndAllProgressChanged;

        /// <summary>
        /// 更改当前进度线程安全方法
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="curTaskInfo"></param>
        private void SetCurrentProgressSafe(int curValue, string curTaskInfo, QuaveZaPicMoveItemViewEntity picMoveItem)
        {
            // Control.Invoke runs the delegate on the UI thread and blocks the calling worker
            // until it returns; on the UI thread itself the method is called directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SetCurrentProgressDel setCurrentProgressDel = SetCurrentProgress;
                ToolServer.InvokeLabel.Invoke(setCurrentProgressDel, new object[] { curValue, curTaskInfo, picMoveItem });
            }
            else
            {
                this.SetCurrentProgress(curValue, curTaskInfo, picMoveItem);
            }
        }

        /// <summary>
        /// 更改当前进度
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="curTaskInfo"></param>
        private void SetCurrentProgress(int curValue, string curTaskInfo, QuaveZaPicMoveItemViewEntity picMoveItem)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(curValue, curTaskInfo, picMoveItem);
            }
        }

        /// <summary>
        /// 更改结束一个商品进度安全方法
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        private void EndProgressSafe(int curValue, string progressInfo, QuaveZaPicMoveItemViewEntity picMoveItem)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                EndProgressChangedDel progressChangedDel = SetEndProgressChanged;
                ToolServer.InvokeLabel.Invoke(progressChangedDel, new object[] { curValue, progressInfo, picMoveItem });
            }
            else
            {
                this.SetEndProgressChanged(curValue, progressInfo, picMoveItem);
            }
        }

        /// <summary>
        /// 更改结束一个商品进度
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        private void SetEndProgressChanged(int curValue, string progressInfo, QuaveZaPicMoveItemViewEntity picMoveItem)
        {
            if (EndProgressChanged != null)
            {
                EndProgressChanged(curValue, progressInfo, picMoveItem);
                // The next product is started only inside the subscriber check, so without an
                // EndProgressChanged handler the queue stops after the first product. When a
                // product without pictures is started here, it ends at once and comes back into
                // this method, so a run of such products is handled by recursion.
                if (_itemIdQueue != null && _itemIdQueue.Count > 0)
                {
                    var itemId = _itemIdQueue.Dequeue();
                    this.StartPicMove(itemId);
                }
            }
        }

        /// <summary>
        /// 更改提示信息，进度条参数线程安全方法
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        private void InitialViewSafe(string taskInfo, int maxValue, int minValue)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                InitialViewChangedDel initialViewChanged = SetInitialViewChanged;
                ToolServer.InvokeLabel.Invoke(initialViewChanged, new object[] { taskInfo, maxValue, minValue });
            }
            else
            {
                this.SetInitialViewChanged(taskInfo, maxValue, minValue);
            }
        }

        /// <summary>
        /// 更改提示信息，进度条参数
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        private void SetInitialViewChanged(string taskInfo, int maxValue, int minValue)
        {
            if (InitialViewChanged != null)
            {
                InitialViewChanged(taskInfo, maxValue, minValue);
            }
        }

        /// <summary>
        /// 全部任务结束安全方法
        /// </summary>
        private void EndAllProgressSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                EndAllProgressChangedDel progressChanged = SetEndAllProgressChanged;
                // The delegate takes no arguments, so no argument array is passed.
                ToolServer.InvokeLabel.Invoke(progressChanged);
            }
            else
            {
                this.SetEndAllProgressChanged();
            }
        }

        /// <summary>
        /// 全部任务结束
        /// </summary>
        private void SetEndAllProgressChanged()
        {
            if (EndAllProgressChanged != null)
            {
                EndAllProgressChanged();
            }
        }
        #endregion

        /// <summary>
        /// Enqueues every product id from the dictionary and starts the first one; the names are
        /// not used. A null or empty dictionary leaves _maxCount untouched, and only ids already
        /// queued are processed.
        /// </summary>
        public void Start(System.Collections.Generic.IDictionary<int, string> itemIdToNames)
        {
            if (itemIdToNames != null && itemIdToNames.Count > 0)
            {
                _maxCount = itemIdToNames.Count;
                foreach (var item in itemIdToNames)
                {
                    _itemIdQueue.Enqueue(item.Key);
                }
            }
            if (_itemIdQueue != null && _itemIdQueue.Count > 0)
            {
                var itemId = _itemIdQueue.Dequeue();
                this.StartPicMove(itemId);
            }
        }

        private void StartPicMove(int itemId)
        {
            // An id of zero or below does nothing: no event is raised and _currentCount is not
            // advanced.
            if (itemId > 0)
            {
                _itemId = itemId;
                _picMoveItemViewEntity = new QuaveZaPicMoveItemViewEntity();
                var spPicsList = _quaveZaPicMoveDao.GetSpPicturesList(itemId);
                // A product with no pictures starts no thread, so it is finished here at once and
                // the queue goes on from its end event.
                if (spPicsList != null && spPicsList.Count > 0)
                {
                    // All pictures of the product are uploaded under the shop id of its first
                    // picture.
                    _shopId = spPicsList[0].Shopid;
                    _singleMaxCount = spPicsList.Count;
                    _singleCurrentCount = 0;
                    _singleFailCount = 0;
                    _singleSuccessCount = 0;
                    this.InitialViewSafe("正在图片搬家", _singleMaxCount, 0);
                    // Spread over worker threads so the caller, which may be the UI thread when
                    // started from the end event, returns at once.
                    Thread thread = new Thread(new ParameterizedThreadStart(PicMoveThread));
                    thread.IsBackground = true;
                    thread.Start(spPicsList);
                }
                else
                {
                    // Finishes the product with zero counts, which gives move state 3 in the task
                    // detail and MoveSuccess in the view.
                    this.SetPicMoveItemViewEntity(0, 0, true);
                    UpdateUploadTaskDetail(_itemId, 0, 0);
                    this.EndProgressSafe(0, "共0张图片，已上传0张，失败0张", _picMoveItemViewEntity);
                    _currentCount++;
                    if (_currentCount >= _maxCount)
                    {
                        this.EndAllProgressSafe();
                    }
                }
            }
        }

        /// <summary>
        /// Splits the pictures round-robin over five lists and gives each non-empty list its own
        /// background thread; this thread ends right after starting them.
        /// </summary>
        private void PicMoveThread(object obj)
        {
            var picList = obj as IList<Sp_pictures>;
            if (picList != null && picList.Count > 0)
            {
                IList<Sp_pictures> threadPicList1 = new List<Sp_pictures>();
                IList<Sp_pictures> threadPicList2 = new List<Sp_pictures>();
                IList<Sp_pictures> threadPicList3 = new List<Sp_pictures>();
                IList<Sp_pictures> threadPicList4 = new List<Sp_pictures>();
                IList<Sp_pictures> threadPicList5 = new List<Sp_pictures>();

                // Index modulo 5 picks the list, e.g. 12 pictures: indices 0,5,10 and 1,6,11 go to
                // the first two lists, and 2,7 / 3,8 / 4,9 to the other three, giving sizes
                // 3,3,2,2,2.
                for (int i = 0; i < picList.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        threadPicList1.Add(picList[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        threadPicList2.Add(picList[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        threadPicList3.Add(picList[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        threadPicList4.Add(picList[i]);
                    }
                    else
                    {
                        threadPicList5.Add(picList[i]);
                    }
                }
                if (threadPicList1 != null && threadPicList1.Count > 0)
                {
                    Thread thread1 = new Thread(new ParameterizedThreadStart(StartUploadPic));
                    thread1.IsBackground = true;
                    thread1.Start(threadPicList1);
                }
                if (threadPicList2 != null && threadPicList2.Count > 0)
                {
                    Thread thread2 = new Thread(new ParameterizedThreadStart(StartUploadPic));
                    thread2.IsBackground = true;
                    thread2.Start(threadPicList2);
                }
                if (threadPicList3 != null && threadPicList3.Count > 0)
                {
                    Thread thread3 = new Thread(new ParameterizedThreadStart(StartUploadPic));
                    thread3.IsBackground = true;
                    thread3.Start(threadPicList3);
                }
                if (threadPicList4 != null && threadPicList4.Count > 0)
                {
                    Thread thread4 = new Thread(new ParameterizedThreadStart(StartUploadPic));
                    thread4.IsBackground = true;
                    thread4.Start(threadPicList4);
                }
                if (threadPicList5 != null && threadPicList5.Count > 0)
                {
                    Thread thread5 = new Thread(new ParameterizedThreadStart(StartUploadPic));
                    thread5.IsBackground = true;
                    thread5.Start(threadPicList5);
                }
            }
        }

        /// <summary>
        /// Uploads its share of the pictures one after another, each starting at retry count 0.
        /// </summary>
        private void StartUploadPic(object obj)
        {
            var picList = obj as IList<Sp_pictures>;
            if (picList != null && picList.Count > 0)
            {
                foreach (var item in picList)
                {
                    this.UploadPic(item, 0);
                }
            }
        }

        /// <summary>
        /// Tries one picture up to three times (retryNum 0, 1, 2) and counts it once, as success or
        /// failure, in the call that does not retry. Retries are recursive calls; the caller sets
        /// retried so its finally block skips counting.
        /// </summary>
        private void UploadPic(Sp_pictures pictures, int retryNum)
        {
            var filePath = string.Empty;
            var retried = false;
            var succeeded = false;
            var failed = false;
            try
            {
                // A null local path makes GetFilePath throw, which is handled as an exception
                // below and so is retried before counting as failed.
                filePath = GetFilePath(pictures.Localpath);
                // A file missing on disk is counted as a success, with no upload and no database
                // update.
                if (File.Exists(filePath))
                {
                    // Pictures whose URL already contains "yzcdn" are counted as successes without
                    // uploading again.
                    if (string.IsNullOrEmpty(pictures.Url) || !pictures.Url.Contains("yzcdn"))
                    {
                        var request = new ImageUploadRequest();
                        FileItem fileItem = new FileItem(filePath);
                        request.FileItem = fileItem;
                        var uploadImageResult = ToolBox.Tool.ToolServer.QuaveZaItem.UploadImage(request,_shopId);
                        if (uploadImageResult != null)
                        {
                            if (uploadImageResult.Response != null)
                            {
                                // The hosted URL and image id are written onto the picture record
                                // and saved through the DAO.
                                pictures.Url = uploadImageResult.Response.ImageUrl;
                                pictures.Keys = uploadImageResult.Response.ImageId;
                                _quaveZaPicMoveDao.UpdateSppictures(pictures);
                                succeeded = true;
                            }
                            else
                            {
                                // A body containing "40011" is retried while retryNum is below 2;
                                // after that, or for any other error body, the picture fails and
                                // the body is logged.
                                if (uploadImageResult.Body.Contains("40011") && retryNum < 2)// 授权码过期
                                {
                                    // Double-checked under _lock so that only one of the
                                    // concurrent upload threads edits the shop state.
                                    if (!changeAuth)
                                    {
                                        lock (_lock)
                                        {
                                            if (!changeAuth)
                                            {
                                                ToolBox.Tool.ToolServer.ShopData.EditShop(_shopId, "授权码过期，请重新授权");//自动更改为未授权状态
                                                changeAuth = true;
                                            }
                                        }
                                    }
                                    retried = true;
                                    // The retry keeps going even after the shop is marked, and
                                    // counting is left to the innermost call.
                                    UploadPic(pictures, retryNum + 1);
                                    return;
                                }
                                else
                                {
                                    failed = true;
                                    Log.WriteLog(uploadImageResult.Body);
                                }
                            }
                        }
                        else
                        {
                            failed = true;
                        }
                    }
                    else
                    {
                        succeeded = true;
                    }
                }
                else
                {
                    succeeded = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the upload call or the DAO, is retried twice
                // more before the picture is counted as failed and logged.
                if (retryNum < 2)
                {
                    retried = true;
                    UploadPic(pictures, retryNum + 1);
                    return;
                }
                failed = true;
                Log.WriteLog(ex);
            }
            finally
            {
                // Runs also after the return in a retry branch, so retried is the only thing that
                // keeps the same picture from being counted twice.
                if (!retried)
                {
                    // Runs on up to five upload threads at once, so the counters and the check
                    // below are updated under the lock. Example: 12 pictures, 9 uploaded
                    // and 3 failed gives 12, which ends this product.
                    lock (_lock)
                    {
                        if (succeeded)
                        {
                            _singleSuccessCount++;
                        }
                        if (failed)
                        {
                            _singleFailCount++;
                        }
                        // Every picture ends as exactly one success or failure, so the product is
                        // complete once the sum reaches the number of pictures fetched.
                        _singleCurrentCount = _singleFailCount + _singleSuccessCount;
                        var curTaskInfo = "共" + _singleMaxCount + "张图片，已上传" + _singleSuccessCount + "张，失败" + _singleFailCount + "张";
                        if (_singleCurrentCount >= _singleMaxCount)
                        {
                            this.SetPicMoveItemViewEntity(_singleSuccessCount, _singleFailCount, true);
                            UpdateUploadTaskDetail(_itemId, _singleFailCount, _singleSuccessCount);
                            // Invoke is synchronous and happens while _lock is held, so the UI
                            // handler runs here, and the next product may be started and its
                            // counters reset here too. _currentCount is advanced only after that
                            // returns.
                            this.EndProgressSafe(_singleCurrentCount, curTaskInfo, _picMoveItemViewEntity);
                            _currentCount++;
                            if (_currentCount >= _maxCount)
                            {
                                this.EndAllProgressSafe();
                            }
                        }
                        else
                        {
                            this.SetPicMoveItemViewEntity(_singleSuccessCount, _singleFailCount, false);
                            // The progress value passed is the success count, not the
                            // success-plus-failure total.
                            this.SetCurrentProgressSafe(_singleSuccessCount, curTaskInfo, _picMoveItemViewEntity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the product's outcome into its upload task record; nothing happens for ids of
        /// zero or below or when no record exists.
        /// </summary>
        private void UpdateUploadTaskDetail(int itemId, int failCount, int successCount)
        {
            if (itemId > 0)
            {
                var uploadTaskDetail = _quaveZaPicMoveDao.GetUploadTaskDetailByItemId(itemId);
                if (uploadTaskDetail != null)
                {
                    // Any failure gives state 2 with both counts, e.g. 9 uploaded and 3 failed
                    // gives "搬家成功9张图片，失败3张"; no failures gives state 3.
                    if (failCount > 0)
                    {
                        uploadTaskDetail.MoveState = 2;
                        uploadTaskDetail.MoveFailMsg = "搬家成功" + successCount + "张图片，失败" + failCount + "张";
                    }
                    else
                    {
                        uploadTaskDetail.MoveState = 3;
                        uploadTaskDetail.MoveFailMsg = "搬家成功";
                    }
                    _quaveZaPicMoveDao.UpdateUploadTaskDetail(uploadTaskDetail);
                }
            }
        }

        /// <summary>
        /// Sets the move state and message on the shared view entity of the current product;
        /// isComplete chooses between the final states and Moveing.
        /// </summary>
        private void SetPicMoveItemViewEntity(int successCount, int failCount, bool isComplete)
        {
            var msg = string.Empty;
            if (isComplete)
            {
                if (failCount > 0)
                {
                    // Only a finished product with failures gets the "重新搬家" text; every other case
                    // clears it.
                    _picMoveItemViewEntity.MoveState = QuaveZaPicMoveItemViewEntity.MoveStateEnum.PartPicMoveFail;
                    _picMoveItemViewEntity.RegainMoveText = "重新搬家";
                }
                else
                {
                    _picMoveItemViewEntity.MoveState = QuaveZaPicMoveItemViewEntity.MoveStateEnum.MoveSuccess;
                    _picMoveItemViewEntity.RegainMoveText = "";
                }
            }
            else
            {
                _picMoveItemViewEntity.MoveState = QuaveZaPicMoveItemViewEntity.MoveStateEnum.Moveing;
                _picMoveItemViewEntity.RegainMoveText = "";
            }
            // The message always carries both counts, e.g. 4 and 1 gives "搬家成功4张图片，失败1张".
            msg = "搬家成功" + successCount + "张图片，失败" + failCount + "张";
            _picMoveItemViewEntity.MovedMsg = msg;
            _picMoveItemViewEntity.ItemId = _itemId;
        }

        /// <summary>
        /// Makes the stored path absolute by prefixing the application base directory unless it
        /// already starts with it, e.g. "img\a.jpg" becomes BaseDirectory + "img\a.jpg".
        /// </summary>
        private string GetFilePath(string imagePath)
        {
            if (!imagePath.StartsWith(AppDomain.CurrentDomain.BaseDirectory))
            {
                return AppDomain.CurrentDomain.BaseDirectory + imagePath;
            }
            else
            {
                return imagePath;
            }
        }

        #region 委托
        /// <summary>
        /// Delegate types matching the private Set methods, so they can be passed to
        /// Control.Invoke.
        /// </summary>
        private delegate void SetCurrentProgressDel(int curValue, string progressInfo, QuaveZaPicMoveItemViewEntity picMoveItem);
        private delegate void EndProgressChangedDel(int curValue, string progressInfo, QuaveZaPicMoveItemViewEntity picMoveItem);
        private delegate void InitialViewChangedDel(string taskInfo, int maxValue, int minValue);
        private delegate void EndAllProgressChangedDel();
        #endregion

        /// <summary>
        /// Passes the id list straight to the DAO and returns its result.
        /// </summary>
        public IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList)
        {
            return _quaveZaPicMoveDao.GetSpPictruesListByItemIds(itemIdList);
        }
    }
}
