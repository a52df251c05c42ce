/*
 * Copies finished video files into an export folder on worker threads while keeping a progress
 * view updated. Start reads the video details from the service, shows the view, hooks this class's
 * own progress and end events to view handlers, and starts a coordinator thread. That thread
 * starts a background worker running ExprotVideo and polls once a second until the worker clears
 * _inExc. The worker copies each file to the configured path, under a date subfolder, named after
 * the item, counts successes and failures in the shared _viewEntity, and stores the successful
 * items as history. Events are raised through ToolServer.InvokeLabel, and the end handler passes a
 * summary message to IExprotVideoPresenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.CreateVideo.DbEntity;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.CreateVideo.IPresenter;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    public class ExprotProgressPresenter : IExprotProgressPresenter
    {
        #region 创建商品过程相关的事件
        public event Renrafen.Tool.CreateVideo.IService.CreateProgressChangedHandler ExprotVideoItemInfoProgressChanged;
        public event Renrafen.Tool.CreateVideo.IService.CreateVideoEndHandler ExprotVideoEnd;
        #endregion
        private IExprotProgressView _exprotDetailsView;
        private IExprotVideoPresenter _exprotVideoPresenter;
        private IExprotVideoService _exprotVideoService;

        /// <summary>
        /// 导出主图视频主线程是否存在运行中的工作线程，如果不要导出，则将此值为false
        /// 主线程退出线程，如果此值为false则运行中的线程直接抛出异常退出，如果是TRUE，则等到工作线程完成再退出。
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// Shared by the UI, coordinator and worker threads. TotalCount is fixed in Start, the
        /// worker increments SuccessCount and FailCount and compares them with TotalCount, and the
        /// handlers read the two counts.
        /// </summary>
        private CreateVideoEndViewEntity _viewEntity;
        public ExprotProgressPresenter(IExprotProgressView exprotDetailsView, IExprotVideoPresenter exprotVideoPresenter, IExprotVideoService exprotVideoService)
        {
            _exprotDetailsView = exprotDetailsView;
            _exprotVideoPresenter = exprotVideoPresenter;
            _exprotVideoService = exprotVideoService;
        }

        /// <summary>
        /// 导出主图视频开始
        /// </summary>
        public void Start()
        {
            IList<VideoDetails> allVideoDetails = _exprotVideoService.GetAllVideoDetails();
            // With no details, nothing is shown and no thread starts.
            if (allVideoDetails == null || allVideoDetails.Count <= 0) return;

            _exprotDetailsView.ShowView(this);
            // Both events are handled by this same class, which turns worker-side raises into view
            // updates and the final summary.
            this.ExprotVideoEnd += new CreateVideoEndHandler(ExprotVideoDetails_CreateVideoEnd);
            this.ExprotVideoItemInfoProgressChanged += new CreateProgressChangedHandler(ExprotVideoDetails_CreateVideoItemInfoProgressChanged);
            _viewEntity = new CreateVideoEndViewEntity();
            _viewEntity.TotalCount = allVideoDetails.Count;
            _viewEntity.SuccessCount = 0;
            // The bar's maximum is the item count, matching the success-plus-failure value that
            // progress later sets. For example, 10 items give a maximum of 10, and the bar reaches
            // 10 once every item has been counted.
            _exprotDetailsView.InitialProgressBar(_viewEntity.TotalCount);
            // A foreground thread, so it keeps the process alive until it finishes; the list is
            // passed as its start argument.
            Thread t = new Thread(new ParameterizedThreadStart(StartExprotDetails));
            t.Start(allVideoDetails);
        }
        /// <summary>
        /// 导出主图视频开始
        /// </summary>
        public void StartExprotDetails(object obj)
        {
            IList<VideoDetails> allVideoDetails = obj as IList<VideoDetails>;

            // Set before the worker starts, so the wait below cannot see a leftover false from an
            // earlier run before the worker has begun.
            _inExc = true;
            try
            {
                if (allVideoDetails.Count > 0)
                {
                    Thread childT = new Thread(new ParameterizedThreadStart(ExprotVideo));
                    // A background thread, so this worker alone does not keep the process running.
                    childT.IsBackground = true;
                    childT.Start(allVideoDetails);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            finally//无论出现什么问题，工作完成时一定要关闭线程
            {
                // The list is never shrunk, so this is in effect a once-a-second wait for the
                // worker to set _inExc to false. The end event is raised only after that.
                while (allVideoDetails != null && allVideoDetails.Count > 0)
                {
                    //如果_inExc为false，则马上退出
                    if (!_inExc)
                        break;
                    Thread.Sleep(1000);
                }
                if (!_inExc)
                {
                    FireExprotEndThreadSafe(_viewEntity);
                }
                if (System.Threading.Thread.CurrentThread.ThreadState != System.Threading.ThreadState.Stopped)
                    System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 导出主图视频的线程
        /// </summary>
        /// <param name="videoListitem">视频列表</param>
        public void ExprotVideo(object videoListitem)
        {
             // Both settings default to empty strings when missing. The date value becomes a
             // subfolder under the export path.
             string dirPath = ToolServer.ConfigData.GetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoPath", "");
             string exprotDate = ToolServer.ConfigData.GetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoDate", "");

            IList<VideoDetails> itemList = videoListitem as IList<VideoDetails>;
            _exprotDetailsView.InitialProgressBar(itemList.Count);
            IList<VideoDetails> videoList = new List<VideoDetails>();
            foreach (VideoDetails p in itemList)
            {
                try
                {
                    #region 重命名视频文件
                    //1、获取视频地址
                    string srcPath = p.VideoPath;
                    // A missing or empty source path counts as a failure and skips the copy.
                    if (!File.Exists(srcPath))
                    {
                        this._viewEntity.FailCount += 1;
                        continue;
                    }
                    //文件全路径
                    string dstPath = Path.Combine(dirPath, exprotDate);
                    if (!Directory.Exists(dstPath))
                        Directory.CreateDirectory(dstPath);
                    //替换掉用于命名的字符串中的非法字符
                    if (!string.IsNullOrEmpty(p.Name))
                    {
                        // The pattern removes /, *, :, < and >, and the next line removes ? and
                        // backslashes; e.g. "a/b:c?" becomes "abc". The cleaned name is written
                        // back into the item, so the history row stores it too.
                        string strs = @"/|\*|:|<|>";
                        Regex reg = new Regex(strs);
                        p.Name = reg.Replace(p.Name, "");
                        p.Name = p.Name.Replace("?", "").Replace("\\", "");
                    }
                    //扩展名
                    string ext = Path.GetExtension(srcPath);
                    //用商品名命名
                    dstPath = Path.Combine(dstPath, p.Name + ext);

                    // File.Copy overwrites, so two items whose cleaned names match end up as one
                    // file holding the later copy, and both count as successes. An empty name
                    // gives a file named only by the extension.
                    if (!string.IsNullOrEmpty(srcPath))
                    {
                        //2、将视频文件copy到导出目录
                        File.Copy(srcPath, dstPath, true);
                        this._viewEntity.SuccessCount += 1;
                        videoList.Add(p);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Any exception from folder creation or copying counts the item as failed, and
                    // the loop moves on to the next item.
                    this._viewEntity.FailCount += 1;
                    Log.WriteLog("导出主图视频" + ex.Message);
                }
                finally
                {
                    // Progress is reported after every item, a missing file included.
                    FireExprotItemInfoProgressChangedThreadSafe(_viewEntity);
                }
            }
            // Both branches report progress again. Only when every item has been counted as a
            // success or failure is _inExc cleared, which lets the coordinator raise the end
            // event. For example, a total of 10 with 7 copied and 3 failed clears it; a count
            // short of 10 leaves it set.
            if (this._viewEntity.SuccessCount + this._viewEntity.FailCount < this._viewEntity.TotalCount)
            {
                FireExprotItemInfoProgressChangedThreadSafe(_viewEntity);
            }
            else
            {
                FireExprotItemInfoProgressChangedThreadSafe(_viewEntity);
                _inExc = false;
            }
            // Only successfully copied items are stored as history.
            _exprotVideoService.InsertHistoryDataByTransferList(videoList);
        }
        #region 触发发布事件
        /// <summary>
        /// 导出主图视频详情
        /// </summary>
        /// <param name="viewEntiy"></param>
        private void ExprotVideoDetails_CreateVideoItemInfoProgressChanged(CreateVideoEndViewEntity viewEntiy)
        {
            // Shows the items processed so far, successes plus failures, against the maximum set
            // from the total.
            _exprotDetailsView.SetProgressBar(viewEntiy.SuccessCount + viewEntiy.FailCount);
        }

        /// <summary>
        /// 导出主图视频完毕
        /// </summary>
        /// <param name="viewEntiy"></param>
        private void ExprotVideoDetails_CreateVideoEnd(CreateVideoEndViewEntity viewEntiy)
        {
            // For example, 8 successes and 2 failures produce "成功导出8条，失败2条" for the export view.
            _exprotVideoPresenter.Start("成功导出" + viewEntiy.SuccessCount + "条，失败" + viewEntiy.FailCount + "条");
        }
        private void FireExprotEnd(CreateVideoEndViewEntity viewEntity)
        {
            // Raises nothing when no handler is attached.
            if (ExprotVideoEnd != null)
            {
                ExprotVideoEnd(viewEntity);
            }
        }

        private void FireExprotEndThreadSafe(CreateVideoEndViewEntity viewEntity)
        {
            // When called from the coordinator thread, InvokeRequired is true, and Invoke runs
            // FireExprotEnd on the label's owning thread, blocking until the handler returns.
            // Otherwise FireExprotEnd is called directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireCreateEndDel fir = new FireCreateEndDel(FireExprotEnd);
                ToolServer.InvokeLabel.Invoke(fir, new object[] { viewEntity });
            }
            else
            {
                FireExprotEnd(viewEntity);
            }
        }

        /// <summary>
        /// 触发导出进度变化事件
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireExprotItemInfoProgressChanged(CreateVideoEndViewEntity viewEntity)
        {
            if (ExprotVideoItemInfoProgressChanged != null)
            {
                ExprotVideoItemInfoProgressChanged(viewEntity);
            }
        }
        /// <summary>
        /// 线程安全地触发导出进度变化事件
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireExprotItemInfoProgressChangedThreadSafe(CreateVideoEndViewEntity viewEntity)
        {
            // Uses the same marshalling as FireExprotEndThreadSafe, so the worker waits for each
            // progress update to finish before copying the next file.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                CreateFireProgressChangedDel fir = new CreateFireProgressChangedDel(FireExprotItemInfoProgressChanged);
                ToolServer.InvokeLabel.Invoke(fir, new object[] { viewEntity });
            }
            else
            {
                FireExprotItemInfoProgressChanged(viewEntity);
            }
        }
        #endregion
    }
}
