/*
 * Downloads the description images of a set of products on a background coordinator thread and
 * starts one worker thread per product, capping how many workers run at once. Each worker rewrites
 * the product's description content and saves it back through the DAO. The coordinator copies the
 * request options into instance fields that every worker reads, tracks live workers with a counter
 * guarded by _lockObj, and polls that counter while raising progress events, which are marshalled
 * through InvokeLabel when InvokeRequired. A worker error sets _uccorError and Stop clears _inExc,
 * and either one ends the loop; the completion event is raised only when the run was not stopped.
 * A separate method trades an OAuth authorization code for a token by posting to Weibo.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using System.Drawing.Imaging;

using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.Upload;

#endregion

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class PicWaterMarkUcService : BaseService, IPicWaterMarkUcService
    {
        #region Fields

        /// <summary>
        /// Supplies the product list and persists rewritten content; it is also registered with the
        /// base service in the constructor.
        /// </summary>
        private IPicWaterMarkUcDao _picWaterMarkUcDao;
        /// <summary>
        /// These delegates let worker-thread calls be re-run on InvokeLabel's thread through
        /// Invoke.
        /// </summary>
        private delegate void FireImportCompletedDel(int successCount, int failureCount);
        private delegate void FireProgressChangedDel(PhotoBarViewEntity viewEntity);
        private delegate void UpdateContentFactDel(int itemId, string content);
        #endregion


        /// <summary>
        /// The coordinator polls this live-worker count to throttle new workers and to wait for
        /// running ones to drain.
        /// </summary>
        private int ThreadCount
        {
            get {
                return _threadCount;
            }
        }

        /// <summary>
        /// Resets the live-worker count at the start of each run so a count left over from an
        /// earlier run cannot block new workers.
        /// </summary>
        private void IntialThread()
        {
            bool flag = false;
            object temp = null;
            try
            {
                // The ref flag is set only if the lock was actually taken, so the finally block
                // releases it only in that case.
                Monitor.Enter(temp = _lockObj, ref flag);
                _threadCount = 0;
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(temp);
                }
            }
        }

        /// <summary>
        /// Each worker calls this first, so the coordinator counts it as running.
        /// </summary>
        private void AddThread()
        {
            bool flag = false;
            object temp = null;
            try
            {
                Monitor.Enter(temp = _lockObj, ref flag);
                _threadCount++;
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(temp);
                }
            }
        }

        /// <summary>
        /// Each worker calls this from its finally block, so the count drops even when the worker
        /// fails.
        /// </summary>
        private void RemoveThread()
        {
            bool flag = false;
            object temp = null;
            try
            {
                Monitor.Enter(temp = _lockObj, ref flag);
                _threadCount--;
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(temp);
                }
            }
        }
        #region Properties

        /// <summary>
        /// _totalItemCount and _finishItemCount feed the progress bar, and _finishItemCount is
        /// raised once per worker.
        /// </summary>
        private int _totalItemCount;
        private int _finishItemCount;
        private int _successCount;
        private bool _isFangBaohu;
        private bool _isProtectPic;
        private bool _isPicAddWater;
        private int _threadCount;
        /// <summary>
        /// Recreated for each run and passed by ref to every worker's image download, so all
        /// workers of one run share it.
        /// </summary>
        private Dictionary<string, string> _picMovedUrls;
        
        /// <summary>
        /// Static, so every instance of this service shares the same lock and therefore serializes
        /// its counter updates.
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// True from the start of DownLoadPhoto until Stop or the end of the run clears it.
        /// </summary>
        public bool InExc
        {
            get
            {
                return _inExc;
            }
        }

        #endregion

        /// <summary>
        /// 构造
        /// <param name="pictureWaterMarkUcDao"></param>
        /// </summary>
        public PicWaterMarkUcService(IPicWaterMarkUcDao pictureWaterMarkUcDao)
        {
            _picWaterMarkUcDao = pictureWaterMarkUcDao;
            RegisterDao(_picWaterMarkUcDao);
        }

        #region Events

        public event DownCompletedEventHandler DownCompleted;

        /// <summary>
        /// Always reached through UpdateContentThreadSafe, so when a worker calls it the DAO write
        /// runs on InvokeLabel's thread.
        /// </summary>
        private void UpdateContentFact(int itemId, string content)
        {
            _picWaterMarkUcDao.UpdatePhotoContent(itemId, content);
        }

        /// <summary>
        /// Invoke blocks the calling thread until the handler has run on the UI thread.
        /// </summary>
        private void FireImportCompletedThreadSafe(int successCount, int failureCount)
        {
            if (InvokeLabel.InvokeRequired)
            {
                FireImportCompletedDel del = new FireImportCompletedDel(FireImportCompleted);
                InvokeLabel.Invoke(del, new object[] { successCount, failureCount });
            }
            else
            {
                FireImportCompleted(successCount, failureCount);
            }
        }

        private void UpdateContentThreadSafe(int itemId, string content)
        {
            if (InvokeLabel.InvokeRequired)
            {
                UpdateContentFactDel del = new UpdateContentFactDel(UpdateContentFact);
                InvokeLabel.Invoke(del, new object[] { itemId,content});
            }
            else
            {
                UpdateContentFact(itemId, content);
            }
        }

        private void FireImportCompleted(int successCount, int failureCount)
        {
            // In this class the third argument is always false.
            if (this.DownCompleted != null)
                this.DownCompleted(successCount, failureCount, false);
        }
        #endregion

        #region 下载商品描述图片

        /// <summary>
        /// 下载商品描述图片
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="photoPath"></param>
        /// <param name="isFangBaohu"></param>
        /// <param name="isPicAddWater"></param>
        /// <param name="addWaterMarkEntity"></param>
        /// <param name="isProtectPic"></param>
        public void StartDownPhoto(List<int> itemIdList, string photoPath,
            bool isFangBaohu, bool isPicAddWater, AddWaterMarkEntity addWaterMarkEntity, bool isProtectPic)
        {
            // The options are packed into one object because a thread start accepts a single
            // parameter, and the method returns without waiting for the download.
            DownContentPicViewEntity entity = new DownContentPicViewEntity();
            entity.addWaterMarkEntity = addWaterMarkEntity;
            entity.photoPath = photoPath;
            entity.itemIdList = itemIdList;
            entity.isFangBaohu = isFangBaohu;
            entity.isPicAddWater = isPicAddWater;
            entity.isProtectPic = isProtectPic;

            // A background thread does not keep the process alive after the UI closes.
            Thread thread = new Thread(this.DownLoadPhoto);
            thread.IsBackground = true;
            thread.Start(entity);
        }

        /// <summary>
        /// Animation step for the trail of "&gt;" characters in the progress text.
        /// </summary>
        private int _curCount;

        /// <summary>
        /// Counts 0 to 15 and then wraps, so the "&gt;" trail grows to 15 characters and restarts.
        /// For example, a value of 15 becomes 0, which gives an empty trail.
        /// </summary>
        private void FireProgress()
        {
            if (_curCount >= 15)
            {
                _curCount = 0;
            }
            else
            {
                _curCount++;
            }

            string msg = string.Empty;

            for (int i = 0; i < _curCount; i++)
            {
                msg = msg + ">";
            }

            int max = _totalItemCount;
            int cur = _finishItemCount;
            // Clamping keeps the bar valid: a total of 0 becomes a maximum of 1, and a finished
            // count above the total is capped at the total.
            if (max <= 0)
            {
                max = 1;
            }

            if (cur > max)
            {
                cur = max;
            }

            PhotoBarViewEntity entity = new PhotoBarViewEntity();
            entity.TaskInfo = "正在下载商品描述图片，请稍候" + msg;
            entity.MaxValue = max;
            entity.CurValue = cur;
            // For example, with a maximum of 10 and 4 finished, the text reports 10 products, 4
            // done and 6 remaining.
            entity.ProgressInfo = string.Format("共{0}条商品，已下载{1}条商品的描述图片，还有{2}条商品的描述图片未完成下载", entity.MaxValue, entity.CurValue, entity.MaxValue - entity.CurValue);
            FireProgressChangedThreadSafe(entity);
        }


        public event ProgressWaterChangedEventHandler ProgressChanged;

        private void FireProgressChanged(PhotoBarViewEntity viewEntity)
        {
            if (this.ProgressChanged != null)
                this.ProgressChanged(viewEntity);
        }

        private void FireProgressChangedThreadSafe(PhotoBarViewEntity viewEntity)
        {
            if (InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel del = new FireProgressChangedDel(FireProgressChanged);
                InvokeLabel.Invoke(del, new object[] { viewEntity });
            }
            else
            {
                FireProgressChanged(viewEntity);
            }
        }
        /// <summary>
        /// Set by any worker, through DownloadContentPic, to stop the coordinator from starting
        /// more workers and to keep results from being saved.
        /// </summary>
        private bool _inExc;
        private bool _uccorError;  
        private AddWaterMarkEntity _addWaterMarkEntity;

        private string _photoPath = string.Empty;

        private void DownLoadPhoto(object fileObj)
        {
            // Set before anything else so that a Stop call made during setup is seen by the loop.
            _inExc = true;
            _uccorError = false;
            _successCount = 0;
            int successCount = 0;
            int totalCount = 0;
            try
            {
                DownContentPicViewEntity entity = fileObj as DownContentPicViewEntity;
                IList<int> itemIdList = entity.itemIdList;
                _isProtectPic = entity.isProtectPic;
                _photoPath = entity.photoPath;
                // Ensures a trailing separator so file names can be appended directly to the
                // folder path.
                _photoPath = _photoPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? _photoPath : _photoPath + Path.DirectorySeparatorChar;
                _isPicAddWater = entity.isPicAddWater;
                _isFangBaohu = entity.isFangBaohu;
                _addWaterMarkEntity = entity.addWaterMarkEntity;
                if (!Directory.Exists(_photoPath))
                {
                    Directory.CreateDirectory(_photoPath);
                }
                string loginName = CurrentLoginUser.UserName;
                try
                {
                    List<DownPicItem> list = new List<DownPicItem>();
                    // A null or empty id list leaves the list empty and totalCount at 0, so the
                    // run reports 0 successes and 0 failures.
                    if (itemIdList != null && itemIdList.Count > 0)
                    {
                        list = _picWaterMarkUcDao.GetProductList(loginName, itemIdList);
                    }
                    

                    if (list != null)
                    {
                        totalCount = list.Count;
                    }

                    if (list != null && list.Count > 0)
                    {
                        if (!Directory.Exists(_photoPath))
                        {
                            Directory.CreateDirectory(_photoPath);
                        }

                        IntialThread();
                        _totalItemCount = totalCount;
                        _finishItemCount = 0;
                        _picMovedUrls = new Dictionary<string, string>();

                        // Anti-blocking mode allows only 2 concurrent workers; otherwise the
                        // configured maximum applies.
                        int maxTheadNum = 2;
                        if (!_isFangBaohu)
                        {
                            maxTheadNum = PublicParameter.MaxTheadNumForDownPic;
                        }

                        for (int i = 0; i < totalCount; i++)
                        {
                            if (_uccorError)
                            {
                                break;
                            }

                            if (!_inExc)
                            {
                                break;
                            }

                            // Blocks while the cap is reached. For example, with a cap of 2 and
                            // two live workers, it fires progress once a second until one worker
                            // finishes. This wait does not check _inExc, so the test below
                            // re-checks it.
                            while (this.ThreadCount >= maxTheadNum && !_uccorError)
                            {
                                this.FireProgress();
                                Thread.Sleep(1000);
                            }

                            if (_uccorError||!_inExc)
                            {
                                break;
                            }

                            try
                            {
                                this.FireProgress();
                                Thread thread = new Thread(this.DownloadItemContentPic);
                                thread.IsBackground = true;
                                thread.Start(list[i]);
                            }
                            catch (Exception ex)
                            {
                                // A failure to start one worker is logged and the loop continues
                                // with the next item.
                                Log.WriteLog(ex);
                                //no cover
                            }
                        }

                        // Gives the most recently started workers time to register through
                        // AddThread before the drain loop tests whether any workers are still
                        // running.
                        Thread.Sleep(1000);

                        // Waits for live workers to finish but also exits on an error or a Stop,
                        // so completion can be reported while workers are still running.
                        while (ThreadCount > 0&&!_uccorError&&_inExc)
                        {
                            FireProgress();
                            Thread.Sleep(500);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    //no cover
                }

                // Failures are derived from the total. For example, 10 products with 7 saved
                // report 3 failures.
                successCount = _successCount;
                // When Stop has already cleared the flag, no completion event is raised.
                if (_inExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(successCount, totalCount - successCount);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                //no cover
                if (_inExc)
                {
                    successCount = _successCount;
                    _inExc = false;
                    FireImportCompletedThreadSafe(successCount, totalCount - successCount);
                }
            }
            finally
            {
                // Aborts the coordinator thread when it is not the UI thread.
                if (InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Runs once per product on its own thread and reads the options that the coordinator
        /// stored in instance fields.
        /// </summary>
        private void DownloadItemContentPic(object obj)
        {
            AddThread();
            try
            {
                DownPicItem entity = obj as DownPicItem;
                // A missing item or an empty description still counts as finished but not as a
                // success.
                if (entity != null && !string.IsNullOrEmpty(entity.Content))
                {
                    // A fresh dictionary for each item is passed to the image download and then to
                    // ProtectPic.
                    Dictionary<string, string> protectPicList=new Dictionary<string,string>();
                    //下载商品描述图片（含保护图片）
                    entity.Content = DownloadContentPic.DownloadItemContentPic(entity.Id, entity.Content,
                        _photoPath, _isFangBaohu,
                        _isPicAddWater, ref _picMovedUrls,ref _uccorError,_addWaterMarkEntity,protectPicList);

                    if (_isProtectPic)
                    {
                        //下载含保护的图片（无辜防封）
                        entity.Content =DownloadContentPic.ProtectPic(entity.Content, protectPicList);              
                    }

                     //更新商品描述信息（无辜防封）
                     if(!_uccorError)
                     {
                        // Content is saved and counted only while no error has been flagged, and
                        // the increment is interlocked because workers run concurrently.
                        UpdateContentThreadSafe(entity.Id, entity.Content);
                        Interlocked.Increment(ref _successCount);
                    }                   
                }
            }
            catch (Exception ex)
            {
                // Logging is wrapped so that a failure while logging cannot escape before the
                // finally block runs.
                try
                {
                    Log.WriteLog("下载商品描述图片失败", ex);
                }
                catch
                {
                }
            }
            finally
            {
                // Runs on every path, so the progress count and the live-worker count stay in step
                // with the workers that have ended.
                _finishItemCount++;
                RemoveThread();
                Thread.CurrentThread.Abort();
            }
        }
        #endregion

        #region 停止下载图片

        //停止下载图片
        public void Stop()
        {
            // Only clears the flag: running workers are not interrupted, but the coordinator
            // starts no new workers and raises no completion event.
            _inExc = false;
        }

        #endregion

        #region 微博图片上传相关方法
        #region 获取token授权码

        /// <summary>
        /// Returns the raw response body, or null when the code is empty or any step throws.
        /// </summary>
        public string GetTokenToCode(string code)
        {
            string result = null;
            try
            {
                if (!string.IsNullOrEmpty(code))
                {
                    string url = "https://api.weibo.com/oauth2/access_token?client_id=YOUR_CLIENT_ID&client_secret=YOUR_CLIENT_SECRET&grant_type=authorization_code&redirect_uri=http://www.redirect.example";
                    // The code goes in the form-encoded body, while the other OAuth parameters are
                    // in the query string.
                    string param = "code=" + code;
                     
                    byte[] postData;
                    postData = Encoding.UTF8.GetBytes(param);
                    CookieContainer cookies = new CookieContainer();
                    HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                    Encoding encoding = Encoding.GetEncoding("gb2312");
                    request.Method = "POST";
                    request.KeepAlive = false;
                    request.AllowAutoRedirect = true;
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.UserAgent = null;
                    request.CookieContainer = cookies;
                    // ContentLength must equal the byte count of the body and is set before the
                    // request stream is opened.
                    request.ContentLength = postData.Length;

                    Stream requestStream = request.GetRequestStream();
                    requestStream.Write(postData, 0, postData.Length);
                    requestStream.Close();

                    HttpWebResponse response = request.GetResponse() as HttpWebResponse;


                    Stream responseStream = response.GetResponseStream();
                    // The response is read as UTF-8.
                    StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
                    result = streamReader.ReadToEnd();
                    streamReader.Close();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取用户授权码出现异常", ex);
            }
            return result;
        }

        #endregion
        #endregion
    }
}
