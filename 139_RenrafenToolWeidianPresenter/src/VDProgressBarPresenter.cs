/*
 * Presenter for the upload check progress bar that passes each call straight to its view. ShowView
 * opens it, InitialProgressBar sets the maximum and the text, and ShowCurrentProgress applies each
 * update. It keeps no state apart from the view reference.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Weidian.IView;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.Tool.ComModule.Download;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 上传检查结果进度条Presenter
    /// </summary>
    public class VDProgressBarPresenter : IVDProgressBarPresenter, IPresenterBase
    {
        /// <summary>
        /// Holds the progress bar view. Unlike the other presenters, this one does not give the
        /// view a back-reference.
        /// </summary>
        private IVDProgressBarView _transDetailView;
        #region 构造方法
        public VDProgressBarPresenter(IVDProgressBarView transDetailView)
        {
            _transDetailView = transDetailView;
        }

        #endregion

        #region IVDProgressBarPresenter
        /// <summary>
        /// 开始事件
        /// </summary>
        public void ShowView()
        {
            _transDetailView.ShowView();
        }
        /// <summary>
        /// 初始化上传进度条
        /// </summary>
        /// <param name="maxCount"></param>
        public void InitialProgressBar(int maxCount, string progressInfo)
        {
            // maxCount becomes the bar's maximum, together with the text shown before any progress
            // arrives.
            _transDetailView.InitialProgressBar(maxCount, progressInfo);
        }
        /// <summary>
        /// 显示当前上传进度
        /// </summary>
        public void ShowCurrentProgress(VDProgressBarViewEntity viewEntity)
        {
            _transDetailView.ShowCurrentProgress(viewEntity);
        }
        #endregion
    }
}
