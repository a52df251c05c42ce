/*
 * Page shown when picture export is done. SetCompleteSummary passes in the OperationData that
 * holds the export result, and ShowView displays the page.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 导出完成页面
    /// </summary>
    public interface IExportPicCompleteView : IViewBase
    {
        IExportPicCompletePresenter Presenter { get; set; }

        /// <summary>
        /// 显示导出结果
        /// </summary>
        void SetCompleteSummary(OperationData operationData);

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();
    }
}
