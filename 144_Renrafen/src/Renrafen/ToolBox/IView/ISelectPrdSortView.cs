/*
 * View contract for a dialog that picks a product sort and returns its id as an int.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// Both ShowUseDialog overloads take a sysId, and the second also takes a list of parent ids
    /// that the dialog receives as extra input.
    /// </summary>
    interface ISelectPrdSortView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 相应的视图模型
        /// </summary>
        ISelectPrdSortPresenter Presenter { get; set; }

        /// <summary>
        /// 展示对话框
        /// </summary>
        int ShowUseDialog(int sysId);  

        /// <summary>
        /// 展示对话框
        /// </summary>
        int ShowUseDialog(int sysId,IList<int> parentIdList);
    }
}
