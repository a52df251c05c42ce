/*
 * Deletes a batch of items from an online shop through the Taobao item-delete API, and removes the
 * local record of each deleted item through IShopItemMainDao. StartDelete stores the shop, then
 * passes the key list to DeleteData on a background thread. DeleteData splits the keys round-robin
 * into up to five lists and starts one worker thread for each non-empty list. Each worker calls
 * DeleteShopItemOnlinekey and then FireProgress for every key, updating counters that DeleteData
 * polls once a second until every key is counted or _inExc is cleared. Progress and completion
 * events are raised through ToolServer.InvokeLabel, so their handlers run on that control's
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

using Renrafen.CommonUtil;

using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.Tool.DeleteShopItem.DbEntity;
using Renrafen.Tool.DeleteShopItem.IDao;
using Renrafen.Tool.DeleteShopItem.IService;
using Renrafen.Tool.DeleteShopItem.ViewEntity;

using TaoBaoSdk = Top.Api;
using TaoBaoApi = Top.Api.Request;
using TaoBaoResponse = Top.Api.Response;

using Renrafen.Tool.ComModule.CommOperate;

namespace Renrafen.Tool.DeleteShopItem.Service
{
    /// <summary>
    /// 从淘宝店铺中删除商品的业务操作类（基于淘宝API）
    /// </summary>
    public class DeleteShopItemListTaobaoService : IDeleteShopItemListTaobaoService, IServiceBase
    {
        /// <summary>
        /// Number of keys in the current run. FireProgress uses it as the bar maximum, and
        /// DeleteData waits until _finishItemCount reaches it.
        /// </summary>
        private int _totalOnlinekeyCount = 0;
        /// <summary>
        /// Keys handled so far, failures included. It is raised in the finally block of
        /// DeleteShopItemOnlinekey and for empty keys.
        /// </summary>
        private int _finishItemCount = 0;
        /// <summary>
        /// Success and failure totals passed to the progress and completion events; worker threads
        /// raise them with Interlocked.Increment.
        /// </summary>
        private int _successCount = 0;
        private int _errorCount = 0;
        /// <summary>
        /// Run flag shared by all threads. DeleteData sets it when it starts; it is cleared by
        /// Stop, by DeleteData once every key is counted, or after an error, and workers take no
        /// new keys once it is false.
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// Shop id passed both to the Taobao delete call and to the local DAO delete.
        /// </summary>
        private int _shopId;

        private Sys_shop _sysShop;
        private IShopItemMainDao _shopItemMainDao;   

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteShopItemListTaobaoService"/> class.
        /// </summary>
        public DeleteShopItemListTaobaoService(IShopItemMainDao shopItemMainDao)
        {
            _shopItemMainDao = shopItemMainDao;
        }
        /// <summary>
        /// 终止当前正在进行的操作
        /// </summary>
        public void Stop()
        {
            // Only clears the flag. Threads notice it at their next check, so a Taobao call
            // already in flight still completes and is counted.
            _inExc = false;
        }

        #region IDeleteShopItemListTaobaoService 成员

        /// <summary>
        /// Gets a value indicating whether [in exc].
        /// </summary>
        /// <value><c>true</c> if [in exc]; otherwise, <c>false</c>.</value>
        public bool InExc
        {
            // Worker threads read this before each key to decide whether to go on.
            get { return _inExc; }
        }

        /// <summary>
        /// 开始从指定店铺删除商品信息
        /// </summary>
        /// <param name="onlinekeylst"></param>
        /// <param name="shopId"></param>
        /// <param name="sysShop"></param>
        public void StartDelete(IList<string> onlinekeylst, int shopId, Sys_shop sysShop)
        {
            // Stored before the empty-list check. An empty call therefore still replaces the shop
            // used in progress text, but it starts nothing and raises no events.
            _sysShop = sysShop;

            if (onlinekeylst.Count <= 0)
            {
                return;
            }
            this._shopId = shopId;

            // Deletion runs on a background thread, so the caller returns at once and results
            // arrive only through the two events; a background thread does not keep the process
            // alive.
            Thread thread = new Thread(this.DeleteData);
            thread.IsBackground = true;
            thread.Start(onlinekeylst);
        }
        #endregion

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void DeleteData(object obj)
        {
            _inExc = true;
            IList<string> onlineKeyList = obj as List<string>;
            ProgressBarViewEntity progressBarViewEntity = new ProgressBarViewEntity();
            try
            {
                try
                {
                    // Counters are reset at the start of each run, so totals from an earlier run
                    // are not carried over.
                    _errorCount = 0;
                    _successCount = 0;
                    _finishItemCount = 0;

                    _totalOnlinekeyCount = onlineKeyList.Count;                

                    //如果商品数大于0个时
                    if (_totalOnlinekeyCount > 0)
                    {
                        //为加快批量删除商品的效率，这里创建5个线程同时删除商品，每个线程约处理1/5的商品
                        IList<string> onlineKeyList1 = new List<string>();
                        IList<string> onlineKeyList2 = new List<string>();
                        IList<string> onlineKeyList3 = new List<string>();
                        IList<string> onlineKeyList4 = new List<string>();
                        IList<string> onlineKeyList5 = new List<string>();
                        // Round-robin split: key i goes to list i % 5. For 12 keys the lists get
                        // indices 0,5,10 / 1,6,11 / 2,7 / 3,8 / 4,9, which gives sizes 3,3,2,2,2.
                        // With fewer than five keys some lists stay empty, and those get no
                        // thread.
                        for (int i = 0; i < onlineKeyList.Count; i++)
                        {
                            // If Stop is called during the split, the remaining keys are not
                            // assigned, and the wait loop below exits at once because the flag is
                            // already false.
                            if (!_inExc)
                            {
                                break;
                            }
                            if (i % 5 == 0)
                            {
                                onlineKeyList1.Add(onlineKeyList[i]);
                            }
                            else if (i % 5 == 1)
                            {
                                onlineKeyList2.Add(onlineKeyList[i]);
                            }
                            else if (i % 5 == 2)
                            {
                                onlineKeyList3.Add(onlineKeyList[i]);
                            }
                            else if (i % 5 == 3)
                            {
                                onlineKeyList4.Add(onlineKeyList[i]);
                            }
                            else
                            {
                                onlineKeyList5.Add(onlineKeyList[i]);
                            }
                        }

                        // Each non-empty list gets its own background thread running
                        // BeginDownloadUseOtherThread, so up to five Taobao delete calls can run
                        // at the same time.
                        if (onlineKeyList1.Count > 0)
                        {
                            Thread desThread = new Thread(this.BeginDownloadUseOtherThread);
                            desThread.IsBackground = true;
                            desThread.Start(onlineKeyList1);
                        }
                        if (onlineKeyList2.Count > 0)
                        {
                            Thread desThread = new Thread(this.BeginDownloadUseOtherThread);
                            desThread.IsBackground = true;
                            desThread.Start(onlineKeyList2);
                        }
                        if (onlineKeyList3.Count > 0)
                        {
                            Thread desThread = new Thread(this.BeginDownloadUseOtherThread);
                            desThread.IsBackground = true;
                            desThread.Start(onlineKeyList3);
                        }
                        if (onlineKeyList4.Count > 0)
                        {
                            Thread desThread = new Thread(this.BeginDownloadUseOtherThread);
                            desThread.IsBackground = true;
                            desThread.Start(onlineKeyList4);
                        }
                        if (onlineKeyList5.Count > 0)
                        {
                            Thread desThread = new Thread(this.BeginDownloadUseOtherThread);
                            desThread.IsBackground = true;
                            desThread.Start(onlineKeyList5);
                        }
                        // Polls once per second. When every key is counted, the flag is cleared
                        // here, which also stops the check after the try block from raising
                        // completion a second time. After Stop, the loop exits without waiting, so
                        // a call still in flight in a worker may finish after completion has been
                        // reported.
                        while (onlineKeyList != null && onlineKeyList.Count > 0)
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
                        // Completion is reported with the totals counted by the workers.
                        FireImportCompletedThreadSafe(_successCount, _errorCount);
                    }
                    else
                    {
                        foreach (string onlinekey in onlineKeyList)
                        {
                            if (!this.InExc)
                            {
                                break;
                            }
                            try
                            {
                                if (string.IsNullOrEmpty(onlinekey))
                                {
                                    this._errorCount++;                                
                                }
                                else
                                {
                                    TaoBaoApi.ItemDeleteRequest req = new TaoBaoApi.ItemDeleteRequest();
                                    req.NumIid = DataConvert.ToLong(onlinekey);
                                    TaoBaoResponse.ItemDeleteResponse res = Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.DeleteByBt(req, _shopId);
                                    if (res == null || res.Item == null)
                                    {
                                        this._errorCount++;                                    
                                    }
                                    else
                                    {
                                        //删除数据库中保存的数据
                                        _shopItemMainDao.DeleteShopItemByOnlinekey(_shopId, onlinekey);
                                        this._successCount++;                                    
                                    }
                                }

                                //更新进度条
                                progressBarViewEntity.TaskInfo = "正在从\"" + _sysShop.Name + "\"店铺中删除商品信息，请稍候...";
                                progressBarViewEntity.MaxValue = onlineKeyList.Count;
                                progressBarViewEntity.CurValue = _errorCount + _successCount;
                                int shengyu = progressBarViewEntity.MaxValue - progressBarViewEntity.CurValue;
                                progressBarViewEntity.ProgressInfo = string.Format("共{0}个商品，已删除{1}个，剩余{2}个", progressBarViewEntity.MaxValue, progressBarViewEntity.CurValue, shengyu);
                                FireProgressChangedThreadSafe(progressBarViewEntity);
                            }
                            catch (Exception ex)
                            {
                                this._errorCount++;                            
                                Log.WriteLog(ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error here reports completion with the partial counts and clears the
                    // flag, so the check below does not report completion again.
                    Log.WriteLog(ex);
                    if (_inExc)
                    {
                        _inExc = false;
                        FireImportCompletedThreadSafe(_successCount, _errorCount);
                    }
                }
                // Covers runs that leave the try block with the flag still set, so that completion
                // is raised once per run.
                if (_inExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(_successCount, _errorCount);
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions thrown by the handling above, for example by a completion
                // handler invoked through FireImportCompletedThreadSafe.
                Log.WriteLog(ex);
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

        /// <summary>
        /// 启动新线程批量删除商品
        /// </summary>
        /// <param name="objOnlinekeyListInfo"></param>
        private void BeginDownloadUseOtherThread(object objOnlinekeyListInfo)
        {
            try
            {
                // The argument is one of the lists built in DeleteData; any other argument ends
                // the worker without processing anything.
                IList<string> onlineKeyList = objOnlinekeyListInfo as IList<string>;

                if (onlineKeyList == null)
                {
                    return;
                }
                // Keys are deleted one after another within this worker. A progress event follows
                // each key, including skipped and failed ones.
                foreach (string onlinekey in onlineKeyList)
                {
                    DeleteShopItemOnlinekey(onlinekey);
                    FireProgress();
                }
            }
            catch(Exception ex)
            {
                // An exception that escapes the loop ends this worker's list; it is logged and not
                // rethrown.
                Log.WriteLog("从店铺中删除商品出现异常！" + ex);
            }
            finally
            {
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }            
        }

        /// <summary>
        /// 删除指定的商品
        /// </summary>
        /// <param name="onlinekeyInfo"></param>
        private void DeleteShopItemOnlinekey(object onlinekeyInfo)
        {
            // Null, empty or non-string input counts as both a failure and a finished key, even
            // after Stop, because this check comes before the flag check.
            string onlinekey = onlinekeyInfo as string;

            if (string.IsNullOrEmpty(onlinekey))
            {
                Interlocked.Increment(ref _errorCount);
                Interlocked.Increment(ref _finishItemCount);
                return;
            }

            // After Stop, non-empty keys return without touching any counter. _finishItemCount
            // then stays below the total, and DeleteData leaves its wait loop through the cleared
            // flag instead.
            if (!this.InExc)
            {
                return;
            }
            try
            {
                TaoBaoApi.ItemDeleteRequest req = new TaoBaoApi.ItemDeleteRequest();
                req.NumIid = DataConvert.ToLong(onlinekey);
                TaoBaoResponse.ItemDeleteResponse res = Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.DeleteByBt(req, _shopId);
                // A null response, or one with no Item, counts as a failure and the local record
                // is kept. The local record is removed only after Taobao returns an Item; if that
                // DAO call throws, the key counts as an error even though the online delete
                // succeeded.
                if (res == null || res.Item == null)
                {
                    Interlocked.Increment(ref _errorCount);
                }
                else
                {
                    //删除数据库中保存的数据
                    _shopItemMainDao.DeleteShopItemByOnlinekey(_shopId, onlinekey);
                    Interlocked.Increment(ref _successCount);
                }

            }
            catch (Exception ex)
            {
                // Any exception from building the request, from the API call or from the DAO
                // counts as one failure. The finally block then counts the key as finished on
                // every path past the flag check, which lets the wait loop in DeleteData reach the
                // total.
                Interlocked.Increment(ref _errorCount);
                Log.WriteLog(ex);
            }
            finally
            {
                //统计已处理的数量
                Interlocked.Increment(ref _finishItemCount);

            }
        }

        /// <summary>
        /// 触发批量删除商品的事件
        /// </summary>
        private void FireProgress()
        {
            // A new view entity is built on each call, so every event receives its own object.
            ProgressBarViewEntity progressBarViewEntity = new ProgressBarViewEntity();

            //更新进度条
            progressBarViewEntity.TaskInfo = "正在从\"" + _sysShop.Name + "\"店铺中删除商品信息，请稍候...";
            // Worked example: 12 keys with 4 successes and 1 failure give MaxValue 12, CurValue 5
            // and 7 remaining. Failures are included in the figure shown as deleted.
            progressBarViewEntity.MaxValue = _totalOnlinekeyCount;
            progressBarViewEntity.CurValue = _errorCount + _successCount;
            int shengyu = progressBarViewEntity.MaxValue - progressBarViewEntity.CurValue;
            progressBarViewEntity.ProgressInfo = string.Format("共{0}个商品，已删除{1}个，剩余{2}个", progressBarViewEntity.MaxValue, progressBarViewEntity.CurValue, shengyu);
            FireProgressChangedThreadSafe(progressBarViewEntity);
        }

        #region IDeleteShopItemListTaobaoService 成员

        /// <summary>
        /// 删除商品进度条改变事件
        /// </summary>
        public event DeleteShopItemProgressChangedEventHandler DeleteShopItemProgressChanged;

        /// <summary>
        /// 删除商品完成事件
        /// </summary>
        public event DeleteShopItemCompletedEventHandler DeleteShopItemCompleted;

        /// <summary>
        /// 删除商品完成，未考虑多线程安全问题
        /// </summary>
        /// <param name="successCount">The success count.</param>
        /// <param name="failureCount">The failure count.</param>
        private void FireImportCompleted(int successCount, int failureCount)
        {
            // Handlers run on the calling thread. Callers go through FireImportCompletedThreadSafe
            // to reach the control's thread.
            if (DeleteShopItemCompleted != null)
            {
                DeleteShopItemCompleted(successCount, failureCount);
            }
        }
        /// <summary>
        /// 删除商品完成
        /// </summary>
        /// <param name="successCount">The success count.</param>
        /// <param name="failureCount">The failure count.</param>
        private delegate void FireImportCompletedDel(int successCount, int failureCount);

        /// <summary>
        /// 触发删除商品完成的事件
        /// </summary>
        /// <param name="successCount">The success count.</param>
        /// <param name="failureCount">The failure count.</param>
        private void FireImportCompletedThreadSafe(int successCount, int failureCount)
        {
            // InvokeRequired is true when this is called from DeleteData's thread or a worker.
            // Control.Invoke then runs the handler on the control's thread and blocks the caller
            // until the handler returns.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireImportCompletedDel del = new FireImportCompletedDel(this.FireImportCompleted);
                ToolServer.InvokeLabel.Invoke(del, new object[] { successCount, failureCount });
            }
            else
            {
                FireImportCompleted(successCount, failureCount);
            }
        }

        /// <summary>
        /// 触发批量删除商品的事件
        /// </summary>
        /// <param name="viewEntity">The view entity.</param>
        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // Raised only when a handler is attached; with none, the progress update is dropped.
            if (DeleteShopItemProgressChanged != null)
            {
                DeleteShopItemProgressChanged(viewEntity);
            }
        }
        /// <summary>
        /// 触发批量删除商品的事件
        /// </summary>
        /// <param name="viewEntity">The view entity.</param>
        private delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 触发批量删除商品的事件
        /// </summary>
        /// <param name="viewEntity">The view entity.</param>
        private void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // Uses the same marshalling as FireImportCompletedThreadSafe. Because Invoke is
            // synchronous, a slow progress handler delays the worker that raised it before that
            // worker takes its next key.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel del = new FireProgressChangedDel(this.FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(del, new object[] { viewEntity });
            }
            else
            {
                FireProgressChanged(viewEntity);
            }
        }        
        #endregion
    }
}
