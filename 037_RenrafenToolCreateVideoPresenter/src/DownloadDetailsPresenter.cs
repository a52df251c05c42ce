/*
 * Downloads item details for the current user's waiting items, one platform at a time. Start reads
 * the undownloaded list, groups its online keys by Sysid into a queue and resets the counters.
 * StartNextTask takes one group off the queue, finds that platform's download service by name,
 * attaches progress and end handlers, starts it and returns. The DownloadEnd handler adds that
 * group's counts and calls StartNextTask again, so groups run strictly one after another. When the
 * queue is empty, the waiting records are updated and the summary is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.Register;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    /// <summary>
    /// 下载商品详情控制层：按平台把待下载的商品交给共用的下载服务，下载完成后进入编辑图片和音频
    /// </summary>
    public class DownloadDetailsPresenter : IDownloadDetailsPresenter
    {
        private IDownloadDetailsView _downloadDetailsView;
        private ISpWaitDownloadItemService _waitDownService;
        /// <summary>
        /// Each entry pairs a platform Sysid with the online keys to download for it.
        /// </summary>
        private Queue<KeyValuePair<int, List<string>>> _taskQueue;
        private int _totalItemCount;
        private int _failItemCount;
        /// <summary>
        /// Counts the items of groups already finished. It is the offset for the progress bar
        /// during the next group.
        /// </summary>
        private int _doneItemCount;

        public DownloadDetailsPresenter(IDownloadDetailsView downloadDetailsView, ISpWaitDownloadItemService waitDownService)
        {
            _downloadDetailsView = downloadDetailsView;
            _downloadDetailsView.DownloadDetailsPresenter = this;
            _waitDownService = waitDownService;
            _waitDownService.ToolCode = CommonData.ToolCode;
        }

        public void Start()
        {
            // A null result is treated as empty. The queue then stays empty, and StartNextTask
            // shows "0 succeeded, 0 failed" at once.
            IList<Sp_waitDownloadItem> waitList = _waitDownService.GetUnDownLoadList(CurrentLoginUser.UserName, 0) ?? new List<Sp_waitDownloadItem>();
            _totalItemCount = waitList.Count;
            _failItemCount = 0;
            _doneItemCount = 0;
            _taskQueue = new Queue<KeyValuePair<int, List<string>>>();
            // Groups come out in the order their Sysid first appears in the list.
            foreach (var group in waitList.GroupBy(i => i.Sysid))
            {
                _taskQueue.Enqueue(new KeyValuePair<int, List<string>>(group.Key, group.Select(i => i.Onlinekey).ToList()));
            }
            _downloadDetailsView.InitialProgressBar(_totalItemCount);
            _downloadDetailsView.ShowView();
            StartNextTask();
        }

        /// <summary>
        /// 下载下一个平台的商品；全部完成时显示结果
        /// </summary>
        private void StartNextTask()
        {
            while (_taskQueue.Count > 0)
            {
                KeyValuePair<int, List<string>> task = _taskQueue.Dequeue();
                IDownloadDetailService service = GetDownloadDetailService(task.Key);
                // With no service, the whole group counts as failed and finished, and the loop
                // moves on to the next group.
                if (service == null)
                {
                    _failItemCount += task.Value.Count;
                    _doneItemCount += task.Value.Count;
                    continue;
                }
                DownloadItemInfoViewEntity viewEntity = new DownloadItemInfoViewEntity();
                viewEntity.RecordDownload = true;
                viewEntity.SourceShop = new Sys_shop() { Sysid = task.Key, Id = 0 };
                viewEntity.OnlineKeyList = task.Value;
                // The count is captured for each group, so the end handler adds this group's size.
                int count = task.Value.Count;
                service.ToolCode = CommonData.ToolCode;
                service.DownloadItemInfoProgressChanged += delegate(ProgressBarViewEntity progress)
                {
                    // For example, with groups of 5 and 3 items and CurValue 2 during the second
                    // group, the bar shows 5 + 2 = 7 of 8.
                    _downloadDetailsView.SetProgressBar(_doneItemCount + progress.CurValue, progress.ProgressInfo);
                };
                service.DownloadEnd += delegate(DownloadEndViewEntity end)
                {
                    _failItemCount += end.FailCount;
                    // Finished items grow by the full group size. Failures are tracked apart, in
                    // _failItemCount.
                    _doneItemCount += count;
                    // The next group starts from this group's end event.
                    StartNextTask();
                };
                service.StartDownload(viewEntity);
                // Returning here keeps only one download running at a time.
                return;
            }
            _waitDownService.UpdateByUserName(CurrentLoginUser.UserName, 1);
            // Successes are the total minus failures. For example, 8 items with 2 failures give
            // "成功下载商品6条，失败2条。".
            _downloadDetailsView.ShowResult("成功下载商品" + (_totalItemCount - _failItemCount) + "条，失败" + _failItemCount + "条。");
        }

        /// <summary>
        /// 平台的下载服务（按名称注册）；没有注册时为null
        /// </summary>
        private IDownloadDetailService GetDownloadDetailService(int sysId)
        {
            DownloadDetailEnum name;
            switch (sysId)
            {
                case (int)ShopType.淘宝:
                    name = DownloadDetailEnum.淘宝DownloadDetailService;
                    break;
                case (int)ShopType.拍拍:
                    name = DownloadDetailEnum.拍拍DownloadDetailService;
                    break;
                case (int)ShopType.阿里巴巴:
                    name = DownloadDetailEnum.阿里巴巴DownloadDetailService;
                    break;
                default:
                    // Any other platform goes to the third-party item service.
                    name = DownloadDetailEnum.Service_ThirdPartyItem;
                    break;
            }
            try
            {
                // The enum member's name is the registered service name.
                return ObjectGetter.GetServiceByName<IDownloadDetailService>(name.ToString());
            }
            catch (Exception ex)
            {
                // The failure is logged and null is returned, so StartNextTask counts the whole
                // group as failed.
                Log.WriteLog("没有下载服务：" + name, ex);
                return null;
            }
        }

        public void OnNextStep()
        {
            ObjectGetter.GetPresenter<IEditPicAndAddAudioPresenter>().Start();
        }

        public void OnRestart()
        {
            ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().ReStart();
        }
    }
}
