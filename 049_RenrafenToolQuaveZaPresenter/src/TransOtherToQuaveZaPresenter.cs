/*
 * Sends each Sp_item returned by the server, together with a shop id, to a transfer service chosen
 * by the item's source, while a progress bar reports the count. Start fetches the items, shows the
 * progress view, resets the counters and initialises the bar, then hands the list to one
 * coordinating thread. TransDetail deals the items round-robin into five lists and starts a thread
 * per non-empty list, each calling TransDetailSingle for its items in order. Every item bumps a
 * shared success or failure counter, and UI updates are marshalled through ToolServer.InvokeLabel.
 * Once successes plus failures reach the item count, the result presenter is started.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
namespace Renrafen.Tool.QuaveZa.Presenter
{
    /// <summary>
    /// 转换其他货源商品至有赞
    /// </summary>
    public class TransOtherToQuaveZaPresenter : ITransOtherToQuaveZaPresenter
    {
        /// <summary>
        /// Shop id given to Start and passed to every transfer call; the worker threads only read
        /// it.
        /// </summary>
        private int _shopId;
        //// 进度条提示最大值
        private int _maxValue = 0;
        // 进度条提示最小值
        private int _minValue = 0;
        // 进度条当前执行进度
        private int _currentValue = 0;
        // 转换成功的条数
        private int _successCount = 0;
        // 转换失败的条数
        private int _failCount = 0;

        private ITransOtherToQuaveZaServer _transOtherToQuaveZaServer;


        /// <summary>
        /// 执行步骤的service
        /// </summary>
        private IOperateService _operateService;

        /// <summary>
        /// 进度条表示层对象
        /// </summary>
        private QuaveZaProgressBarViewEntity viewEntity = new QuaveZaProgressBarViewEntity();
        /// <summary>
        /// Both presenters held here are created lazily by their properties, not in the
        /// constructor.
        /// </summary>
        private IQuaveZaProgressBarPresenter _quaveZaProgressBarPresenter;

        /// <summary>
        /// 上传结果的本地记录的表示层
        /// </summary>
        private IQuaveZaTransDetailResultPresenter _quaveZaTransDetailResultPresenter;
               
        #region 构造函数
        public TransOtherToQuaveZaPresenter(ITransOtherToQuaveZaServer transOtherToQuaveZaServer, IOperateService operateService)
        {
            _transOtherToQuaveZaServer = transOtherToQuaveZaServer;
            _operateService = operateService;
            // Points the step service at the current tool code when the presenter is built.
            _operateService.ToolCode = Common.CommonData.ToolCode;
        }
        #endregion

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="maxCount">进度条最大值</param>
        private void InitialProgressBar(int maxCount)
        {
            // Runs on the UI thread; callers go through InitialProgressBarSafe.
            QuaveZaProgressBarPresenter.InitialProgressBar(maxCount, "正在转换商品");
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="viewEntity">进度条过程对象viewEntity</param>
        private void SetTransCurrentProssess(QuaveZaProgressBarViewEntity viewEntity)
        {
            this.QuaveZaProgressBarPresenter.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// 设置上传结束进度
        /// </summary>
        /// <param name="viewEntity">进度条过程对象viewEntity</param>
        private void EndTransProgress(QuaveZaProgressBarViewEntity viewEntity)
        {
            // The final counts are shown before the result presenter starts.
            SetTransCurrentProssess(viewEntity);
            //// 显示上传结果
            this.QuaveZaTransDetailResultPresenter.Start();
        }

        /// <summary>
        /// 线程安全初始化进度条
        /// </summary>
        /// <param name="maxCount">进度条最大值</param>
        private void InitialProgressBarSafe(int maxCount)
        {
            // True when called from a worker thread; Control.Invoke then runs InitialProgressBar
            // on the label's UI thread and blocks the caller until it returns. The two Safe
            // methods below follow the same pattern.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                InitialProgressBarDel d = new InitialProgressBarDel(InitialProgressBar);
                ToolServer.InvokeLabel.Invoke(d, maxCount);
            }
            else
            {
                InitialProgressBar(maxCount);
            }
        }

        /// <summary>
        /// 线程安全设置当前进度
        /// </summary>
        /// <param name="viewEntity">进度条过程对象viewEntity</param>
        private void SetTransCurrentProssessSafe(QuaveZaProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SetTransCurrentProssessDel d = new SetTransCurrentProssessDel(SetTransCurrentProssess);
                ToolServer.InvokeLabel.Invoke(d, viewEntity);
            }
            else
            {
                SetTransCurrentProssess(viewEntity);
            }
        }

        /// <summary>
        /// 线程安全设置上传结束进度
        /// </summary>
        /// <param name="viewEntity">进度条过程对象viewEntity</param>
        private void EndTransProgressSafe(QuaveZaProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                EndTransProgressDel d = new EndTransProgressDel(EndTransProgress);
                ToolServer.InvokeLabel.Invoke(d, viewEntity);
            }
            else
            {
                EndTransProgress(viewEntity);
            }
        }

        /// <summary>
        /// 进度条过程
        /// </summary>
        private IQuaveZaProgressBarPresenter QuaveZaProgressBarPresenter
        {
            get
            {
                // Resolved through ObjectGetter on first use and cached for later calls.
                if (_quaveZaProgressBarPresenter == null)
                {
                    _quaveZaProgressBarPresenter =
                        ObjectGetter.GetPresenter<IQuaveZaProgressBarPresenter>();
                }
                return _quaveZaProgressBarPresenter;
            }
        }

        /// <summary>
        /// 上传结果的本地记录
        /// </summary>
        private IQuaveZaTransDetailResultPresenter QuaveZaTransDetailResultPresenter
        {
            get
            {
                if (_quaveZaTransDetailResultPresenter == null)
                {
                    _quaveZaTransDetailResultPresenter =
                        ObjectGetter.GetPresenter<IQuaveZaTransDetailResultPresenter>();
                }
                return _quaveZaTransDetailResultPresenter;
            }
        }


        #region 开始上转换过程
        public void Start(int shopId)
        {
            // Stored before any thread starts, so every worker sees this shop id.
            _shopId = shopId;

            //// 获取要上传的数据
            IList<Sp_item> spItemList =
                _transOtherToQuaveZaServer.GetSpItemList();

            // With a null or empty list nothing is shown and no thread is started.
            if (spItemList != null && spItemList.Count > 0)
            {

                //// 显示进度条页面
                this.QuaveZaProgressBarPresenter.ShowView();

                //// 上传结束进度
                _maxValue = spItemList.Count;
                // Counters are reset on each Start so a second run begins from zero.
                _minValue = 0;
                _currentValue = 0;
                _successCount = 0;
                _failCount = 0;

                //// 初始化进度条
                InitialProgressBarSafe(_maxValue);
                // Splitting and converting run off the UI thread; a background thread does not
                // keep the process alive when the application exits.
                Thread thread = new Thread(TransDetail);
                thread.IsBackground = true;
                thread.Start(spItemList);
            }
        }

        /// <summary>
        /// 解析图片地址
        /// </summary>
        /// <param name="content">原内容</param>
        /// <returns></returns>
        private IList<string> GetContentImgs(string content)
        {
            try
            {
                // Yields null when content is null or empty, but an empty list if transforming or
                // parsing throws, so a caller has to handle both.
                IList<string> picUrls = null;
                if (!string.IsNullOrEmpty(content))
                {
                    content = TransContent.TransContentFunction(content);
                    picUrls = DownloadContentPic.GetAllPicUrlByItemContent(content);
                }
                return picUrls;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.ToString());
                return new List<string>();
            }
        }

        #region 商品上传
        /// <summary>
        /// 上传
        /// </summary>
        private void TransDetail(object obj)
        {
            // Receives the list passed to Thread.Start; anything that is not an IList<Sp_item> is
            // ignored.
            IList<Sp_item> spItemlist = obj as IList<Sp_item>;
            if (spItemlist != null && spItemlist.Count > 0)
            {
                IList<Sp_item> spItemlist1 = new List<Sp_item>();
                IList<Sp_item> spItemlist2 = new List<Sp_item>();
                IList<Sp_item> spItemlist3 = new List<Sp_item>();
                IList<Sp_item> spItemlist4 = new List<Sp_item>();
                IList<Sp_item> spItemlist5 = new List<Sp_item>();
                for (int i = 0; i < spItemlist.Count; i++)
                {
                    // Deals items round-robin by index: with 12 items the five lists get indices
                    // 0,5,10 / 1,6,11 / 2,7 / 3,8 / 4,9, giving sizes 3,3,2,2,2.
                    if (i % 5 == 0)
                    {
                        spItemlist1.Add(spItemlist[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        spItemlist2.Add(spItemlist[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        spItemlist3.Add(spItemlist[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        spItemlist4.Add(spItemlist[i]);
                    }
                    else if (i % 5 == 4)
                    {
                        spItemlist5.Add(spItemlist[i]);
                    }
                }
                // Fewer than five items leaves some lists empty, and those get no thread; e.g. 3
                // items start three threads.
                if (spItemlist1 != null && spItemlist1.Count > 0)
                {
                    Thread thread = new Thread(TransDetailThreadStart);
                    thread.IsBackground = true;
                    thread.Start(spItemlist1);
                }
                if (spItemlist2 != null && spItemlist2.Count > 0)
                {
                    Thread thread = new Thread(TransDetailThreadStart);
                    thread.IsBackground = true;
                    thread.Start(spItemlist2);
                }
                if (spItemlist3 != null && spItemlist3.Count > 0)
                {
                    Thread thread = new Thread(TransDetailThreadStart);
                    thread.IsBackground = true;
                    thread.Start(spItemlist3);
                }
                if (spItemlist4 != null && spItemlist4.Count > 0)
                {
                    Thread thread = new Thread(TransDetailThreadStart);
                    thread.IsBackground = true;
                    thread.Start(spItemlist4);
                }
                if (spItemlist5 != null && spItemlist5.Count > 0)
                {
                    Thread thread = new Thread(TransDetailThreadStart);
                    thread.IsBackground = true;
                    thread.Start(spItemlist5);
                }
            }
        }

        /// <summary>
        /// 在线程中 开始上传
        /// </summary>
        /// <param name="obj"></param>
        private void TransDetailThreadStart(object obj)
        {
            IList<Sp_item> spItemlist = obj as IList<Sp_item>;
            if (spItemlist != null && spItemlist.Count > 0)
            {
                // Items in one list are converted one after another; parallelism comes only from
                // the five lists.
                for (int i = 0; i < spItemlist.Count; i++)
                {
                    TransDetailSingle(spItemlist[i]);
                }
            }
        }

        /// <summary>
        /// 向有赞服务器发送转换商品
        /// </summary>
        /// <param name="spItem"></param>
        private void TransDetailSingle(Sp_item spItem)
        {
            try
            {
                // 数据上传记录service
                IQuaveZaTransDetailService quaveZaTransDetailService;
                // Picks the transfer service by Sysid: 1 and 7 select two dedicated
                // QuaveZaTransDetailTypeEnum entries and any other value the Other entry, each
                // looked up by the enum name.
                if (spItem.Sysid == 1)
                {
                    quaveZaTransDetailService =
                        ObjectGetter.GetServiceByName<IQuaveZaTransDetailService>(QuaveZaTransDetailTypeEnum.Taobao.ToString());
                }
                else if (spItem.Sysid == 7)
                {
                    quaveZaTransDetailService =
                        ObjectGetter.GetServiceByName<IQuaveZaTransDetailService>(QuaveZaTransDetailTypeEnum.Alibaba.ToString());
                }
                else
                {
                    quaveZaTransDetailService =
                        ObjectGetter.GetServiceByName<IQuaveZaTransDetailService>(QuaveZaTransDetailTypeEnum.Other.ToString());
                }

                bool result =
                    quaveZaTransDetailService.TransDetail(spItem, _shopId);

                // A false result counts as a failure just like an exception, so each processed
                // item adds one to exactly one counter.
                if (result)
                {
                    Interlocked.Increment(ref _successCount);
                }
                else
                {
                    Interlocked.Increment(ref _failCount);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and counted, so one bad item does not stop the rest of its
                // list.
                Interlocked.Increment(ref _failCount);
                Log.WriteLog(ex);
            }
            finally
            {
                // A fresh entity per update, so each marshalled call gets its own values rather
                // than a shared object.
                QuaveZaProgressBarViewEntity viewEntity = new QuaveZaProgressBarViewEntity();
                // Example: with _maxValue 12, 9 successes and 2 failures give 11 and the text
                // 共12条商品，已转换11条，失败2条; the next item reaches 12 and ends the progress.
                _currentValue = _successCount + _failCount;
                viewEntity.CurValue = this._currentValue;
                viewEntity.ProgressInfo =
                    "共" + _maxValue + "条商品，已转换" + _currentValue + "条，失败" + _failCount + "条";

                // Because this runs in finally, failed items still advance the bar, and the end
                // step fires once the count reaches _maxValue.
                if (_currentValue >= _maxValue)
                {
                    //// 完成
                    EndTransProgressSafe(viewEntity);
                }
                else
                {
                    //// 进行中
                    SetTransCurrentProssessSafe(viewEntity);
                }
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// 设置上传结束进度的委托
        /// </summary>
        private delegate void EndTransProgressDel(QuaveZaProgressBarViewEntity viewEntity);

        /// <summary>
        /// 初始化进度条的委托
        /// </summary>
        private delegate void InitialProgressBarDel(int maxCount);

        /// <summary>
        /// 设置当前进度的委托
        /// </summary>
        private delegate void SetTransCurrentProssessDel(QuaveZaProgressBarViewEntity viewEntity);
    }
}
