/*
 * Declares the page that shows progress while a package is imported. InitialAndShow places the
 * page and draws the first values. ShowCurrentProgress must accept calls from the import's worker
 * thread.
 */
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.IView
{
    /// <summary>
    /// 导入数据包进度视图接口
    /// </summary>
    public interface IImportProgressView : IViewBase
    {
        /// <summary>
        /// The presenter that handles this page's events.
        /// </summary>
        IImportProgressPresenter Presenter { get; set; }

        /// <summary>
        /// 显示本页面的工具的编码
        /// </summary>
        string ToolCode { get; set; }

        /// <summary>
        /// 初始化并显示进度
        /// </summary>
        void InitialAndShow(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 显示当前进度（可在后台线程调用）
        /// </summary>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);
    }
}
