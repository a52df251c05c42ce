/*
 * Downloads picture URLs for a batch of items from an online item API and stores them as item and
 * picture records through the injected DAO, reporting progress to the UI as it goes.
 * StartDowndload resets the shared progress entity and starts a background coordinator thread
 * (DownloadData). The coordinator counts items already marked done or failed and deals the rest
 * round-robin to up to five worker threads. Each worker fetches one item at a time with retries,
 * collects main, sale-property and description image URLs, filters them by configured file suffix
 * and picture type, saves them, and tallies the outcome under _countLock. The shared _inExc flag
 * is set once the tally reaches the total; it stops the workers, ends the coordinator's wait and
 * lets the end event fire once. Progress and end events are marshalled onto the UI thread through
 * ToolServer.InvokeLabel.
 */
using System;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.SnatchPicture.IService;
using System.Collections.Generic;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using System.Threading;
using Open.Paipai.Response;
using Open.Paipai.Request;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.DbEntity;


namespace Renrafen.Tool.SnatchPicture.Service
{
    /// <summary>
    /// All state for a run lives in instance fields, so two runs started on one instance at the
    /// same time would share the progress entity, the counters and the _inExc flag.
    /// </summary>
    public class DwonloadPaipaiPicService : IDwonloadDetailPicService, IServiceBase
    {
        #region 继承自下载所有商品详细信息类
        #region  进度条与线程绑定事件
        /// <summary>
        /// Both events are raised through the ThreadSafe wrappers, so handlers run on the thread
        /// that owns ToolServer.InvokeLabel.
        /// </summary>
        public event ProgressChangedEventHandler DownloadItemInfoProgressChanged;
        public event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// 引发下载事件
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireDownloadEnd(ProgressBarViewEntity viewEntity)
        {
            // With no handler attached, the end of the run is simply not reported.
            if (DownloadEnd != null)
            {
                DownloadEnd(viewEntity);
            }
        }

