/*
 * Final export page: it shows a summary built from an OperationData step, opens the output folder
 * and asks for confirmations.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IExportCompleteView : IViewBase
    {
        IExportCompletePresenter Presenter { get; set; }

        void ShowView();

        void OpenFolder(string path);

        /// <summary>
        /// Returns the user's answer to the given message.
        /// </summary>
        bool ShowConfirm(string message);

        void SetCompleteSummary(OperationData lastStep);

        void SetDefaultShow(int action);
    }
}
