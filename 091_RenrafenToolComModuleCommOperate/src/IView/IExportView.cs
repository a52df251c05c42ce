/*
 * Export page with two SetCurrentProgress overloads: one moves the bar and its text only, and the
 * other also passes the maximum and a task label.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IExportView : IViewBase
    {
        IExportPresenter Presenter { get; set; }

        void InitView(ExportViewEntity exportViewEntity);

        void SetCurrentProgress(int currentValue, string currentProgressInfo);

        void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo, string taskInfo);

        /// <summary>
        /// Takes taskInfo first, then maxValue and minValue as the bar's range.
        /// </summary>
        void InitialProgressView(string taskInfo, int maxValue, int minValue);

        void SetBtnEnable(bool bEnable);
    }
}
