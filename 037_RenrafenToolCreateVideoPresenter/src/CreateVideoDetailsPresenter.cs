/*
 * Runs the video-making step. Start shows the progress view, sizes its bar to the number of items
 * and hands the list to the service. The constructor subscribes to the service's progress and end
 * events. Each handler goes through a ThreadSafe wrapper that marshals onto the thread owning
 * ToolServer.InvokeLabel before touching the view. When making ends, the result entity goes to the
 * video details presenter.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    /// <summary>
    /// 制作主图视频控制层：显示进度，制作完成后进入视频明细
    /// </summary>
    public class CreateVideoDetailsPresenter : ICreateVideoDetailsPresenter
    {
        private ICreateVideoProgressView _createVideoProgressView;
        private ICreateVideoDetailsService _createVideoDetailsService;

        public CreateVideoDetailsPresenter(ICreateVideoProgressView createVideoProgressView, ICreateVideoDetailsService createVideoDetailsService)
        {
            _createVideoProgressView = createVideoProgressView;
            _createVideoDetailsService = createVideoDetailsService;
            // ToolCode is set before any StartCreate call.
            _createVideoDetailsService.ToolCode = Common.CommonData.ToolCode;
            _createVideoDetailsService.CreateVideoItemInfoProgressChanged += new CreateProgressChangedHandler(OnProgressChangedThreadSafe);
            _createVideoDetailsService.CreateVideoEnd += new CreateVideoEndHandler(OnCreateEndThreadSafe);
        }

        /// <summary>
        /// 制作选中商品的视频
        /// </summary>
        public void Start(IList<Sp_item> listSpItem)
        {
            // A null or empty list returns without showing the view or starting the service.
            if (listSpItem == null || listSpItem.Count <= 0)
            {
                return;
            }
            // The view is shown and the bar sized before the service starts, so the first progress
            // event has a bar to move.
            _createVideoProgressView.ShowView(this);
            _createVideoProgressView.InitialProgressBar(listSpItem.Count);
            _createVideoDetailsService.StartCreate(listSpItem);
        }

        private void OnProgressChanged(CreateVideoEndViewEntity viewEntity)
        {
            // The bar counts finished items, whether they succeeded or failed. For example, 3
            // successes and 1 failure set it to 4 of n.
            _createVideoProgressView.SetProgressBar(viewEntity.SuccessCount + viewEntity.FailCount);
        }

        private void OnCreateEnd(CreateVideoEndViewEntity viewEntity)
        {
            // The next step gets the counts and results of this run.
            ObjectGetter.GetPresenter<IVideoDetailsPresenter>().Start(viewEntity);
        }

        /// <summary>
        /// 服务在工作线程上报告，界面在界面线程上更新
        /// </summary>
        private void OnProgressChangedThreadSafe(CreateVideoEndViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                // Invoke is synchronous, so the reporting thread waits until the view has been
                // updated.
                ToolServer.InvokeLabel.Invoke(new CreateFireProgressChangedDel(OnProgressChanged), new object[] { viewEntity });
            }
            else
            {
                OnProgressChanged(viewEntity);
            }
        }

        private void OnCreateEndThreadSafe(CreateVideoEndViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                // The end event is marshalled the same way, so the details step opens on the
                // interface thread.
                ToolServer.InvokeLabel.Invoke(new FireCreateEndDel(OnCreateEnd), new object[] { viewEntity });
            }
            else
            {
                OnCreateEnd(viewEntity);
            }
        }
    }
}
