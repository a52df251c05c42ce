/*
 * View contract for a toolbox upgrade dialog.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// ShowUseDialog returns a bool as the dialog's outcome.
    /// </summary>
    interface IUpgradeToolBoxView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 展示对话框
        /// </summary>
        bool ShowUseDialog();  
    }
}
