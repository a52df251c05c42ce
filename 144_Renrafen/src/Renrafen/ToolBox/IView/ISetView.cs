/*
 * View contract for a settings dialog.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
     /// <summary>
     /// ShowUseDialog is given a SetViewEntity holding the values to show, and the view is paired
     /// with an ISetPresenter.
     /// </summary>
     interface ISetView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 展示对话框
        /// </summary>
        void ShowUseDialog(SetViewEntity setViewEntity);  

        /// <summary>
        /// 相应的视图模型
        /// </summary>
        ISetPresenter Presenter { get; set; }

    }
}
