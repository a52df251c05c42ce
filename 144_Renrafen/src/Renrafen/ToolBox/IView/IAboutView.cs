/*
 * View contract for an about dialog.
 */
using System.Windows.Forms;

namespace Renrafen.ToolBox.IView
{
     /// <summary>
     /// Callers supply the version text and the site URL for the dialog to display.
     /// </summary>
     interface IAboutView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 展示对话框
        /// </summary>
        void ShowUseDialog(string version,string sitUrl);  
    }
}
