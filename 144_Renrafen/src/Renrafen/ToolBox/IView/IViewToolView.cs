/*
 * View contract for a dialog that shows the details of a single tool.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// ShowTool takes the tool, its sorts joined into one string and a list of ProductAskViewEntity
    /// items, and the view is paired with an IViewToolPresenter.
    /// </summary>
    interface IViewToolView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 相应的视图模型
        /// </summary>
        IViewToolPresenter Presenter { get; set; }

        /// <summary>
        /// 工具视图
        /// </summary>
        void ShowTool(ToolViewEntity tool, string sorts, IList<ProductAskViewEntity> prdAskList);

    }
}
