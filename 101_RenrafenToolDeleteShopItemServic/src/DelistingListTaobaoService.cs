/*
 * Delists a shop's items on Taobao by numeric item id and records each success in the local
 * shop-item table. StartDelisting starts a background coordinator, DelistingData. The coordinator
 * splits the keys round-robin into five groups, runs each group on its own background thread, and
 * polls once a second until every key is finished or Stop clears the running flag. Workers update
 * the shared success, error and finished counters through Interlocked and raise a progress event
 * per key. The coordinator raises the completion event with the final counts, and both events go
 * through InvokeLabel when it reports InvokeRequired.
 */
using System;
using System.Collections.Generic;
using Top.Api.Response;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.DeleteShopItem.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.DeleteShopItem.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.DeleteShopItem.DbEntity;
using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.Tool.DeleteShopItem.IDao;
using System.Threading;
using Renrafen.CommonUtil;
using Top.Api.Request;
using Top.Api.Domain;

namespace Renrafen.Tool.DeleteShopItem.Service
{
    public class DelistingListTaobaoService : IDelistingListTaobaoService, IServiceBase
    {

        #region 构造函数

        /// <summary>
        /// Shared by all worker threads to look up and update the local record of each delisted
        /// item.
        /// </summary>
        private IShopItemMainDao _shopItemMainDao;

        public DelistingListTaobaoService(IShopItemMainDao shopItemMainDao)
        {
            _shopItemMainDao = shopItemMainDao;
        }

        #endregion

        private int _totalOnlinekeyCount = 0;//总共要下架的商品ID个数
        private int _finishItemCount = 0;//已处理个数
        /// <summary>
        /// Success and error counters, like _finishItemCount, are reset at the start of each run
        /// and only incremented afterwards by workers through Interlocked; progress messages read
        /// them directly.
        /// </summary>
        private int _successCount = 0;
        private int _errorCount = 0;
        /// <summary>
        /// Running flag. The coordinator sets it when it starts, and Stop, the wait loop (once all
        /// keys are finished) or the error paths clear it. Workers check it before each API call.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// Per-run values kept in fields so that worker threads and progress messages can read
        /// them; _sysShop.Name appears in every progress message.
        /// </summary>
        private int _shopId;
        private Sys_shop _sysShop;

        #region 接口方法

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // Only clears the flag. Workers finish the key they are on and skip the remaining keys
            // without calling the API, while the coordinator's wait loop breaks and reports
            // completion with the counts so far.
            _inExc = false;
        }

        public bool InExc
        {
            get { return _inExc; }
        }
        /// <summary>
        /// Stores sysShop even for an empty list but starts the coordinator thread only when there
        /// is at least one key, so an empty list raises no events. InExc turns true only once that
        /// thread begins running, not when this method returns.
        /// </summary>
        public void StartDelisting(IList<string> onlinekeylst, int shopId, Sys_shop sysShop)
        {
            _sysShop = sysShop;
            if (onlinekeylst.Count > 0)
            {
                _shopId = shopId;
                Thread th = new Thread(new ParameterizedThreadStart(DelistingData));
                th.IsBackground = true;
                // The list is passed as the thread argument and DelistingData casts it with "as
                // List<string>", so the caller must pass that concrete type for the run to see the
                // keys.
                th.Start(onlinekeylst);
            }
        }
        #endregion

        #region 根据最终获取的需要删除的itemid数据进行下架

