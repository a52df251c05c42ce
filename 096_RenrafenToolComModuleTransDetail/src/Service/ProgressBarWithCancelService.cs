/*
 * Generates a mobile description for each item in a list on background threads, reporting progress
 * and completion to the UI through events. Start hands the item ids to a coordinator thread
 * running CreatMobileDesc, which starts one worker thread per id. It throttles them with a locked
 * counter of live workers compared against PublicParameter.MaxTheadNumForDownPic. Each worker
 * loads the item and its content through the dao, downloads the content pictures and saves a new
 * wireless description. The coordinator then polls until the workers finish, Stop is called or a
 * picture download flags an error, and fires the completion event. Both events are marshalled onto
 * InvokeLabel's thread when the caller is not on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.Dao;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using static Renrafen.ToolBox.Tool.ToolServer;


namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    ///手机详细
    internal class ProgressBarWithCancelService : CommonBaseService, IProgressBarWithCancelService
    {

        #region 变量

        /// <summary>
        /// Static, so one lock object is shared by every instance; it guards only _threadCount.
        /// </summary>
        private static object _lockObj = new object();//锁，处理多线程
        /// <summary>
        /// Live worker count: each worker adds itself on entry and removes itself in its finally
        /// block, and the coordinator compares this count to the thread limit.
        /// </summary>
        private int _threadCount; //线程数
        /// <summary>
        /// Numerator shown by FireProgress; raised by each worker after it finishes an item.
        /// </summary>
        private int _curItemCount; //当前批量上传完成的记录数
        private int _totalItemCount; //总的批量上传记录数
        /// <summary>
        /// Cleared at the start of each run and passed by ref into the picture download, which can
        /// set it; once it is true, the coordinator stops starting workers and stops waiting.
        /// </summary>
        private bool _uccorError; //是否遇到不可恢复的错误

        /// <summary>
        /// Set at the start of a run and cleared by Stop or at the end; workers already running are
        /// not interrupted, only the coordinator's loops check it.
        /// </summary>
        private bool _inExc; // 持续执行的标志
        /// <summary>
        /// One map per run, recreated in CreatMobileDesc and shared by ref across all workers'
        /// picture downloads.
        /// </summary>
        private Dictionary<string, string> _picMovedUrls; // 存取迁移过的图片Url地址

        /// <summary>
        /// 通用的dao
        /// </summary>
        private ICommonTransDetailDao _commonTransDetailDao;

        #endregion

        #region 线程处理

        //线程数
        private int ThreadCount
        {
            get { return _threadCount; }
        }


        /// <summary>
        /// 初始化线程
        /// </summary>
        private void IntialThread()
        {
            lock (_lockObj)
            {
                _threadCount = 0;
            }
        }

        /// <summary>
        /// 增加线程
        /// </summary>
        private void AddThread()
        {
            lock (_lockObj)
            {
                _threadCount++;
            }
        }

        /// <summary>
        /// 减少一个线程
        /// </summary>
        private void RemoveThread()
        {
            lock (_lockObj)
            {
                _threadCount--;
            }
        }

        #endregion

        #region 事件声明

        //进度变更事件
        public event MobileDescChangedEventHandler ProgressChangedEvent;

        //完成事件
        public event MoblieCompletedEventHandler CompletedEvent;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="commonTransDetailDao">通用的dao</param>
        public ProgressBarWithCancelService(ICommonTransDetailDao commonTransDetailDao)
        {
            _commonTransDetailDao = commonTransDetailDao;

            RegisterDao(_commonTransDetailDao);
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="itemIdList"></param>
        public void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList)
        {
            // The work runs off the caller's thread, so Start returns at once and results arrive
            // only through ProgressChangedEvent and CompletedEvent.
            Thread t = new Thread(CreatMobileDesc);

            MobileFileInfo fileInfoStart = new MobileFileInfo();
            fileInfoStart.ItemIdList = itemIdList;
            fileInfoStart.RowIndexList = rowIndexList;
            fileInfoStart.BatchEditTypeList = batchEditTypeList;

            t.Start(fileInfoStart);

        }
        #endregion

        #region 辅助方法

        /// <summary>
        ///    生成手机详情
        /// </summary>
        /// <param name="fileObj"></param>
        private void CreatMobileDesc(object fileObj)
        {

            try
            {
                ConfigData.SetUserConfig("AppConfig", "ExportTaobao", "CsvType", "5");

                // Reset before the loop so that a Stop or error from an earlier run does not end
                // this one immediately.
                _inExc = true;
                _uccorError = false;

                // If the argument is not a MobileFileInfo, the next line throws; the outer catch
                // still logs the error and fires completion.
                MobileFileInfo fileInfo = fileObj as MobileFileInfo;
                List<int> itemIdList = fileInfo.ItemIdList;

                List<Sp_itemContent> spItemContent = new List<Sp_itemContent>();

                _picMovedUrls = new Dictionary<string, string>();

                int maxThreadNum = PublicParameter.MaxTheadNumForDownPic;

                for (int i = 0; i < itemIdList.Count; i++)
                {

                    // Progress denominator; the same value on every pass, set before any worker
                    // starts.
                    _totalItemCount = itemIdList.Count;

                    if (_uccorError) break;
                    if (!_inExc) break;
                    // Throttle: with a limit of 3 and 3 workers alive, this waits in 1-second
                    // steps until one finishes, firing progress each pass so the animation keeps
                    // moving.
                    while ((ThreadCount >= maxThreadNum) && (_uccorError == false))
                    {
                        if (_uccorError || !_inExc) break;

                        FireProgress();
                        Thread.Sleep(1000);//休眠1s
                    }

                    if (_uccorError || !_inExc) break;

                    try
                    {

                        FireProgress();

                        //构造器传入的参数只能是Object类型，然后下面线程里在转为所需类型，加开线程执行
                        Thread t = new Thread(DownloadItemContentPicAndCreateMobileDesc) { IsBackground = true };

                        // ParameterizedThreadStart takes an object, so the id is boxed here and
                        // unboxed in the worker.
                        t.Start(itemIdList[i]);
                    }
                    //处理调用异步线程执行查询任务时抛出的异常
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                }

                // Gives the last workers started time to run AddThread; otherwise ThreadCount
                // could still read 0 and the wait loop below would end before they register.
                Thread.Sleep(1000);

                //持续等待异步线程运行完毕（或出错跳出），向控件返回查询进度
                while (ThreadCount > 0 && _uccorError == false && _inExc == true)
                {
                    FireProgress();
                    Thread.Sleep(500);
                }

                // Cleared before completion so the run counts as finished even when it ends
                // normally.
                _inExc = false;
                FireCompletedThreadSafe();


            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

                // Completion is fired on failure too, so a UI waiting for it is not left hanging.
                _inExc = false;
                FireCompletedThreadSafe();

            }
            finally
            {
                //释放线程资源
                Thread.CurrentThread.Abort();
            }

        }



        /// <summary>
        /// 下载附图并生成新的手机详情
        /// </summary>
        /// <param name="obj"> </param>
        private void DownloadItemContentPicAndCreateMobileDesc(object obj)
        {
            AddThread();
            try
            {
                int itemId = (int)obj;

                Sp_item spItem = _commonTransDetailDao.GetItem(itemId);
                Sp_itemContent spItemContent = _commonTransDetailDao.GetItemContent(itemId);

                // Items missing content, or missing a name, are skipped but still counted as done
                // below.
                if (spItemContent != null && !string.IsNullOrEmpty(spItemContent.Content) && spItem != null && !string.IsNullOrEmpty(spItem.Name))
                {
                    GetMobileDesc(spItemContent, spItem);
                }

                // An item whose processing throws never reaches this line, so it is not counted
                // toward progress.
                _curItemCount++;

            }
            catch (Exception ex)
            {

                Log.WriteLog("生成手机详情失败", ex);
            }
            finally
            {
                // In finally, so a failing worker still frees its slot for the throttle loop.
                RemoveThread();
                Thread.CurrentThread.Abort();

            }
        }

        /// <summary>
        /// 获取手机描述（下载宝描图片到本地）
        /// </summary>
        /// <param name="spItemContent"></param>
        /// <param name="item"></param>
        private void GetMobileDesc(Sp_itemContent spItemContent, Sp_item item)
        {
            string isNewCreateMobileDesc = ConfigData.GetUserConfig("AppConfig", "MobileDesc", "IsNewCreateMobileDesc", "true");

            // Builds the description when automatic conversion is switched off, or when no
            // wireless description exists yet; otherwise the item is left untouched and nothing is
            // saved.
            if (!DataConvert.ToBoolean(isNewCreateMobileDesc) || string.IsNullOrEmpty(spItemContent.Wirelessdesc))//是否自动将详情转换为手机详情
            {
                string picSaveLocalPath = AppConfig.CurrentDomainDirectory + @"pic\" + ToolCode + @"\";//本机图片存放路径 

                string webSiteDirectory = AppConfig.CurrentDomainDirectory + @"pic\MoblePic\" + ToolCode + @"\";

                //为了杜绝不合法字符出现在图片名字里，通过截取明文中文名字的后10位，然后再与itemId组合起来
                string itemNameChinese = GetChineseStr(item.Name).Trim().Replace(" ", "").Replace("　", "").Replace("/", "").Replace(@"\", "").Replace(":", "").Replace("*", "").Replace("?", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", "").Replace("#", "");

                if (itemNameChinese.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    // If any invalid character still remains, the folder is named after the id
                    // alone.
                    picSaveLocalPath = picSaveLocalPath + item.Id + @"\";
                }
                else if (itemNameChinese.Length <= 10)
                {
                    picSaveLocalPath = picSaveLocalPath + itemNameChinese + item.Id + @"\";
                }
                else
                {
                    // Example: a 14-character name for item 57 gives its last 10 characters
                    // followed by "57" as the folder.
                    picSaveLocalPath = picSaveLocalPath + itemNameChinese.Substring(itemNameChinese.Length - 10, 10) + item.Id + @"\";
                }

                // The same instance is passed to both the download and the description build
                // below.
                Dictionary<string, string> imgTag = new Dictionary<string, string>();


                string content = string.Empty;

                content = spItemContent.Content;
                if (!string.IsNullOrEmpty(content))
                {
                    if (content.Contains(item.Showurl))
                    {
                        // Only for these two hosts is the item's show URL removed from the content
                        // before pictures are downloaded.
                        if (item.Showurl.Contains("1688.com") || item.Showurl.Contains("yangkeduo.com"))
                        {
                            content = content.Replace(item.Showurl, "");//替换掉商品下载的时候详情中包含的url
                        }
                    }
                    // The ref arguments share the moved-URL map across workers and let the
                    // download set the error flag that stops the coordinator.
                    content = DownloadContentPic.DownloadItemContentPic(item.Id, content, picSaveLocalPath, false, false, ref _picMovedUrls, ref _uccorError, null, imgTag);//nativeId 取值的地方

                    // These settings are read again for every item, so a change takes effect on
                    // the next item.
                    bool createType = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "WirelessDesc", "CreateType", "false"));
                    bool isFilterChar = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "WirelessDesc", "IsFilterChar", "false"));
                    string filterChar = ConfigData.GetUserConfig("AppConfig", "WirelessDesc", "FilterChar", "军队,警察,治愈,淘宝");


                    string dets = DownloadContentPic.GetMobileDesc(item.Id, content, webSiteDirectory, imgTag, createType, isFilterChar, filterChar);

                    // An empty result leaves the old Wirelessdesc as it is; the content row is
                    // still saved below.
                    if (!string.IsNullOrEmpty(dets))
                    {
                        dets = "<wapDesc>" + dets + "</wapDesc>";
                        spItemContent.Wirelessdesc = dets;
                    }
                }
                _commonTransDetailDao.UpdateSpItemContent(spItemContent);

            }
        }

        private int _curCount;

        /// <summary>
        /// 触发进度条控件事件，并设定控件的值
        /// </summary>
        private void FireProgress()
        {

            // Animation counter cycles 1, 2 … 15, 0, 1 …; the task text shows that many '>'
            // characters.
            if (_curCount >= 15)
            {
                _curCount = 0;
            }
            else
            {
                _curCount++;
            }

            string ladstr = string.Empty;

            for (int i = 0; i < _curCount; i++)
            {
                ladstr += ">";
            }

            //进度条最大值
            int curMaxCount = _totalItemCount;

            //进度条迄今为止进度值
            int curCompleteCount = _curItemCount;

            //给进度条的最大值 
            if (curMaxCount <= 0)
            {
                // A zero maximum, before any total is set, is shown as 1 so the bar stays valid.
                curMaxCount = 1;
            }

            // Clamped so the remaining count shown is never negative.
            if (curCompleteCount > curMaxCount)
            {
                curCompleteCount = curMaxCount;
            }


            //任务栏信息
            string taskInfo = "正在生成手机详情，请耐心等候" + ladstr;

            //进度条信息
            string proInfo = string.Format("共{0}条商品需要生成，已生成{1}条，剩余{2}条", curMaxCount, curCompleteCount, curMaxCount - curCompleteCount);


            FireProgressChangedThreadSafe(curMaxCount, curCompleteCount, proInfo, taskInfo);
        }

        /// <summary>
        /// 获取字符串里面的所有中文字符（也就是字符编码在4E00-9FA5之间的字符） 
        /// </summary>
        /// <param name="str"> 输入字符串 </param>
        /// <returns> 中文字符串 </returns>
        private string GetChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            // Joins every run of characters in U+4E00–U+9FA5; for example "ab中文cd字" gives "中文字".
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"[\u4E00-\u9FA5]+");
            System.Text.RegularExpressions.MatchCollection mc;
            mc = re.Matches(str, 0);

            if (mc.Count <= 0)
            {
                return string.Empty;
            }
            string strRe = string.Empty;
            for (int i = 0; i < mc.Count; i++)
            {
                strRe += mc[i].Value;
            }
            return strRe;
        }

        /// <summary>
        /// 触发完成事件
        /// </summary>
        private void FireCompleted()
        {

            if (CompletedEvent != null)
            {
                // Runs the handlers on the calling thread; FireCompletedThreadSafe makes that the
                // UI thread.
                CompletedEvent();
            }
        }

        /// <summary>
        /// 触发完成事件(线程安全)
        /// </summary>
        private void FireCompletedThreadSafe()
        {

            //提醒：注意这里有UI控件，因此要注意UI控件跨线程引发错误的问题，所有这里判断了转播所在的线程是不是主线程，是的话，就可以通知控件
            //否则这里需要用Invoke方法触发控件
            if (InvokeLabel.InvokeRequired)
            {
                MoblieCompletedEventHandler method = FireCompleted;
                // Control.Invoke is synchronous: the background thread waits until the UI thread
                // has run the handlers.
                InvokeLabel.Invoke(method);
                return;
            }
            FireCompleted();
        }

        /// <summary>
        /// 触发进度条控件事件，并设定控件的值
        /// </summary>
        /// <param name="maxValue">进度条最大值</param>
        /// <param name="currentValue">进度条迄今为止进度值</param>
        /// <param name="currentProgressInfo">进度条信息</param>
        /// <param name="taskinfo">任务栏信息</param>
        private void FireProgressChanged(int maxValue, int currentValue, string currentProgressInfo, string taskinfo)
        {
            if (ProgressChangedEvent != null)
            {
                //使用委托转播函数
                ProgressChangedEvent(maxValue, currentValue, currentProgressInfo, taskinfo);
            }
        }

        /// <summary>
        /// 触发进度条控件事件，并设定控件的值(线程安全)
        /// </summary>
        /// <param name="maxValue">进度条最大值</param>
        /// <param name="currentValue">进度条迄今为止进度值</param>
        /// <param name="currentProgressInfo">进度条信息</param>
        /// <param name="taskinfo">任务栏信息</param>
        private void FireProgressChangedThreadSafe(int maxValue, int currentValue, string currentProgressInfo, string taskinfo)
        {

            //提醒：注意这里有UI控件，因此要注意UI控件跨线程引发错误的问题，所有这里判断了转播所在的线程是不是主线程，是的话，就可以通知控件
            //否则这里需要用Invoke方法触发控件
            if (InvokeLabel.InvokeRequired)
            {
                MobileDescChangedEventHandler method = FireProgressChanged;
                // Arguments pass through Invoke in the delegate's parameter order.
                InvokeLabel.Invoke(method, maxValue, currentValue, currentProgressInfo, taskinfo);
                return;
            }
            FireProgressChanged(maxValue, currentValue, currentProgressInfo, taskinfo);
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // Only sets the flag; the coordinator sees it at its next check and then fires
            // completion, while running workers finish their current item.
            _inExc = false;
        }
        #endregion
    }

    /// <summary>
    ///    上次文件信息
    /// </summary>
    internal class MobileFileInfo
    {
        /// <summary>
        ///   存放商品Id
        /// </summary>
        public List<int> ItemIdList { get; set; }

        /// <summary>
        ///   存放行号集合
        /// </summary>
        public List<int> RowIndexList { get; set; }

        /// <summary>
        ///    批量改声操作类型集合
        /// </summary>
        public IList<int> BatchEditTypeList { get; set; }

    }
}
