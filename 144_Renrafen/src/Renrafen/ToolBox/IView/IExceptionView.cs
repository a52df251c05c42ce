/*
 * View contract for a dialog that presents an Exception, paired with an IExceptionPresenter.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// ShowUseDialog receives the Exception object itself, so the view decides which parts of it to
    /// show.
    /// </summary>
    interface IExceptionView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 相应的视图模型
        /// </summary>
        IExceptionPresenter Presenter { get; set; }

        /// <summary>
        /// 展示对话框
        /// </summary>
        void ShowUseDialog(Exception ex);
        
    }
}