        /// <summary>
        /// 引发下载结束事件（线程安全）
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireDownloadEndThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // Only the first call after _inExc has been set gets past this guard. Clearing the
            // flag here means any later call raises nothing, so the end event fires at most once
            // per set.
            if (!_inExc) return;
            _inExc = false;
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDownloadEndDel mi = FireDownloadEnd;
                // Invoke is synchronous, so the coordinator thread waits here until the UI thread
                // has run every DownloadEnd handler.
                ToolServer.InvokeLabel.Invoke(mi, new object[] { viewEntity });
            }
            else
            {
                FireDownloadEnd(viewEntity);
            }
        }

        /// <summary>
        /// 引发进度条事件
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireDownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (DownloadItemInfoProgressChanged != null)
            {
                DownloadItemInfoProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 引发进度条事件（线程安全）
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireDownloadItemInfoProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // Worker threads reach this from Download, so InvokeRequired is normally true for
            // them. Invoke then blocks each worker until the UI thread has handled the update. The
            // shared entity itself is passed, not a copy, so a handler reads whatever values the
            // other workers have written by then.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel mi = FireDownloadItemInfoProgressChanged;
               ToolServer.InvokeLabel.Invoke(mi, new object[] { viewEntity });
            }
            else
            {
                FireDownloadItemInfoProgressChanged(viewEntity);
            }
        }
        #endregion

        #region 数据层
        /// <summary>
        /// Set when every queued item has been counted, when nothing is queued, or after a planning
        /// error. Workers stop taking new keys once it is set, and the coordinator stops waiting.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Guards SuccessCount, FailCount and CurValue on _pBarViewEntity, which several worker
        /// threads change at once.
        /// </summary>
        private readonly object _countLock = new object();
        /// <summary>
        /// One progress entity is shared by the coordinator, all workers and the event handlers for
        /// the whole run.
        /// </summary>
        private ProgressBarViewEntity _pBarViewEntity;
        private IDwonloadDetailPicDao _dwonloadDetailPicDao;
        #endregion

        #region 构造函数
        public DwonloadPaipaiPicService(IDwonloadDetailPicDao dwonloadDetailPicDao)
        {
            _dwonloadDetailPicDao = dwonloadDetailPicDao;
        }
        #endregion

        #region 开始下载
        /// <summary>
        /// A null or empty list does nothing: no thread is started and no event is raised. MaxValue
        /// starts at 1 so the bar can be drawn as 0 of 1 before the real total is known.
        /// </summary>
        public void StartDowndload(IList<Sp_waitDownloadItem> spwaitItemList, Dictionary<string, string> dicOnlineyKeyAndContent, int sysId)
        {
            if (spwaitItemList != null && spwaitItemList.Count > 0)
            {
                #region 初始化信息
                _pBarViewEntity = new ProgressBarViewEntity();
                _pBarViewEntity.MaxValue = 1;
                _pBarViewEntity.CurValue = 0;
                _pBarViewEntity.SuccessCount = 0;
                _pBarViewEntity.FailCount = 0;
                _pBarViewEntity.ProgressInfo = "";
                _pBarViewEntity.TaskInfo = "正在初始化下载商品详情";
                #endregion

                // When the caller is already on the UI thread, this raises the event directly
                // rather than through Invoke.
                FireDownloadItemInfoProgressChangedThreadSafe(_pBarViewEntity);//重新绘制进度条

                // A background thread does not keep the process alive if the application exits
                // mid-download.
                Thread thread = new Thread(DownloadData) { IsBackground = true };
                thread.Start(spwaitItemList);
            }
        }
        #endregion

        private void DownloadData(object obj)
        {
            // An argument of any other type becomes null here, which returns early and skips both
            // the wait loop and the end event.
            IList<Sp_waitDownloadItem> waitDownloadItemList = obj as IList<Sp_waitDownloadItem>;
            try
            {
                #region 初始化
                _inExc = false;
                int maxValue = 0;    //总共个数
                int successCount = 0;  //成功个数
                int failCount = 0;    //失败个数

                // Returning inside try still runs the finally block. The loop there is skipped for
                // an empty list, and _inExc stays false, so no end event is raised.
                if (waitDownloadItemList == null || waitDownloadItemList.Count <= 0)
                    return;
                maxValue = waitDownloadItemList.Count;
                IList<string> undownloadOnlyKeyList = new List<string>();//没下载到的商品

                // Downloadstate 1 counts as already succeeded, 2 as already failed, and any other
                // value is queued by its Onlinekey. For example, 10 items with three in state 1
                // and one in state 2 give MaxValue 10, CurValue 4 and six queued keys.
                foreach (var item in waitDownloadItemList)
                {
                    if (item.Downloadstate == 1)
                    {
                        successCount++;
                    }
                    else if (item.Downloadstate == 2)
                    {
                        failCount++;
                    }
                    else
                    {
                        undownloadOnlyKeyList.Add(item.Onlinekey);
                    }
                }
                _pBarViewEntity.MaxValue = maxValue;
                _pBarViewEntity.CurValue = successCount + failCount;
                _pBarViewEntity.SuccessCount = successCount;
                _pBarViewEntity.FailCount = failCount;
                FireDownloadItemInfoProgressChangedThreadSafe(_pBarViewEntity);
                // With nothing left to fetch, no worker will ever set the flag, so it is set here
                // and the finally block ends at once.
                if (undownloadOnlyKeyList.Count <= 0)
                    _inExc = true;
                #endregion

                #region 开始下载
                // DowndLoad only starts the worker threads and returns; the actual wait happens in
                // the finally block.
                DowndLoad(undownloadOnlyKeyList);
                #endregion
            }
            catch (Exception exc)
            {
                // A planning error ends the run, so the finally block stops waiting.
                Log.WriteLog(exc);
                _inExc = true;
            }
            finally
            {
                #region  等待下载结束与退出线程
                // This polls once a second until _inExc is set, by the workers at CurValue ==
                // MaxValue or at once when nothing is queued. If the counters never reach
                // MaxValue, this loop never exits. The counters are updated under a lock.
                while (waitDownloadItemList != null && waitDownloadItemList.Count > 0)
                {
                    if (_inExc) break;
                    Thread.Sleep(1000);
                }

                // The flag is false here only when the list was null or empty, and then no end
                // event is raised.
                if (_inExc)
                {
                    // FailCount is recomputed so that anything not counted as a success is
                    // reported as a failure. For example, MaxValue 10 with SuccessCount 7 gives
                    // FailCount 3, even if a worker stopped before counting its last key.
                    _pBarViewEntity.FailCount = _pBarViewEntity.MaxValue - _pBarViewEntity.SuccessCount;
                    FireDownloadEndThreadSafe(_pBarViewEntity);
                }

                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();//invoke线程退出
                }

                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();//退出线程
                }
                #endregion
            }
        }

        #region 下载
        /// <summary>
        /// Keys are dealt round-robin by index into five lists. For example, 7 keys with indices 0
        /// to 6 go to list 1 (0, 5), list 2 (1, 6), list 3 (2), list 4 (3) and list 5 (4). With
        /// fewer than five keys, fewer threads are started.
        /// </summary>
        private void DowndLoad(IList<string> onlineKeyList)
        {
            if (onlineKeyList != null && onlineKeyList.Count > 0)
            {
                IList<string> paipaiItem1List = new List<string>();
                IList<string> paipaiItem2List = new List<string>();
                IList<string> paipaiItem3List = new List<string>();
                IList<string> paipaiItem4List = new List<string>();
                IList<string> paipaiItem5List = new List<string>();

                for (int i = 0; i < onlineKeyList.Count; i++)
                {
                    if (i % 5 == 0)
                        paipaiItem1List.Add(onlineKeyList[i]);
                    else if (i % 5 == 1)
                        paipaiItem2List.Add(onlineKeyList[i]);
                    else if (i % 5 == 2)
                        paipaiItem3List.Add(onlineKeyList[i]);
                    else if (i % 5 == 3)
                        paipaiItem4List.Add(onlineKeyList[i]);
                    else
                        paipaiItem5List.Add(onlineKeyList[i]);
                }

                if (paipaiItem1List != null && paipaiItem1List.Count > 0)
                {
                    // The worker threads are not joined. Completion is seen only through the
                    // counters and _inExc.
                    Thread thread = new Thread(BeginDownloadThread) { IsBackground = true };
                    thread.Start(paipaiItem1List);
                }
                if (paipaiItem2List != null && paipaiItem2List.Count > 0)
                {
                    Thread thread = new Thread(BeginDownloadThread) { IsBackground = true };
                    thread.Start(paipaiItem2List);
                }
                if (paipaiItem3List != null && paipaiItem3List.Count > 0)
                {
                    Thread thread = new Thread(BeginDownloadThread) { IsBackground = true };
                    thread.Start(paipaiItem3List);
                }
                if (paipaiItem4List != null && paipaiItem4List.Count > 0)
                {
                    Thread thread = new Thread(BeginDownloadThread) { IsBackground = true };
                    thread.Start(paipaiItem4List);
                }
                if (paipaiItem5List != null && paipaiItem5List.Count > 0)
                {
                    Thread thread = new Thread(BeginDownloadThread) { IsBackground = true };
                    thread.Start(paipaiItem5List);
                }
            }
        }

        /// <summary>
        /// Each worker takes its keys in order, one at a time. The _inExc check before every key
        /// lets a finished run stop the remaining workers before their next request.
        /// </summary>
        private void BeginDownloadThread(object obj)
        {
            try
            {
                IList<string> dowloadKeyList = obj as IList<string>;
                if (dowloadKeyList == null || dowloadKeyList.Count <= 0)
                    return;

                foreach (string item in dowloadKeyList)
                {
                    if (_inExc)
                        return;
                    DownloadSingleItem(item);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("下载淘宝商品时出现异常", exc);
            }
            finally
            {
                //杀死下载的线程
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();//退出线程
                }
            }
        }

        /// <summary>
        /// The request asks for detail, extended and parsed-attribute information for the item
        /// code. Whatever happens, the response, or null, is passed on for counting and storage.
        /// </summary>
        private void DownloadSingleItem(string onlineKey)
        {
            GetItemResponse itemResponse = null;
            string record = string.Empty;
            try
            {
                GetItemDTO dto = null;
                GetItemRequest paipaiRequest = null;
                dto = new GetItemDTO();
                dto.ItemCode = onlineKey;
                dto.NeedDetailInfo = 1;//1返回详情信息
                dto.NeedExtendInfo = 1;//1返回扩展信息
                dto.NeedParseAttr = 1;//1获取商品属性列表
                paipaiRequest = new GetItemRequest(dto);

                //获取PicLink 
                itemResponse = GetThreeTimesItemResponse(paipaiRequest);
                // A null result means all three attempts inside GetThreeTimesItemResponse returned
                // nothing.
                if (itemResponse == null)
                {
                    record = "GetItemResponse请求失败,GetItemResponse为空";
                    Log.WriteLog(record);
                }
                // A response with ErrCode "8193" is requested again for at most three more rounds.
                // repeatTimes goes 1, 2, 3, and each round can make up to three calls. The loop
                // also ends as soon as a round returns null or a different error code.
                if (itemResponse != null && itemResponse.IsError && itemResponse.ErrCode.Equals("8193"))
                {
                    int repeatTimes = 1;
                    while (itemResponse != null && itemResponse.ErrCode.Equals("8193") && repeatTimes <= 3)
                    {
                        repeatTimes = repeatTimes + 1;
                        itemResponse = GetThreeTimesItemResponse(paipaiRequest);
                    }
                    if (itemResponse == null)
                    {
                        record = "GetItemResponse请求失败,GetItemResponse为空";
                        Log.WriteLog(record);
                    }
                }
                // Any error still left is logged with its ErrMsg and the item code.
                if (itemResponse != null && itemResponse.IsError)
                {
                    record = itemResponse.ErrMsg + "，ItemCode为" + onlineKey;
                    Log.WriteLog(record);
                    itemResponse = null;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("ItemCode为" + onlineKey, ex);
            }
            finally
            {
                // This runs even after an error, so every key adds exactly one to SuccessCount or
                // FailCount. That keeps CurValue able to reach MaxValue. An error response is
                // passed on as null and so counts as a failure.
                Download(itemResponse);
            }
        }

        /// <summary>
        /// 获取3次商品数据
        /// </summary>
        /// <returns></returns>
        private GetItemResponse GetThreeTimesItemResponse(GetItemRequest getItemRequest)
        {
            // Calls GetItem up to three times and returns the first non-null response, or null if
            // all three are null. An error response is non-null, so it comes back at once without
            // being retried here.
            GetItemResponse itemResponse = null;
            for (int i = 0; i < 3; i++)
            {
                itemResponse = ToolServer.Paipai.Item.GetItem(getItemRequest);

                if (itemResponse != null)
                    return itemResponse;
            }

            return itemResponse;
        }



        #region 下载 亦不同
        /// <summary>
        /// Turns one response into exactly one increment of SuccessCount or FailCount under
        /// _countLock, then recomputes CurValue. A null response is counted as a failure without
        /// touching the database.
        /// </summary>
        private void Download(GetItemResponse itemResponse)
        {
            try
            {
                if (itemResponse == null)
                {
                    lock (_countLock)
                    {
                        _pBarViewEntity.FailCount++;
                    }
                }
                else
                {
                    //查询新图片
                    ItemTaobaoPicEntity itemTaobaoPicEntity = new ItemTaobaoPicEntity();
                    IList<string> mianPicUrlList = GetMianPicList(itemResponse);//主图列表
                    IList<string> sellPropPicUrlList = GetSellProPicList(itemResponse);//销售属性图片
                    IList<string> pcDescPicUrlList = GetDescPicList(itemResponse.DetailInfo);//PCDESC列表
                    // Mobile pictures are left null, so picture type 3 adds no rows in
                    // GroupNewpictruesList.
                    IList<string> mobileDescPicUrlList = null;//无移动端图片
                    
                    //实例化ItemTaobaoPicEntity
                    itemTaobaoPicEntity.MianPicList = mianPicUrlList;//主图
                    itemTaobaoPicEntity.SellPicList = sellPropPicUrlList;
                    itemTaobaoPicEntity.PcDescPicList = pcDescPicUrlList;
                    itemTaobaoPicEntity.MobileDescPicList = mobileDescPicUrlList;//无手机端

                    // The result is the value returned by DownloadPicAndSavePic, and it decides
                    // which counter goes up.
                    bool result = DownloadPicAndSavePic(itemTaobaoPicEntity, itemResponse);
                    lock (_countLock)
                    {
                        if (result)
                            _pBarViewEntity.SuccessCount++;
                        else
                            _pBarViewEntity.FailCount++;
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception while building or saving the picture lists counts this item as one
                // failure.
                lock (_countLock)
                {
                    _pBarViewEntity.FailCount++;
                }
                Log.WriteLog(exc);
            }
            finally
            {
                // The finished test is made inside the same lock as the counter update, so the
                // worker that adds the last count is the one that sees CurValue equal MaxValue.
                bool finished;
                lock (_countLock)
                {
                    _pBarViewEntity.CurValue = _pBarViewEntity.SuccessCount + _pBarViewEntity.FailCount;
                    finished = _pBarViewEntity.CurValue == _pBarViewEntity.MaxValue;
                }
                // The event is raised outside the lock, so other workers can keep counting while
                // this one waits for the UI thread.
                FireDownloadItemInfoProgressChangedThreadSafe(_pBarViewEntity);
                // Completion is detected by the count equalling MaxValue. The counters are
                // updated and read under a lock, so the equality is not missed.
                if (finished)//下载完毕
                {
                    _inExc = true;//下载完成可以退出线程
                }
            }
        }
        #endregion

        /// <summary>
        /// 数据库存储
        /// </summary>
        /// <param name="itemTaobaoPicEntity"></param>
        private bool DownloadPicAndSavePic(ItemTaobaoPicEntity itemTaobaoPicEntity, GetItemResponse itemResponse)
        {
            // isError becomes true only after the item row and its picture rows have been
            // inserted. That value is this method's success result, and it is also what gets
            // written back through UpdateSpWaitItem.
            bool isError = false;
            string onlineKey = string.Empty;
            try
            {
                if (itemTaobaoPicEntity != null && itemResponse != null)
                {
                    #region 查询出该图片的type是什么
                    Sp_item entityItem = new Sp_item();
                    IList<Sp_newpictures> spNewpictruesList = new List<Sp_newpictures>();
                    entityItem.Name = itemResponse.ItemName;
                    entityItem.Sysid = 2;
                    // Detailurl and Showurl are both built by appending the response's ItemCode to
                    // the same base address.
                    entityItem.Detailurl = "http://auction1.paipai.com/" + itemResponse.ItemCode;
                    entityItem.Showurl = "http://auction1.paipai.com/" + itemResponse.ItemCode;//显示路径
                    // Each stored item is attributed to the user who is logged in when it is
                    // saved.
                    entityItem.Sszgusername = CurrentLoginUser.UserName;

                    onlineKey = itemResponse.ItemCode;
                    entityItem.Onlinekey = onlineKey;
                    // An id above zero is taken as a successful insert. Zero or less makes the
                    // item a failure, and no picture rows are written.
                    int itemId = _dwonloadDetailPicDao.InsertSpItem(entityItem);
                    

                    //分组，主图
                    var mainPicList = itemTaobaoPicEntity.MianPicList;
                    //销售类型图片
                    var sellPicList = itemTaobaoPicEntity.SellPicList;
                    //PC端图片
                    var pcPicList = itemTaobaoPicEntity.PcDescPicList;
                    //移动端图片
                    var mobilePicList = itemTaobaoPicEntity.MobileDescPicList;
                    #endregion

                    if (itemId > 0)
                    {
                        // Each group is tagged with its picture type: 1 main, 2 PC description, 3
                        // mobile description, 4 sale property. Each group is skipped as a whole
                        // when its type is switched off in configuration.
                        GroupNewpictruesList(mainPicList, spNewpictruesList, itemId, 1);//主图
                        GroupNewpictruesList(pcPicList, spNewpictruesList, itemId, 2);//PC详情图
                        GroupNewpictruesList(mobilePicList, spNewpictruesList, itemId, 3);//手机详情图
                        GroupNewpictruesList(sellPicList, spNewpictruesList, itemId, 4);//销售属性图片

                        // Every collected picture row for the item is inserted in one call, even
                        // when the list ends up empty because all groups were filtered out.
                        _dwonloadDetailPicDao.InsertSpNewpictruesList(spNewpictruesList);
                        isError = true;
                    }
                    else
                    {
                        isError = false;
                    }
                }
            }
            catch (Exception exc)
            {
                isError = false;
                Log.WriteLog(exc);
            }
            finally
            {
                // Runs even after an exception, so the waiting item's status is updated with the
                // final result for the item code read from the response.
                _dwonloadDetailPicDao.UpdateSpWaitItem(isError, onlineKey);
            }
            return isError;
        }

        /// <summary>
        /// 获取主图
        /// </summary>
        /// <param name="itemResponse"></param>
        /// <returns></returns>
        private IList<string> GetMianPicList(GetItemResponse itemResponse)
        {
            // Returns null only for a null response. Otherwise it returns PicLink through PicLink4
            // in that order, keeping each link that is non-empty and passes the suffix filter.
            IList<string> stringList = null;

            if (itemResponse != null)
            {
                stringList = new List<string>();

                if (!string.IsNullOrEmpty(itemResponse.PicLink)
                    && isFilterPic(itemResponse.PicLink))
                {
                    stringList.Add(itemResponse.PicLink);
                }
                if (!string.IsNullOrEmpty(itemResponse.PicLink1) && isFilterPic(itemResponse.PicLink1))
                {
                    stringList.Add(itemResponse.PicLink1);
                }
                if (!string.IsNullOrEmpty(itemResponse.PicLink2)
                    && isFilterPic(itemResponse.PicLink2))
                {
                    stringList.Add(itemResponse.PicLink2);
                }
                if (!string.IsNullOrEmpty(itemResponse.PicLink3)
                    && isFilterPic(itemResponse.PicLink3))
                {
                    stringList.Add(itemResponse.PicLink3);
                }
                if (!string.IsNullOrEmpty(itemResponse.PicLink4)
                    && isFilterPic(itemResponse.PicLink4))
                {
                    stringList.Add(itemResponse.PicLink4);
                }
            }
            return stringList;
        }

        /// <summary>
        /// 获取销售属性图片
        /// </summary>
        /// <param name="itemResponse"></param>
        /// <returns></returns>
        private IList<string> GetSellProPicList(GetItemResponse itemResponse)
        {
            // Sale-property images are stored as file names relative to the main picture's folder.
            // The prefix is PicLink up to and including its last '/'; for example, "h/a/b/c.jpg"
            // gives "h/a/b/". A PicLink with no '/' gives an empty prefix, because LastIndexOf
            // returns -1 and the +1 makes the length 0.
            IList<string> stringList = null;

            if (itemResponse != null)
            {
                stringList = new List<string>();
                string prefixUrl = string.Empty;
                string saleSuffixUrl = string.Empty;

                //查找以'/'结尾的字符串，找到他的前缀
                if (!string.IsNullOrEmpty(itemResponse.PicLink) && !string.IsNullOrEmpty(itemResponse.ItemCode))
                {
                    string picLink = itemResponse.PicLink;
                    prefixUrl = picLink.Substring(0, picLink.LastIndexOf('/') + 1);

                    if (itemResponse.ExtendInfoList != null && itemResponse.ExtendInfoList.Count > 0)
                    {
                        foreach (Extend extend in itemResponse.ExtendInfoList)
                        {
                            string desc = string.Empty;
                            // Only extend entries with code 3005 are read. Their value is split on
                            // ';', and the second '|' field of each part is appended to the
                            // prefix. For example, "x|p1.jpg;y|p2.jpg" with prefix "h/a/" gives
                            // "h/a/p1.jpg" and "h/a/p2.jpg", each still subject to the suffix
                            // filter.
                            if (extend.ExtendCode == 3005 && !string.IsNullOrEmpty(extend.ExtendValue))
                            {
                                desc = extend.ExtendValue;
                                string[] descs = desc.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string s in descs)
                                {
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        saleSuffixUrl = s.Split(new[] { '|' })[1];//全部url
                                        string picUrl = prefixUrl + saleSuffixUrl;
                                        if (!string.IsNullOrEmpty(picUrl) && isFilterPic(picUrl))
                                        {
                                            stringList.Add(picUrl);
                                        }
                                    }
                                    
                                }
                            }
                                
                        }
                    }
                }            
            }
            return stringList;
        }

        /// <summary>
        /// 获取详情图片
        /// </summary>
        /// <param name="desc"></param>
        /// <returns></returns>
        private IList<string> GetDescPicList(string desc)
        {
            // Returns null for a null or empty description, and an empty list when nothing
            // matches.
            IList<string> stringList = null;

            if (!string.IsNullOrEmpty(desc))
            {
                stringList = new List<string>();
                // The description is matched in its HTML-escaped form, so a URL runs from
                // src=&quot; up to the next ';'. That is the ';' of the closing &quot;, and the
                // captured text stops before it. A URL that itself contains ';' is cut short.
                string re = @"src=&quot;(?<imageUrl>[^;]*?);";

                Regex r = new Regex(re);
                var matches = r.Matches(desc);

                if (matches != null && matches.Count > 0)
                {
                    for (int i = 0; i < matches.Count; i++)
                    {
                        var itemMatch = matches[i];
                        if (itemMatch != null && itemMatch.Success)
                        {
                            // A match whose captured group is empty adds nothing.
                            if (!string.IsNullOrEmpty(itemMatch.Groups["imageUrl"].Value))
                            {
                                stringList.Add(itemMatch.Groups["imageUrl"].Value);
                            }
                        }
                    }
                }
            }
            return stringList;
        }

        /// <summary>
        /// 按图片后缀判断是否抓取
        /// </summary>
        /// <param name="imageUrl"></param>
        /// <returns></returns>
        private bool isFilterPic(string imageUrl)
        {
            // A URL without a recognisable suffix is kept. Otherwise the suffix, including its dot
            // (such as ".jpg"), is looked up under AppConfig/SnatchPicType with a default of
            // "false". This means a suffix that has no configured entry is dropped.
            string urlSuffix = GetUrlSuffix(imageUrl);
            bool isSnatch = true;
            if (!string.IsNullOrEmpty(urlSuffix))
            {
                isSnatch = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchPicType", urlSuffix, "false"));
            }

            return isSnatch;
        }

        /// <summary>
        /// Types 1 to 5 are each switched on or off by their own SnatchOptions entry, defaulting to
        /// "false". Any other type is always allowed.
        /// </summary>
        private bool isFilterPicType(int picType)
        {
            bool isSnatch = false;
            switch (picType)//按图片类型判断是否抓取
            {
                case 1://主图
                    isSnatch = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", "MianPic", "false"));
                    break;
                case 2://PC详情图
                    isSnatch = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", "PcPic", "false"));
                    break;
                case 3://mobile详情图
                    isSnatch = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", "MobilePic", "false"));
                    break;
                case 4://销售属性图片
                    isSnatch = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", "SellPic", "false"));
                    break;
                case 5://Tags属性图片
                    isSnatch = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", "TagsPic", "false"));
                        break;
                default:
                    isSnatch = true;
                    break;
            }
            return isSnatch;
        }


        //获取url后缀
        private string GetUrlSuffix(string url)
        {
            // Takes the text from the last '.' to the end. A dot at index 0, or no dot at all,
            // gives no suffix. Results longer than five characters are discarded: "h/a.jpeg" gives
            // ".jpeg", but "h/a.jpg?x=1" gives ".jpg?x=1", which is too long and becomes empty.
            // The same happens to "h.com/a", whose last dot starts ".com/a".
            string urlSuffix = string.Empty;
            if (!string.IsNullOrEmpty(url))
            {
                int i = url.LastIndexOf(".");
                if (i > 0)
                {
                    urlSuffix = url.Substring(i);
                }
                if (urlSuffix.Length > 5)
                {
                    urlSuffix = string.Empty;
                }
            }
            return urlSuffix;
        }
        #endregion

        #region 下载商品详细信息类
        /// <summary>
        /// Appends to the caller's shared list rather than returning a new one. Picindex restarts
        /// at 1 for each call, so indexes are unique only within one picture type of one item.
        /// Every row starts with IsFilter 0.
        /// </summary>
        private void GroupNewpictruesList(IList<string> picList, IList<Sp_newpictures> spNewpictruesList, int itemId, int picType)
        {
            if (!isFilterPicType(picType)) return;

            if (picList != null && picList.Count > 0)
            {
                int i = 1;
                Sp_newpictures newpictures = null;
                foreach (var item in picList)
                {
                    newpictures = new Sp_newpictures();
                    newpictures.Picindex = i++;
                    newpictures.Itemid = itemId;
                    newpictures.Url = item;
                    newpictures.PicType = picType;
                    newpictures.IsFilter = 0;
                    spNewpictruesList.Add(newpictures);
                }
            }
        }
        #endregion
        #endregion
    }
}
