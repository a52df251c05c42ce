/*
 * Rewrites the image addresses inside stored product descriptions into short links and saves each
 * description back. TransferUrl starts a background coordinator, TransferUrlStart, which loads one
 * description per item found in the transfer records. The coordinator deals those descriptions
 * round-robin to up to five worker threads, then polls once a second until the shared finished
 * counter reaches the total. Each worker runs UseShortUrlContentPic per description: it pulls
 * image addresses out of the HTML, converts them through GetTransferUrl (one call at a time, with
 * retries), writes the row back and reports progress. Progress and completion events are raised on
 * the thread that owns ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ApiClient.TransferImgUrl;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.CommOperate;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class PicHandleService : BaseService, IPicHandleService
    {
        /// <summary>
        /// Number of descriptions loaded for the current run. The poll loop compares the finished
        /// counter against it, and FireProgress uses it as the progress maximum.
        /// </summary>
        private int _totalItemCount; //记录数据总数
        /// <summary>
        /// Reset to zero at the start of each run. Every worker increments it with Interlocked
        /// after each description, whether the conversion succeeded or threw.
        /// </summary>
        private int _finishItemCount;//记录完成数
        /// <summary>
        /// Set when a run starts. The poll loop clears it once the finished counter reaches the
        /// total, and the catch block clears it after an exception; either ends the one-second
        /// wait.
        /// </summary>
        private bool _inExc; //线程在执行
        /// <summary>
        /// Becomes true when a conversion returns a non-empty address without the expected
        /// short-link domain, and is passed as the third argument of DownCompleted. Nothing in this
        /// class sets it back to false, so it stays true for later runs on the same instance.
        /// </summary>
        private bool isQuaroVoFull = false;
        /// <summary>
        /// Held around every EnTransfer call, so the five workers convert addresses strictly one at
        /// a time.
        /// </summary>
        public object _lock = new object();
        private delegate void FireImportCompletedDel(int successCount, int failureCount);
        private delegate void FireProgressChangedDel(PhotoBarViewEntity viewEntity);


        /// <summary>
        /// Registers the DAO with the base service as well as keeping it in the public field.
        /// </summary>
        public PicHandleService(IPicHandleDao PicHandleDao)
        {
            _PicHandleDao = PicHandleDao;
            this.RegisterDao(_PicHandleDao);
        }


        public IPicHandleDao _PicHandleDao;

        #region 下载结束事件

        public event DownCompletedEventHandler DownCompleted;

        /// <summary>
        /// 触发事件
        /// </summary>    
        private void FireImportCompleted(int successCount, int failureCount)
        {
            // With no subscriber the completion is silently dropped.
            if (this.DownCompleted != null)
            {
                this.DownCompleted(successCount, failureCount, isQuaroVoFull);
            }
        }

        /// <summary>
        /// 线程安全地触发事件
        /// </summary>
        private void FireImportCompletedThreadSafe(int successCount, int failureCount)
        {
            // From a worker thread, Invoke runs the handler on the label's owner thread and blocks
            // the caller until it returns. On the owner thread the handler is called directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireImportCompletedDel fireImportCompletedDel = FireImportCompleted;
                ToolServer.InvokeLabel.Invoke(fireImportCompletedDel, new object[] { successCount, failureCount });
            }
            else
            {
                this.FireImportCompleted(successCount, failureCount);
            }
        }

        #endregion

        /// <summary>
        /// 转义url
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetTransferUrl(string url)
        {
            // Returns an empty string when the converter returns null or throws; an exception is
            // logged together with the address.
            string transferUrl = string.Empty;
            try
            {
                lock (_lock)
                {
                    transferUrl = Renrafen.ApiClient.TransferImgUrl.TransferUrl.EnTransfer(url);
                    transferUrl = transferUrl == null ? "" : transferUrl;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("转义日志     " + url + "    " + ex);
            }
            return transferUrl;
        }

        /// <summary>
        /// 处理单个商品的描述内容图片
        /// </summary>
        /// <param name="obj"></param>
        private void UseShortUrlContentPic(object obj)
        {
            string url = string.Empty;
            Sp_itemContent row = obj as Sp_itemContent;
            // A non-description argument returns before the try block, so the finished counter is
            // not incremented for it.
            if (row == null)
            {
                return;
            }
            string content = row.Content;
            try
            {
                List<string> piclist = new List<string>();
                string pattrn = DownloadContentPic._imgPatern;
                // Each whole match is handed to GetSourceUrlDic, and the keys of the returned
                // dictionary are treated as image addresses.
                MatchCollection mc = Regex.Matches(content, pattrn, RegexOptions.IgnoreCase);
                Dictionary<string, string> img_source = new Dictionary<string, string>();
                if (mc != null && mc.Count > 0)
                {
                    for (int i = 0; i < mc.Count; i++)
                    {
                        string item = mc[i].Groups[0].Value;
                        //获取图片列表
                        img_source = DownloadContentPic.GetSourceUrlDic(item);
                        foreach (var img in img_source)
                        {
                            //不处理本地图片和已是短链接的图片
                            if (img.Key.IndexOf("file:///", StringComparison.OrdinalIgnoreCase) < 0
                                && img.Key.IndexOf("file:\\\\", StringComparison.OrdinalIgnoreCase) < 0
                                && img.Key.IndexOf("http://t.cn", StringComparison.OrdinalIgnoreCase) < 0)
                            {
                                piclist.Add(img.Key);
                            }
                        }
                    }
                }
                if (piclist != null && piclist.Count > 0)
                {
                    foreach (var s in piclist)
                    {
                        url = s;
                        // Addresses that already contain the short-link domain are left as they
                        // are.
                        if (!s.Contains("http://t.shortlink.example") &&
                            s.IndexOf("file:///", StringComparison.OrdinalIgnoreCase) < 0 &&
                             s.IndexOf("file:\\\\", StringComparison.OrdinalIgnoreCase) < 0)
                        {
                            string shortUrl = string.Empty;
                            // Makes up to five attempts, each preceded by a two-second pause, and
                            // stops as soon as the result contains the domain. For example, three
                            // addresses that never convert cost 3 × 5 × 2 = 30 seconds for this
                            // description.
                            for (int i = 0; !shortUrl.Contains("http://t.shortlink.example") && i < 5; i++)
                            {
                                Thread.Sleep(2000);
                                shortUrl = GetTransferUrl(s);

                            }
                            // An empty result leaves the address untouched. A non-empty result
                            // without the domain is still substituted, and it sets the flag
                            // reported on completion.
                            if (!string.IsNullOrEmpty(shortUrl))
                            {
                                if (!shortUrl.Contains("t.shortlink.example"))
                                {
                                    isQuaroVoFull = true;
                                }
                                // string.Replace swaps every occurrence of this address in the
                                // content, not just the matched tag.
                                content = content.Replace(s, shortUrl);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("主循环    " + url + "    " + e);
            }
            finally
            {
                // Runs even after an exception, so the counter always advances and any
                // replacements made before the failure are still saved.
                Interlocked.Increment(ref this._finishItemCount);
                row.Content = content;
                Log.WriteLog(content);
                IList<Sp_itemContent> newSpitemContents = new List<Sp_itemContent>();
                newSpitemContents.Add(row);
                this.UpdateSpitemContent(newSpitemContents);
            }
        }

        /// <summary>
        /// 短域名转换
        /// </summary>
        public void TransferUrl()
        {
            // Returns immediately; results arrive only through the ProgressChanged and
            // DownCompleted events.
            Thread thread = new Thread(TransferUrlStart);

            thread.IsBackground = true;

            thread.Start();
        }

        /// <summary>
        /// 处理商品的描述内容图片(异步)
        /// </summary>
        public void TransferUrlStart()
        {
            this._inExc = true;
            int filterCount = 0;
            int submitCount = 0;

            try
            {
                // A null list returns without raising DownCompleted. An empty list skips the wait
                // loop, so completion fires at once.
                IList<Sp_itemContent> allDetailstemList = this.GetSpitemContent();
                if (allDetailstemList == null)
                {
                    return;
                }
                _totalItemCount = allDetailstemList.Count;
                Interlocked.Exchange(ref this._finishItemCount, 0);
                #region

                IList<Sp_itemContent> allDetailsItemListOne = new List<Sp_itemContent>();
                IList<Sp_itemContent> allDetailsItemListTwo = new List<Sp_itemContent>();
                IList<Sp_itemContent> allDetailsItemListThree = new List<Sp_itemContent>();
                IList<Sp_itemContent> allDetailsItemListFour = new List<Sp_itemContent>();
                IList<Sp_itemContent> allDetailsItemListFive = new List<Sp_itemContent>();

                // Deals items by index modulo five. With 12 items the slices hold indices 0,5,10 /
                // 1,6,11 / 2,7 / 3,8 / 4,9, giving sizes 3,3,2,2,2.
                for (int k = 0; k < allDetailstemList.Count; k++)
                {
                    if (k % 5 == 0)
                    {
                        allDetailsItemListOne.Add(allDetailstemList[k]);
                    }
                    else if (k % 5 == 1)
                    {
                        allDetailsItemListTwo.Add(allDetailstemList[k]);
                    }
                    else if (k % 5 == 2)
                    {
                        allDetailsItemListThree.Add(allDetailstemList[k]);
                    }
                    else if (k % 5 == 3)
                    {
                        allDetailsItemListFour.Add(allDetailstemList[k]);
                    }
                    else
                    {
                        allDetailsItemListFive.Add(allDetailstemList[k]);
                    }
                }
                // Only non-empty slices get a thread, so fewer than five descriptions start fewer
                // workers.
                if (allDetailsItemListOne.Count > 0)
                {
                    Thread thread = new Thread(BeginDownloadUseOtherThread);
                    thread.IsBackground = true;

                    thread.Start(allDetailsItemListOne);
                }
                if (allDetailsItemListTwo.Count > 0)
                {
                    Thread thread2 = new Thread(BeginDownloadUseOtherThread);
                    thread2.IsBackground = true;
                    thread2.Start(allDetailsItemListTwo);
                }
                if (allDetailsItemListThree.Count > 0)
                {
                    Thread thread3 = new Thread(BeginDownloadUseOtherThread);
                    thread3.IsBackground = true;

                    thread3.Start(allDetailsItemListThree);
                }
                if (allDetailsItemListFour.Count > 0)
                {
                    Thread thread4 = new Thread(BeginDownloadUseOtherThread);
                    thread4.IsBackground = true;

                    thread4.Start(allDetailsItemListFour);
                }
                if (allDetailsItemListFive.Count > 0)
                {
                    Thread thread5 = new Thread(BeginDownloadUseOtherThread);
                    thread5.IsBackground = true;

                    thread5.Start(allDetailsItemListFive);
                }
                #endregion
                // The list itself is not changed here; the loop is left by the break once the
                // finished counter reaches the total.
                while (allDetailstemList != null && allDetailstemList.Count > 0)
                {
                    if (this._finishItemCount >= this._totalItemCount)
                    {
                        _inExc = false;
                    }

                    if (_inExc)
                    {
                        //挂起1秒
                        Thread.Sleep(1000);
                    }
                    else break; //线程执行完毕,退出
                }
                // filterCount and submitCount are not changed anywhere in this method, so handlers
                // receive 0 and 0 as the two counts.
                this.FireImportCompletedThreadSafe(filterCount, submitCount - filterCount);
                return;
            }
            catch (Exception e)
            {
                // Worker threads that were already started keep running after this; only the
                // coordinator stops waiting and reports completion.
                Log.WriteLog(e);
                this._inExc = false;
                this.FireImportCompletedThreadSafe(filterCount, submitCount - filterCount);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Processes its slice in order and raises a progress update after each description, so
        /// updates from the five workers interleave.
        /// </summary>
        private void BeginDownloadUseOtherThread(object objListInfo)
        {
            IList<Sp_itemContent> bdlist = objListInfo as IList<Sp_itemContent>;
            if (bdlist == null)
            {
                return;
            }
            foreach (Sp_itemContent imgContent in bdlist)
            {
                this.UseShortUrlContentPic(imgContent);
                this.FireProgress();
            }
        }

        /// <summary>
        /// 获取商品描述
        /// </summary>
        /// <returns></returns>
        public IList<Sp_itemContent> GetSpitemContent()
        {
            //取得id
            var Ids = this.ItemId();
            IList<Sp_itemContent> spitemContents = new List<Sp_itemContent>();
            IList<Sp_itemContent> spitemContent = null;
            // For each id, only the first row the DAO returns is kept; ids with no rows are
            // skipped.
            foreach (var id in Ids)
            {
                spitemContent = new List<Sp_itemContent>();
                spitemContent = _PicHandleDao.GetSpitemContent(id);
                if (spitemContent != null && spitemContent.Count > 0)
                {
                    spitemContents.Add(spitemContent[0]);
                }
            }
            return spitemContents;

        }

        /// <summary>
        /// 更新吧描述
        /// </summary>
        /// <param name="newSpitemContent"></param>
        public void UpdateSpitemContent(IList<Sp_itemContent> newSpitemContent)
        {
            _PicHandleDao.UpdateSpitemContent(newSpitemContent);
        }

        /// <summary>
        /// 获取ItemID
        /// </summary>
        /// <returns></returns>
        private List<Int32> ItemId()
        {
            // Items are keyed by Id and Id 0 is skipped; a later item with the same Id overwrites
            // the earlier one.
            Dictionary<int, Sp_item> DictionaryItem = new Dictionary<int, Sp_item>();

            IList<Sp_item> Sp_item = this.spItemService.GetList();
            if (Sp_item != null)
            {
                foreach (var item in Sp_item)
                {
                    if (item.Id == 0) continue;
                    DictionaryItem[item.Id] = item;

                }
            }
            List<Int32> getList = new List<Int32>();
            IList<Sp_transferRecord> getItem = this.spItemService.GettransferedList();
            if (getItem != null)
            {
                // Keeps only records whose target id is a known item. An id is added once per
                // record, so a target that appears in several records has its description loaded
                // and processed more than once.
                foreach (var item in getItem)
                {
                    if (DictionaryItem.ContainsKey(item.Targetitemid))
                    {
                        getList.Add(item.Targetitemid);
                    }
                }
            }
            return getList;
        }

        #region 商品服务
        private ISpItemService _spItemService;
        public ISpItemService spItemService
        {
            get
            {
                // Created lazily on first access, and ToolCode is copied only at that moment. A
                // service assigned through the setter does not get ToolCode set here.
                if (_spItemService == null)
                {
                    _spItemService = ObjectGetter.GetService<ISpItemService>();
                    _spItemService.ToolCode = this.ToolCode;
                }
                return _spItemService;
            }
            set { _spItemService = value; }
        }
        #endregion

        #region 图片处理进度
        private void FireProgress()
        {
            int maxValue = 0;//总数
            int CurValue = 0; //当前进度
            //进度值容错处理
            if (maxValue <= 0)
            {
                maxValue = 1;
            }
            if (CurValue > maxValue)
            {
                CurValue = maxValue;
            }
            // Reads the shared counters at the time of the call. For example, 12 loaded and 5
            // finished produces MaxValue 12, CurValue 5 and a message stating 12 items with 5
            // processed.
            maxValue = this._totalItemCount;
            CurValue = this._finishItemCount;
            PhotoBarViewEntity viewEntity = new PhotoBarViewEntity();
            viewEntity.TaskInfo = "正在处理描述图片，请耐心等候";
            viewEntity.MaxValue = maxValue;
            viewEntity.CurValue = CurValue;
            viewEntity.ProgressInfo = string.Format("当前数据包共有{0}条商品，已处理{1}条商品", viewEntity.MaxValue, viewEntity.CurValue);
            this.FireProgressChangedThreadSafe(viewEntity);
        }

        public event ProgressWaterChangedEventHandler ProgressChanged;
        /// 绑定在目标控件上
        /// 触发事件
        /// 
        private void FireProgressChanged(PhotoBarViewEntity viewEntity)
        {
            // Progress updates with no subscriber are discarded.
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 线程安全地触发事件
        /// </summary>
        private void FireProgressChangedThreadSafe(PhotoBarViewEntity viewEntity)
        {
            // Called from worker threads; Invoke blocks the worker until the UI-side handler
            // finishes, so a slow handler slows processing.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fireProgressChangedDel = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(fireProgressChangedDel, new object[] { viewEntity });
            }
            else
            {
                this.FireProgressChanged(viewEntity);
            }
        }
        #endregion
    }
}
