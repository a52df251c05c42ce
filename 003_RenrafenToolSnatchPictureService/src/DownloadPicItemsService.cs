/*
 * Downloads a batch of picture records in the background, saves each image under the application's
 * pic folder, and updates or deletes its database row through the injected DAO. StartDownload
 * starts a coordinator thread, which deals the URLs round-robin to up to five worker threads.
 * Every worker runs its transfers through one static lock, so downloads happen one at a time. Each
 * finished item bumps shared success and fail counters on _singlePicViewEntity, and the item that
 * brings their sum to MaxValue sets _inExc. The coordinator polls for that flag and then raises
 * the end event, while progress events are marshalled to the UI thread through
 * ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using System.Drawing;
using System.Drawing.Imaging;

namespace Renrafen.Tool.SnatchPicture.Service
{
    /// <summary>
    /// 线程参数
    /// </summary>
    internal class ThreadParameters
    {
        public Dictionary<string, string> DicOnlineyKeyAndContent { get; set; }

        public IList<Sp_waitDownloadItem> SpWaitList { get; set; }
    }

    public class ProdSpuInfo
    {
        public string template { get; set; }
        public string describeMap { get; set; }
        public string categoryPath { get; set; }
    }

    /// <summary>
    /// 获取html属性
    /// </summary>
    public class descHtml
    {
        public DataJson data { get; set; }
    }

    /// <summary>
    /// 获取html属性
    /// </summary>
    public class DataJson
    {
        public string html { get; set; }
    }


    /// <summary>
    /// 单个图片下载服务
    /// </summary>
    public class DownloadPicItemsService : IDownloadPicItemsService, IServiceBase
    {   
        /// <summary>
        /// Static, so it serialises DownLoadPicture calls across every worker thread and every
        /// instance of this service; conversion and database work run outside it.
        /// </summary>
        private static readonly object _objecLock = new object(); //PC端下载加锁

        /// <summary>
        /// Per-instance lock guarding SuccessCount, FailCount and CurValue on _singlePicViewEntity,
        /// which all the worker threads of a batch update.
        /// </summary>
        private readonly object _countLock = new object();

        //下载发生异常
        private bool _inExc = false;

        #region 事件

        /// <summary>
        /// 图片下载进度变化
        /// </summary>
        public event ProgressChangedEventHandler DownloadSinglePicInfoProgressChanged;

        /// <summary>
        /// 图片下载结束
        /// </summary>
        public event DownloadEndEventHandler DownloadSinglePicEnd;

        public event InitialViewPicHander InitialViewPic;

        /// <summary>
        /// 线程安全调用
        /// </summary>
        /// <param name="viewEntity"></param>
        private void InitialViewPicThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // ToolServer.InvokeLabel is used only to reach the UI thread. Invoke runs the handler
            // there synchronously, so the calling thread waits until subscribers return.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                var dd = new InitialViewPicDel(FireInitialViewPic);
                ToolServer.InvokeLabel.Invoke(dd, viewEntity);
            }
            else
            {
                FireInitialViewPic(viewEntity);
            }
        }

        /// <summary>
        /// Handlers run on whichever thread calls this; the ThreadSafe wrappers are what route the
        /// call to the UI thread.
        /// </summary>
        private void FireInitialViewPic(ProgressBarViewEntity viewEntity)
        {
            if (InitialViewPic != null)
            {
                InitialViewPic(viewEntity);
            }
        }

        private void FireDownloadSinglePicEndThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // The flag doubles as a one-shot guard: it is cleared before raising, and the event is
            // skipped entirely when the batch never reached its end.
            if (_inExc)
            {
                _inExc = false;
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    var dd = new FireDownloadEndDel(FireDownloadSinglePicEnd);
                    ToolServer.InvokeLabel.Invoke(dd, viewEntity);
                }
                else
                {
                    FireDownloadSinglePicEnd(viewEntity);
                }
            }
        }


        /// <summary>
        /// Called by every worker after each item, always with the same _singlePicViewEntity
        /// instance.
        /// </summary>
        private void FireDownloadSinglePicProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                var dd = new FireProgressChangedDel(FireDownloadSinglePicProgressChanged);
                ToolServer.InvokeLabel.Invoke(dd, viewEntity);
            }
            else
            {
                FireDownloadSinglePicProgressChanged(viewEntity);
            }
        }
        

        private void FireDownloadSinglePicProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (DownloadSinglePicInfoProgressChanged != null)
            {
                DownloadSinglePicInfoProgressChanged(viewEntity);
            }
        }

        private void FireDownloadSinglePicEnd(ProgressBarViewEntity viewEntity)
        {
            if (DownloadSinglePicEnd != null)
            {
                DownloadSinglePicEnd(viewEntity);
            }
        }

        #endregion
        
        private readonly IDownloadPicItemsDao _downloadPicItemsDao;

        private readonly ProgressBarViewEntity _singlePicViewEntity = new ProgressBarViewEntity();
        
        #region 公共方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="downloadPicItemsDao"></param>
        public DownloadPicItemsService(IDownloadPicItemsDao downloadPicItemsDao)
        {
            _downloadPicItemsDao = downloadPicItemsDao;
        }
        
        /// <summary>
        /// 开始下载根目录列表
        /// </summary>
        /// <param name="spnewpicturesList"></param>
        public void StartDownload(IList<Sp_newpictures> spnewpicturesList)
        {
            // Cleared before any thread starts, so a stale true from an earlier batch cannot
            // release the wait loop or stop the workers of this one.
            _inExc = false;
            if (spnewpicturesList != null && spnewpicturesList.Count > 0)
            {
                // MaxValue is the record count; DownloadData sets it again from the URL list,
                // which has the same length.
                _singlePicViewEntity.MaxValue = spnewpicturesList.Count;
                _singlePicViewEntity.SuccessCount = 0;
                _singlePicViewEntity.FailCount = 0;
                _singlePicViewEntity.CurValue = 0;
                _singlePicViewEntity.TaskInfo = "正在下载图片.......";
                // The initial view event is raised directly on the calling thread, before the
                // coordinator thread starts.
                InitialViewPic(_singlePicViewEntity);
                // A background thread lets StartDownload return at once and does not keep the
                // process alive on exit.
                ParameterizedThreadStart threadStart = DownloadData;
                var th = new Thread(threadStart) { IsBackground = true };
                th.Start(spnewpicturesList);
            }
        }

        private void DownloadData(object obj)
        {
            // An argument that is not such a list gives null, which skips both the download and
            // the wait loop.
            var spnewpicturesList = obj as IList<Sp_newpictures>;
            try
            {
                _inExc = false;
                if (spnewpicturesList != null && spnewpicturesList.Count > 0)
                {
                    IList<string> onLineKeyList = new List<string>();
                    // Only each record's Url is passed on; the workers address the database row
                    // again by URL when updating or deleting it.
                    for (int i = 0; i < spnewpicturesList.Count; i++)
                    {
                        onLineKeyList.Add(spnewpicturesList[i].Url);
                    }
                    _singlePicViewEntity.MaxValue = onLineKeyList.Count;
                    _singlePicViewEntity.CurValue = 0;
                    _singlePicViewEntity.SuccessCount = 0;
                    _singlePicViewEntity.FailCount = 0;
                    FireDownloadSinglePicProgressChangedThreadSafe(_singlePicViewEntity);
                    // Download only starts the worker threads and returns at once, so control
                    // reaches the finally block while items are still being fetched.
                    Download(onLineKeyList);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // The list never shrinks, so for a non-empty batch this is a once-a-second poll
                // that ends only when the worker finishing the last item sets _inExc.
                while (spnewpicturesList != null && spnewpicturesList.Count > 0)
                {
                    if (_inExc)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                if (_inExc)
                {
                    // The end event receives null as its view entity, so it carries no counters.
                    FireDownloadSinglePicEndThreadSafe(null);
                }
                // Either check leads to Thread.Abort; a running thread's own state is never
                // Stopped, so the coordinator ends by aborting itself whichever branch is taken.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }
        
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="onlineKeyList"></param>
        private void Download(IList<string> onlineKeyList)
        {
            if (onlineKeyList != null && onlineKeyList.Count > 0)
            {
                IList<string> thOneOnlineKeyList = new List<string>();
                IList<string> thTwoOnlineKeyList = new List<string>();
                IList<string> thThreeOnlineKeyList = new List<string>();
                IList<string> thFourOnlineKeyList = new List<string>();
                IList<string> thFiveOnlineKeyList = new List<string>();
                // Items are dealt round-robin by index. With seven URLs, indices 0 and 5 go to the
                // first list, 1 and 6 to the second, and 2, 3 and 4 to the other three.
                for (int i = 0; i < onlineKeyList.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        thOneOnlineKeyList.Add(onlineKeyList[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        thTwoOnlineKeyList.Add(onlineKeyList[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        thThreeOnlineKeyList.Add(onlineKeyList[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        thFourOnlineKeyList.Add(onlineKeyList[i]);
                    }
                    else
                    {
                        thFiveOnlineKeyList.Add(onlineKeyList[i]);
                    }
                }

                // A thread is started only for a non-empty list, so a batch of fewer than five
                // URLs starts fewer than five workers; each list is read by its one thread only.
                if (thOneOnlineKeyList != null && thOneOnlineKeyList.Count > 0)
                {
                    ParameterizedThreadStart threadStart = BeginDownloadThread;
                    var th = new Thread(threadStart) { IsBackground = true };
                    th.Start(thOneOnlineKeyList);
                }
                if (thTwoOnlineKeyList != null && thTwoOnlineKeyList.Count > 0)
                {
                    ParameterizedThreadStart threadStart = BeginDownloadThread;
                    var th = new Thread(threadStart) { IsBackground = true };
                    th.Start(thTwoOnlineKeyList);
                }
                if (thThreeOnlineKeyList != null && thThreeOnlineKeyList.Count > 0)
                {
                    ParameterizedThreadStart threadStart = BeginDownloadThread;
                    var th = new Thread(threadStart) { IsBackground = true };
                    th.Start(thThreeOnlineKeyList);
                }
                if (thFourOnlineKeyList != null && thFourOnlineKeyList.Count > 0)
                {
                    ParameterizedThreadStart threadStart = BeginDownloadThread;
                    var th = new Thread(threadStart) { IsBackground = true };
                    th.Start(thFourOnlineKeyList);
                }
                if (thFiveOnlineKeyList != null && thFiveOnlineKeyList.Count > 0)
                {
                    ParameterizedThreadStart threadStart = BeginDownloadThread;
                    var th = new Thread(threadStart) { IsBackground = true };
                    th.Start(thFiveOnlineKeyList);
                }
            }
        }


        /// <summary>
        /// 根据入口URL开始下载入口URL对应的图片列表集
        /// </summary>
        /// <param name="obj"></param>
        private void BeginDownloadThread(object obj)
        {
            try
            {
                IList<string> onlineKeyList = obj as IList<string>;
                if (onlineKeyList != null && onlineKeyList.Count > 0)
                {
                    foreach (var onlineKey in onlineKeyList)
                    {
                        // _inExc is set only when the counters reach MaxValue, so this check stops
                        // a worker once the whole batch is counted rather than midway.
                        if (_inExc)
                        {
                            return;
                        }
                        DownloadSingleItem(onlineKey);
                      
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载淘宝商品时出现异常", ex);
            }
            finally
            {
                // As in DownloadData, the running thread's state is not Stopped, so each worker
                // ends by aborting itself.
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 下载单条数据
        /// </summary>
        /// <param name="url"></param>
        private void DownloadSingleItem(string url)
        {
            try
            {
                // An empty URL counts as a failure without any download, which keeps SuccessCount
                // + FailCount in step with MaxValue.
                if (string.IsNullOrEmpty(url))
                {
                    lock (_countLock) _singlePicViewEntity.FailCount += 1;
                }
                else
                {

                    // DownloadPicAndSave also returns true when the image is filtered out and its
                    // row deleted, so such items count as successes.
                    if (DownloadPicAndSave(url))
                    {
                        lock (_countLock) _singlePicViewEntity.SuccessCount += 1;
                    }
                    else
                    {
                        lock (_countLock) _singlePicViewEntity.FailCount += 1;
                    }
                }
                
            }
            catch (Exception ex)
            {
                lock (_countLock) _singlePicViewEntity.FailCount += 1;
                Log.WriteLog(ex);
            }
            finally
            {
                // CurValue is derived from both counters rather than incremented, so it always
                // equals SuccessCount + FailCount. For example, 3 successes and 1 failure give 4.
                // The counters are shared by all five workers, so they are updated and read
                // under _countLock.
                bool reachedEnd;
                lock (_countLock)
                {
                    _singlePicViewEntity.CurValue = _singlePicViewEntity.SuccessCount + _singlePicViewEntity.FailCount;
                    reachedEnd = _singlePicViewEntity.CurValue == _singlePicViewEntity.MaxValue;
                }
                FireDownloadSinglePicProgressChangedThreadSafe(_singlePicViewEntity);
                if (reachedEnd)
                {
                    // Reaching MaxValue releases the coordinator's wait loop and makes the
                    // remaining worker loops return before their next item.
                    _inExc = true;
                }
            }

        }
        
        /// <summary>
        /// 下载图片保存
        /// </summary>
        /// <param name="imageUrl"></param>
        private bool DownloadPicAndSave(string imageUrl)
        {
            Boolean resultBool = true;
            var localpath = string.Empty;
            var localpathUrl = string.Empty;
            var imageOperator = new ImageOperator();
            try
            {
                var newpictures = new Sp_newpictures();
                newpictures.Url = imageUrl;
                // The local file name is derived before the scheme prefix is added; GetFilePath
                // also creates the target directory if needed.
                localpath = GetFilePath(imageUrl);
                if (!imageUrl.StartsWith("http"))
                {
                    imageUrl = "http:" + imageUrl;
                }
                lock (_objecLock)
                {
                    imageOperator.DownLoadPicture(imageUrl, localpath, 60000, 60000);
                }
                // One retry, also under the static lock, when no file appeared after the first
                // attempt.
                if (!File.Exists(localpath)) //如果下载不完整则重新下载
                {
                    lock (_objecLock)
                    {
                        imageOperator.DownLoadPicture(imageUrl, localpath, 60000, 60000);
                    }
                }
                if (File.Exists(localpath))
                {
                    // Stripping CurrentDomainDirectory gives a relative path; with a directory of
                    // <dir>\, <dir>\pic\<code>\<guid>.png becomes pic\<code>\<guid>.png.
                    // localpathUrl then holds whichever form exists, checked first against the
                    // working directory and then against Application.StartupPath, and stays empty
                    // if neither does.
                    localpath = localpath.Replace(AppConfig.CurrentDomainDirectory, string.Empty);//取得相对路径
                    if (File.Exists(localpath))
                    {
                        localpathUrl = localpath;
                    }
                    else
                    {
                        if (File.Exists(Path.Combine(Application.StartupPath, localpath)))
                        {
                            localpathUrl = Path.Combine(Application.StartupPath, localpath);
                        }
                    }
                    // Each conversion re-encodes the downloaded file as JPEG under a new name and
                    // leaves the original in place. The new file goes to the working-directory
                    // path if a file already exists there, otherwise under
                    // Application.StartupPath.
                    if (localpath.ToLower().Contains(".jpg") && localpath.ToLower().Contains(".webp"))
                    {
                        // When both markers appear, only the "_.webp" tail is removed so the name
                        // keeps its .jpg part; the plain .webp branch below swaps the extension
                        // instead.
                        localpath = localpath.Replace("_.webp", string.Empty);
                        var bitmap = (Bitmap)Image.FromFile(localpathUrl);
                        if (File.Exists(localpath))
                        {
                            bitmap.Save(localpath, ImageFormat.Jpeg);
                        }
                        else
                        {
                            bitmap.Save(Path.Combine(Application.StartupPath, localpath), ImageFormat.Jpeg);
                        }
                        bitmap.Dispose();
                    }
                    else if (localpath.ToLower().Contains(".webp"))
                    {
                        localpath = localpath.Replace(".webp", ".jpg");
                        var bitmap = (Bitmap)Image.FromFile(localpathUrl);
                        if (File.Exists(localpath))
                        {
                            bitmap.Save(localpath, ImageFormat.Jpeg);
                        }
                        else
                        {
                            bitmap.Save(Path.Combine(Application.StartupPath, localpath), ImageFormat.Jpeg);
                        }
                        bitmap.Dispose();
                    }

                    else if (localpath.EndsWith(".SS2"))
                    {
                        // .SS2 is matched case-sensitively at the end of the path, unlike the
                        // lower-cased .webp checks, and is swapped for .jpg.
                        localpath = localpath.Replace(".SS2", ".jpg");
                        var bitmap = (Bitmap) Image.FromFile(localpathUrl);
                        if (File.Exists(localpath))
                        {
                            bitmap.Save(localpath, ImageFormat.Jpeg);
                        }
                        else
                        {
                            bitmap.Save(Path.Combine(Application.StartupPath, localpath), ImageFormat.Jpeg);
                        }
                        bitmap.Dispose();
                    }
                    
                    // The stored path is the converted name when a conversion ran, but the checks
                    // below read the originally downloaded file.
                    newpictures.Localpath = localpath;//本地相对路径                    
                    var mybie = new Bitmap(localpathUrl);
                    // A 1×1 pixel image, or one whose decoded format is not enabled in the user
                    // settings, has its row deleted, yet resultBool stays true.
                    if (VerifyPicSuffix(localpathUrl) || (mybie.Width == 1 && mybie.Height == 1))
                    {
                        _downloadPicItemsDao.DeleteSpNewpictrues(imageUrl);
                    }
                    else
                    {
                        _downloadPicItemsDao.UpdateSpNewpictrues(newpictures);
                        resultBool = true;
                    }
                    mybie.Dispose();
                }
                else
                {
                    // No file after two attempts: the row is removed and the item counts as a
                    // failure.
                    _downloadPicItemsDao.DeleteSpNewpictrues(imageUrl);
                    resultBool = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here, including a decoding error or an empty localpathUrl;
                // unlike the missing-file case, the row is left in place.
                resultBool = false;
                Log.WriteLog(ex);
                Log.WriteLog("地址" + localpathUrl + "    url地址" + imageUrl);
            }
            return resultBool;
        }

        /// <summary>
        /// 验证图片是否有关后类
        /// </summary>
        /// <param name="localpathUrl"></param>
        /// <returns>true 是 false 否</returns>
        private bool VerifyPicSuffix(string localpathUrl)
        {
            bool flag = false;
            try
            {
                // Each format flag is read from the user configuration under AppConfig and
                // SnatchPicType, keyed by extension with "false" as the last argument, and
                // converted with DataConvert.ToBoolean.
                bool isDownPicJpg = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType", ".jpg", "false"));
                bool isDownPicJpeg = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType", ".jpeg", "false"));
                bool isDownPicPng = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType", ".png", "false"));
                bool isDownPicBmp = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType", ".bmp", "false"));
                bool isDownPicGif = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType", ".gif", "false"));
                string localSuffix = string.Empty;

                //判断图片类型  
                Image imgSrc = Image.FromFile(localpathUrl);
                // The format comes from the decoded file's RawFormat, not from its name; any
                // format not listed here is treated as "jpg".
                if (imgSrc.RawFormat.Equals(ImageFormat.Jpeg))
                {
                    localSuffix = "jpeg";
                }
                else if (imgSrc.RawFormat.Equals(ImageFormat.Gif))
                {
                    localSuffix = "gif";
                }
                else if (imgSrc.RawFormat.Equals(ImageFormat.Bmp))
                {
                    localSuffix = "bmp";
                }
                else if (imgSrc.RawFormat.Equals(ImageFormat.Png))
                {
                    localSuffix = "png";
                }
                else if (imgSrc.RawFormat.Equals(ImageFormat.Tiff))
                {
                    localSuffix = "tiff";
                }
                else if (imgSrc.RawFormat.Equals(ImageFormat.Icon))
                {
                    localSuffix = "icon";
                }
                else if (imgSrc.RawFormat.Equals(ImageFormat.Wmf))
                {
                    localSuffix = "wmf";
                }
                else
                {
                    localSuffix = "jpg";
                }
                imgSrc.Dispose();
                // With the .jpeg setting off, JPEG data is judged by the .jpg setting instead.
                // Example: a JPEG file with .jpeg off and .jpg on gives "jpg", flag stays false,
                // and the image is kept.
                if (isDownPicJpeg == false && localSuffix == "jpeg")
                {
                    localSuffix = "jpg";
                }
                // True means reject: it is set when the matching setting is off. tiff, icon and
                // wmf have no setting and reach default, so they are always rejected.
                switch (localSuffix)
                {
                    case "jpg":
                        if (isDownPicJpg == false)
                        {
                            flag = true;
                        }
                        break;
                    case "jpeg":
                        if (isDownPicJpeg == false)
                        {
                            flag = true;
                        }
                        break;
                    case "png":
                        if (isDownPicPng == false)
                        {
                            flag = true;
                        }
                        break;
                    case "bmp":
                        if (isDownPicBmp == false)
                        {
                            flag = true;
                        }
                        break;
                    case "gif":
                        if (isDownPicGif == false)
                        {
                            flag = true;
                        }
                        break;
                    default:
                        flag = true;
                        break;

                }
                

            }
            catch (Exception ex)
            {
                // On an error the flag stays false, so an image that cannot be checked is kept.
                Log.WriteLog("验证本地图片类型出错" + ex);
            }
            return flag;

        }
        /// <summary>
        /// 获取物理路径
        /// </summary>
        /// <param name="imageUrl"></param>
        /// <returns></returns>
        private string GetFilePath(string imageUrl)
        {
            var filePath = string.Empty;
            // An empty URL yields an empty path and creates no directory.
            if (!string.IsNullOrEmpty(imageUrl))
            {
                var filePathPrix = GetDirectoryInfo();
                if (!Directory.Exists(filePathPrix))
                {
                    Directory.CreateDirectory(filePathPrix);
                }
                // A new GUID per call gives each concurrent worker a distinct file name; the
                // extension is taken from the URL by GetUrlSuffix.
                string filename = Guid.NewGuid() + GetUrlSuffix(imageUrl);
                filePath = filePathPrix + filename;

            }
            return filePath;
        }

        /// <summary>
        /// 根据url获取后缀
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetUrlSuffix(string url)
        {
            var suffix = string.Empty;
            if (!string.IsNullOrEmpty(url))
            {
                // Takes everything from the last dot anywhere in the URL. Example: //host/a/b.png
                // gives .png, while //host/a/b.jpg?x=12 gives .jpg?x=12, which is longer than five
                // characters, so .jpg is used. A URL with no dot after its first character gets no
                // suffix.
                var point = url.LastIndexOf(".");
                if (point > 0)
                {
                    suffix = url.Substring(point);
                }
                if (suffix.Length > 5)
                {
                    suffix = ".jpg";
                }
            }
            return suffix;
        }

        /// <summary>
        /// 获取文件夹路径
        /// </summary>
        /// <returns></returns>
        private string GetDirectoryInfo()
        {
            var directoryInfo = string.Empty;
            // Avoids a doubled separator whether or not the configured directory ends in one. The
            // result always ends in a separator so a file name can be appended directly.
            if (AppConfig.CurrentDomainDirectory.EndsWith(@"\"))
            {
                directoryInfo = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", CommonData.ToolCode) + Path.DirectorySeparatorChar;
            }
            else
            {
                directoryInfo = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", CommonData.ToolCode) + Path.DirectorySeparatorChar;
            }
            return directoryInfo;
        }

        #endregion
        
        
        /// <summary>
        /// 获取图片列表
        /// </summary>
        /// <param name="itemId">itemId</param>
        /// <returns></returns>
        public IList<Sp_newpictures> GetSpnewpicturesList(int itemId)
        {
            // The read methods go straight to the DAO, with no caching and no thread of their own.
            return _downloadPicItemsDao.GetSpnewpicturesList(itemId);
        }

        /// <summary>
        /// 获取采集数据
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            return _downloadPicItemsDao.GetSpItemList();
        }

        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_newpictures> GetSpnewpicturesList()
        {
            return _downloadPicItemsDao.GetSpnewpicturesList();
        }
        

    }


}