        /// <summary>
        /// 根据最终获取的需要删除的itemid数据进行下架
        /// </summary>
        /// <param name="obj"></param>
        private void DelistingData(object obj)
        {
            // Set here on the coordinator thread, so each run starts in the running state even
            // after an earlier Stop.
            _inExc = true; 
            IList<string> onlinekeyList = obj as List<string>;
            ProgressBarViewEntity progressBar = new ProgressBarViewEntity();
            try
            {
                try
                {
                    // Counters are reset before any worker starts, because workers only ever
                    // increment them.
                    _errorCount = 0;
                    _successCount = 0;
                    _finishItemCount = 0;
                    _totalOnlinekeyCount = onlinekeyList.Count;
                    //第1步 记录需要更新的itemid的个数
                    if (_totalOnlinekeyCount > 0)
                    {
                        //分组
                        IList<string> firstList = new List<string>();
                        IList<string> secondList = new List<string>();
                        IList<string> thirdList = new List<string>();
                        IList<string> fourthList = new List<string>();
                        IList<string> fifthList = new List<string>();
                        // Round-robin split by index modulo 5. With 7 keys, group one gets indexes
                        // 0 and 5, group two gets 1 and 6, and groups three to five get 2, 3 and
                        // 4. Keys keep their relative order inside a group.
                        for (int i = 0; i < onlinekeyList.Count; i++)
                        {
                            if (!_inExc)
                            {
                                break;
                            }
                            if (i % 5 == 0)
                            {
                                firstList.Add(onlinekeyList[i]);
                            }
                            else if (i % 5 == 1)
                            {
                                secondList.Add(onlinekeyList[i]);
                            }
                            else if (i % 5 == 2)
                            {
                                thirdList.Add(onlinekeyList[i]);
                            }
                            else if (i % 5 == 3)
                            {
                                fourthList.Add(onlinekeyList[i]);
                            }
                            else
                            {
                                fifthList.Add(onlinekeyList[i]);
                            }
                        }
                        // A thread is started only for a non-empty group, so fewer than five keys
                        // start fewer than five threads. The threads are not joined; the polling
                        // loop below tracks their progress through _finishItemCount instead.
                        Thread thread1;
                        if (firstList.Count > 0)
                        {
                            thread1 = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
                            thread1.IsBackground = true;
                            thread1.Start(firstList);
                        }
                        Thread thread2;
                        if (secondList.Count > 0)
                        {
                            thread2 = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
                            thread2.IsBackground = true;
                            thread2.Start(secondList);
                        }
                        Thread thread3;
                        if (thirdList.Count > 0)
                        {
                            thread3 = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
                            thread3.IsBackground = true;
                            thread3.Start(thirdList);
                        }
                        Thread thread4;
                        if (fourthList.Count > 0)
                        {
                            thread4 = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
                            thread4.IsBackground = true;
                            thread4.Start(fourthList);
                        }
                        Thread thread5;
                        if (fifthList.Count > 0)
                        {
                            thread5 = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
                            thread5.IsBackground = true;
                            thread5.Start(fifthList);
                        }
                        //等待处理完成
                        while (onlinekeyList != null && onlinekeyList.Count > 0)
                        {
                            if (_finishItemCount >= _totalOnlinekeyCount)
                            {
                                _inExc = false;
                            }
                            if (!_inExc)
                            {
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                        //处理完成
                        FireImportCompletedThreadSafe(_successCount, _errorCount);
                    }
                    else
                    {
                        foreach (string s in onlinekeyList)
                        {
                            if (!InExc)
                            {
                                break;
                            }
                            try
                            {
                                if (string.IsNullOrEmpty(s))
                                {
                                    _errorCount++;
                                }
                                else
                                {

                                    ItemUpdateDelistingRequest param = new ItemUpdateDelistingRequest();
                                    param.NumIid = DataConvert.ToLong(s);
                                    ItemUpdateDelistingResponse response = ToolServer.Taobao.Item.DelistingByBt(param, _shopId);
                                    if (response == null || response.Item == null)
                                    {
                                        _errorCount++;
                                    }
                                    else
                                    {
                                        Shop_item model = _shopItemMainDao.GetShopItemByOnlineKey(_shopId, s);
                                        if (null != model && model.Id > 0)
                                        {
                                            model.Onsell = "2";
                                            model.State = 0;
                                            _shopItemMainDao.UpdateShopItemByItem(model);
                                        }
                                        _successCount++;
                                    }
                                }
                                progressBar.TaskInfo = "正在从\"" + _sysShop.Name + "\"店铺中下架商品信息，请稍候...";
                                progressBar.MaxValue = onlinekeyList.Count;
                                progressBar.CurValue = _errorCount + _successCount;
                                int sign = progressBar.MaxValue - progressBar.CurValue;
                                progressBar.ProgressInfo = string.Format("共{0}个商品，已下架{1}个，剩余{2}个", progressBar.MaxValue, progressBar.CurValue, sign);
                                FireProgressChangedThreadSafe(progressBar);
                            }
                            catch (Exception exDeal)
                            {
                                _errorCount++;
                                Log.WriteLog(exDeal);
                            }
                        }
                    }
                }
                catch (Exception exAll)
                {
                    // An exception in the steps above, such as from a null list, is logged, and
                    // completion is reported only if the flag shows it has not been reported yet.
                    Log.WriteLog(exAll);
                    if (_inExc)
                    {
                        _inExc = false;
                        FireImportCompletedThreadSafe(_successCount, _errorCount);
                    }
                }

                // Reached with the flag still set only when the wait loop did not run. Completion
                // then fires with the current counts and the flag is cleared.
                if (_inExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(_successCount, _errorCount);
                }
            }
            catch (Exception exOuter)
            {
                Log.WriteLog(exOuter);
                if (_inExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(_successCount, _errorCount);
                }
            }
            finally
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }
        #endregion

        #region 多线程下架
        /// <summary>
        /// 多线程分段下架
        /// </summary>
        /// <param name="objOnlinekeyListInfo"></param>
        private void BeginDownloadUseOtherThread(object objOnlinekeyListInfo)
        {
            try
            {
                // Casts back to IList<string>, which the List<string> groups satisfy; a null
                // argument simply returns.
                IList<string> onlinekeyList = objOnlinekeyListInfo as IList<string>;
                if (onlinekeyList == null)
                {
                    return;
                }
                //根据列表进行下架数据
                foreach (string s in onlinekeyList)
                {
                    // Keys are handled one at a time in group order, and failures are caught per
                    // key inside DeleteShopItemOnlinekey. A progress event follows every key,
                    // including keys skipped after Stop, so progress events can still arrive after
                    // completion was reported.
                    DeleteShopItemOnlinekey(s);
                    FireProgress();
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("从店铺中下架商品出现异常！" + ex);
            }
            finally
            {
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }
        #endregion

        #region 根据商品ID下架数据

        /// <summary>
        /// 根据商品ID下架数据
        /// </summary>
        /// <param name="onlinekeyInfo">商品ID</param>
        private void DeleteShopItemOnlinekey(object onlinekeyInfo)
        {
            
            string onlinekey = onlinekeyInfo as string;
            // An empty key counts as both an error and a finished item before the Stop check, so it
            // is counted even after a stop and still advances the wait loop.
            if (string.IsNullOrEmpty(onlinekey))
            {
                Interlocked.Increment(ref _errorCount);
                Interlocked.Increment(ref _finishItemCount);
                return;
            }
            // After Stop, a non-empty key returns here without calling the API and without adding
            // to any counter.
            if (!InExc)
            {
                return;
            }
           
            try
            {
                ItemUpdateDelistingRequest param = new ItemUpdateDelistingRequest();
                param.NumIid = DataConvert.ToLong(onlinekey);
                // A null response, or one without Item, counts as an error without any exception
                // being thrown.
                ItemUpdateDelistingResponse response = ToolServer.Taobao.Item.DelistingByBt(param, _shopId);
                if (response == null || response.Item == null)
                {
                    Interlocked.Increment(ref _errorCount);
                }
                else
                {
                    // The success is counted even when no local record with a positive Id is
                    // found; only an existing record is updated, with Onsell and State set to the
                    // values below.
                    Shop_item model = _shopItemMainDao.GetShopItemByOnlineKey(_shopId, onlinekey);
                    if (null != model && model.Id > 0)
                    {
                        model.Onsell = "2";
                        model.State = 0;
                        _shopItemMainDao.UpdateShopItemByItem(model);
                    }
                    Interlocked.Increment(ref _successCount);
                }
            }
            catch (Exception ex)
            {
                Interlocked.Increment(ref _errorCount);
                Log.WriteLog(ex);
            }
            finally
            {
                // Runs for success, API failure and exception alike. So every key that gets past
                // the Stop check adds exactly one to the count, which the coordinator's wait loop
                // compares with the total.
                Interlocked.Increment(ref _finishItemCount);
            }
        }
        #endregion

        #region 根据任务查询API返回的数据进行启动

        #region 下架进度更改通知
        public event DeleteShopItemProgressChangedEventHandler DeleteShopItemProgressChanged;
        /// <summary>
        /// 进度显示
        /// </summary>
        private void FireProgress()
        {
            // Built fresh on each call, so each handler gets its own snapshot. The remaining count
            // is the total minus errors plus successes: with 7 keys, 2 successes and 1 error the
            // message reads 共7个商品，已下架3个，剩余4个.
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            viewEntity.TaskInfo = "正在从\"" + _sysShop.Name + "\"店铺中下架商品信息，请稍候...";
            viewEntity.MaxValue = _totalOnlinekeyCount;

            viewEntity.CurValue = _errorCount + _successCount ;

            int sign = viewEntity.MaxValue - viewEntity.CurValue;
            viewEntity.ProgressInfo = string.Format("共{0}个商品，已下架{1}个，剩余{2}个", viewEntity.MaxValue, viewEntity.CurValue, sign);
            FireProgressChangedThreadSafe(viewEntity);
        }

       
        #endregion

        #region 下架完成通知
        public event DeleteShopItemCompletedEventHandler DeleteShopItemCompleted;

        /// <summary>
        /// Delegate types matching the fire methods let them be passed to InvokeLabel.Invoke with
        /// their arguments in an object array.
        /// </summary>
        private delegate void FireImportCompletedDel(int successCount, int failureCount);

        private void FireImportCompleted(int successCount, int failureCount)
        {
            // With no subscriber, nothing happens.
            if (DeleteShopItemCompleted != null)
            {
                DeleteShopItemCompleted(successCount, failureCount);
            }
        }

        private void FireImportCompletedThreadSafe(int successCount, int failureCount)
        {
            // When InvokeLabel reports InvokeRequired, the call goes through its Invoke; otherwise
            // handlers run directly on the calling thread. The progress event below uses the same
            // pattern.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireImportCompletedDel fileProcessDel = FireImportCompleted;
                ToolServer.InvokeLabel.Invoke(fileProcessDel, new object[] { successCount, failureCount });
            }
            else
            {
                FireImportCompleted(successCount, failureCount);
            }
        }
        private delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);

        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (DeleteShopItemProgressChanged != null)
            {
                DeleteShopItemProgressChanged(viewEntity);
            }
        }

        private void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fireProgressChangedDel = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(fireProgressChangedDel, new object[] { viewEntity });
            }
            else
            {
                FireProgressChanged(viewEntity);
            }
        }
        #endregion
        #endregion
    }
}
