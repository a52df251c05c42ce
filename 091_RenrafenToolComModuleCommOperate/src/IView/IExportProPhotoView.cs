/*
 * Picture progress-bar view: InitialAndShow sets the bar up, then ShowCurrentProgress updates it
 * from each new PhotoBarViewEntity.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    /// <summary>
    /// 处理进度条的接口规范
    /// </summary>
    public interface IExportProPhotoView : IViewBase
    {
        /// <summary>
        /// PhotoBarViewEntity is also the argument of ProgressWaterChangedEventHandler, so those
        /// events can feed this view directly.
        /// </summary>
        IDownPicProgressPresenter Presenter { get; set; }
        /// <summary>
        /// 进度条初始化并展示
        /// </summary>
        /// <param name="viewEntity">进度条信息</param>
        void InitialAndShow(PhotoBarViewEntity viewEntity);

        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="viewEntity">当前进度信息</param>
        void ShowCurrentProgress(PhotoBarViewEntity viewEntity);
    }
}
