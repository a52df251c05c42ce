/*
 * Export progress-bar view shaped like IExportProPhotoView, but using ProgressBarViewEntity and
 * IExportProgressPresenter.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Export.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    /// <summary>
    /// Its entity type comes from Renrafen.Tool.ComModule.Export.ViewEntity, not from
    /// CommOperate.ViewEntity like the photo variant.
    /// </summary>
    public interface IExportProgressView : IViewBase
    {
        IExportProgressPresenter Presenter { get; set; }
        /// <summary>
        /// 进度条初始化并展示
        /// </summary>
        /// <param name="viewEntity">进度条信息</param>
        void InitialAndShow(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="viewEntity">当前进度信息</param>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);
    }
}
