/*
 * View contract for an exit-application dialog.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// ShowUseDialog takes an ExitAppViewEntity and returns one to the caller as the dialog's
    /// result.
    /// </summary>
    interface IExitAppView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 展示对话框
        /// </summary>
        ExitAppViewEntity ShowUseDialog(ExitAppViewEntity viewEntity);
    }
}
