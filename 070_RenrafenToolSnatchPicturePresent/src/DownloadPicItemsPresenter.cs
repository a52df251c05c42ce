/*
 * Downloads the pictures of each stored item, one item at a time, and reports progress to the view
 * for both items and pictures. Start reads the item list, sets up a shared ProgressBarViewEntity
 * and hands the list to a background thread. DownloadData queues the items, hooks the service's
 * events and calls StartDownload. StartDownload asks the service to download the pictures of one
 * item, and the DownloadSinglePicEnd handler then pulls the next item from the queue, so items are
 * handled in list order. When the queue runs dry, picture handling is started on the thread that
 * owns ToolServer.InvokeLabel.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Threading;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.Presenter
{
    public class DownloadPicItemsPresenter : IDownloadPicItemsPresenter
    {
        #region 构造函数
        /// <summary>
        /// Registers itself on the view, so actions taken in the view reach this presenter.
        /// </summary>
        public DownloadPicItemsPresenter(IDownloadPicItemsService downloadPicItemsService, IDownloadPicItemsView downloadPicItemsView)
        {
            _downloadPicItemsService = downloadPicItemsService;
            _downloadPicItemsView = downloadPicItemsView;
            _downloadPicItemsView.DownloadPicItemsPresenter = this;
        }
        #endregion

        #region 私有成员
        private IDownloadPicItemsService _downloadPicItemsService;

        private IDownloadPicItemsView _downloadPicItemsView;

        /// <summary>
        /// Item-level progress shared by Start, StartDownload and the end handler: MaxValue is the
        /// item count, and CurValue counts finished items, including items that have no pictures.
        /// </summary>
        private ProgressBarViewEntity _viewEntity;

        /// <summary>
        /// Items still waiting to download. DownloadData rebuilds it, and each StartDownload call
        /// takes one item from it.
        /// </summary>
        private Queue<Sp_item> _queueItem;
        /// <summary>
        /// 图片处理器呈现器
        /// </summary>
        private IPictureHandlePresenter _pictureHandlePresenter;
        /// <summary>
        /// Fetched from ObjectGetter on first use and cached for later calls.
        /// </summary>
        private IPictureHandlePresenter PictureHandlePresenter
        {
            get
            {
                if (_pictureHandlePresenter == null)
                {
                    _pictureHandlePresenter = ObjectGetter.GetPresenter<IPictureHandlePresenter>();
                }
                return _pictureHandlePresenter;
            }
        }
        #endregion

        #region 线程安全处理

        #region 下载商品信息更新进度条变化事件】

        /// <summary>
        /// Runs the item progress update on the thread that owns ToolServer.InvokeLabel; Invoke
        /// blocks the calling thread until the update has run there.
        /// </summary>
        private void FireDownloadItemInfoProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fireProgressChangedDel = new FireProgressChangedDel(FireDownloadItemInfoProgressChanged);
                ToolServer.InvokeLabel.Invoke(fireProgressChangedDel, viewEntity);
            }
            else
            {
                FireDownloadItemInfoProgressChanged(viewEntity);
            }
        }
        /// <summary>
        /// 下载商品信息更新进度条变化事件
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireDownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // For example, MaxValue 5 and CurValue 2 give 共5个商品,已下载2个商品. The text is also stored
            // back on the shared entity.
            viewEntity.ProgressInfo = "共" + viewEntity.MaxValue + "个商品,已下载" + viewEntity.CurValue + "个商品";
            SetCurrentItemsProgress(viewEntity.CurValue, viewEntity.ProgressInfo);
        }
        #endregion

        /// <summary>
        /// 启动图片处理的委托
        /// </summary>
        public delegate void PicProgressChangedDel();


        #endregion

        #region 初始化视图
        public void InitialView(string taskInfo, int maxValue,int minValue)
        {
            _downloadPicItemsView.InitialView(taskInfo, maxValue, minValue);
        }
        #endregion

        #region 设置当前商品进度条的进度
        /// <summary>
        /// 设置当前下载商品的进度
        /// </summary>
        /// <param name="currentValue">当前值</param>
        /// <param name="currentProgressInfo">当前提示信息</param>
        public void SetCurrentItemsProgress(int currentValue, string currentProgressInfo)
        {
            _downloadPicItemsView.SetCurrentItemsProgress(currentValue, currentProgressInfo);
        }
        #endregion

        #region 设置当前图片进度条的进度
        public void SetCurrentPicsProgress(int currentValue, string currentProgressInfo)
        {
            _downloadPicItemsView.SetCurrentPicsProgress(currentValue, currentProgressInfo);
        }
        #endregion

        #region 开始下载原始图片
        /// <summary>
        /// When the service returns null or no items, no thread starts and the view is not
        /// initialised.
        /// </summary>
        public void Start()
        {
            IList<Sp_item> itemList = _downloadPicItemsService.GetSpItemList();
            if (itemList != null && itemList.Count > 0)
            {
                _viewEntity = new ProgressBarViewEntity();
                _viewEntity.MaxValue = itemList.Count;
                _viewEntity.SuccessCount = 0;
                _viewEntity.FailCount = 0;
                _viewEntity.CurValue = 0;
                _viewEntity.TaskInfo = "正在下载当前商品.....";
                // The view is set up on the calling thread before the background thread starts, so
                // the bar's range is in place before any progress is reported.
                InitialView(_viewEntity.TaskInfo, _viewEntity.MaxValue, 0);
                Thread handleThread = new Thread(new ParameterizedThreadStart(DownloadData));
                // A background thread does not keep the process alive if the application exits
                // while a download is running.
                handleThread.IsBackground = true;
                handleThread.Start(itemList);
            }
        }
        #endregion

        #region 下载基础数据
        private void DownloadData(object obj)
        {
            IList<Sp_item> itemList = obj as List<Sp_item>;
            if (itemList != null && itemList.Count > 0)
            {
                // A fresh queue replaces any earlier one, so items left over from a previous run
                // are dropped.
                _queueItem = new Queue<Sp_item>();
                foreach (Sp_item item in itemList)
                {
                    _queueItem.Enqueue(item);
                }
                // Handlers are removed before being subscribed, so starting again on the same
                // instance keeps a single subscription.
                _downloadPicItemsService.DownloadSinglePicInfoProgressChanged -=
                    _downloadPicItemsService_DownloadSinglePicInfoProgressChanged;
                _downloadPicItemsService.DownloadSinglePicInfoProgressChanged +=
                    _downloadPicItemsService_DownloadSinglePicInfoProgressChanged;
                _downloadPicItemsService.DownloadSinglePicEnd -=
                    _downloadPicItemsService_DownloadSinglePicEnd;
                _downloadPicItemsService.DownloadSinglePicEnd +=
                    _downloadPicItemsService_DownloadSinglePicEnd;
                _downloadPicItemsService.InitialViewPic -= _downloadPicItemsService_InitialViewPic;
                _downloadPicItemsService.InitialViewPic += _downloadPicItemsService_InitialViewPic;
                StartDownload();
            }
        }

        #region 开始下载方法
        private void StartDownload()
        {
            if (_queueItem != null && _queueItem.Count > 0)
            {
                // One item per call. The next item is taken either right here, for an item without
                // pictures, or from the DownloadSinglePicEnd handler.
                Sp_item item = _queueItem.Dequeue();
                var picList = _downloadPicItemsService.GetSpnewpicturesList(item.Id);
                // An item with no pictures counts as finished at once. The method then calls
                // itself for the next item, which adds one level of recursion for each such item
                // in a row.
                if (picList == null || picList.Count == 0)
                {
                    _viewEntity.CurValue += 1;
                    FireDownloadItemInfoProgressChangedThreadSafe(_viewEntity);
                    StartDownload();
                }
                else
                {
                    // Hands the pictures to the service and returns; the service's events drive
                    // the rest of this item and the move to the next one.
                    _downloadPicItemsService.StartDownload(picList);
                }

            }
            else
            {
                // Reached when the queue is already empty, for example when the last items had no
                // pictures; after logging, picture handling is started.
                Log.WriteLog("第三步图片卡住！");
                FireDownloadItemInfoProgressChangedThreadSafe();
            }
        }

        /// <summary>
        /// Despite its name, this overload starts picture handling rather than updating progress,
        /// marshalled to the InvokeLabel thread like the overload above.
        /// </summary>
        private void FireDownloadItemInfoProgressChangedThreadSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                PicProgressChangedDel fireProgressChangedDel = new PicProgressChangedDel(PictureHandlePresenterStart);
                ToolServer.InvokeLabel.Invoke(fireProgressChangedDel);
            }
            else
            {
                PictureHandlePresenterStart();
            }
        }

        private void PictureHandlePresenterStart()
        {
            PictureHandlePresenter.Start();
        }
        #endregion

        #endregion

        #region 初始化图片动画展示区
        /// <summary>
        /// Sets up the picture bar from the service's entity, with the bar starting at 0.
        /// </summary>
        private void _downloadPicItemsService_InitialViewPic(ProgressBarViewEntity viewEntity)
        {
            _downloadPicItemsView.InitialViewPic(viewEntity.TaskInfo, viewEntity.MaxValue, 0);
        }
        #endregion

        #region 下载结束事件处理方法
        /// <summary>
        /// The incoming entity is not used; progress comes from the presenter's own item counter.
        /// </summary>
        private void _downloadPicItemsService_DownloadSinglePicEnd(ProgressBarViewEntity viewEntity)
        {
            _viewEntity.CurValue += 1;
            FireDownloadItemInfoProgressChangedThreadSafe(_viewEntity);
            if (_queueItem != null && _queueItem.Count > 0)
            {
                StartDownload();
            }
            else
            {
                // Last item done: moves on to picture handling. This call is marshalled to the
                // UI thread the way the start in StartDownload is.
                FireDownloadItemInfoProgressChangedThreadSafe();
            }
        }
        #endregion

        #region 图片进度条改变触发方法
        /// <summary>
        /// Shows picture-level progress from the service's entity: CurValue moves the bar, and the
        /// text reports the total, success and failure counts.
        /// </summary>
        private void _downloadPicItemsService_DownloadSinglePicInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            int curValue = viewEntity.CurValue;
            string currentProgressInfo = "共" + viewEntity.MaxValue + "张图片,已成功下载"
                                         + viewEntity.SuccessCount + "张,失败" + viewEntity.FailCount +
                                         "张,失败的图片一般都是空图，不会影响软件的正常使用！";
            SetCurrentPicsProgress(curValue, currentProgressInfo);
        }
        #endregion
    }
}
