/*
 * Passes upload progress calls to a progress bar view and keeps the isStop flag. ShowView clears
 * isStop and StopUpload sets it. Nothing in this class reads the flag, so any stop has to be acted
 * on by the code that checks isStop.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 上传进度条指示器
    /// </summary>
    public class NewUploadProgressBarPresenter : CommonBasePresenter, INewUploadProgressBarPresenter
    {
        INewUploadProgressBarView _transDetailView;
        public NewUploadProgressBarPresenter(INewUploadProgressBarView transDetailView)
        {
            _transDetailView = transDetailView;
            // The view keeps a reference back so its controls can call StopUpload and the other
            // methods.
            _transDetailView.Presenter = this;
        }
        /// <summary>
        /// 是否停止上传
        /// </summary>
        public bool isStop { get; set; }
        public void ShowView()
        {
            // The flag is cleared before the view opens, so a stop from an earlier run does not
            // end the next one.
            isStop = false;
            _transDetailView.ShowView();
        }

        /// <summary>
        /// 初始化一键上传进度条
        /// </summary>
        /// <param name="maxCount"></param>
        /// <param name="progressInfo"></param>
        public void InitialProgressBar(int maxCount, string progressInfo)
        {
            // maxCount and progressInfo are passed to the view unchanged.
            _transDetailView.InitialProgressBar(maxCount, progressInfo);
        }

        /// <summary>
        /// 显示当前上传进度
        /// </summary>
        /// <param name="viewEntity"></param>
        public void ShowCurrentProgress(OneKeyProgressBarViewEntity viewEntity)
        {
            _transDetailView.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// 停止上传
        /// </summary>
        public void StopUpload()
        {
            // Only the flag changes. The view is not told, so the bar stays as it is until the
            // caller checking isStop reacts.
            isStop = true;
        }
    }
}
