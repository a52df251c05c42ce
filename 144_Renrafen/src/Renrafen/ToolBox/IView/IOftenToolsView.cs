/*
 * View contract for dialogs that add or edit one entry in a list of often-used tools, picked from
 * recently used tools or from all tools.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// Both methods take the slot index and the two candidate lists and return the chosen
    /// ToolViewEntity; ShowEditView also receives curToolCode for the tool being edited.
    /// </summary>
    interface IOftenToolsView : IViewBase
    {
        /// <summary>
        ///对应的logic
        /// </summary>
        IOftenToolsPresenter Presenter { get; set; }

        /// <summary>
        /// 展示新增工具的界面
        /// </summary>
        /// <param name="oftenToolIndex">序号</param>
        /// <param name="latestUseTool">最近使用过的工具</param>
        /// <param name="allTool">所有的工具</param>
        /// <returns>新增的工具</returns>
        ToolViewEntity ShowAddView(int oftenToolIndex,IList<ToolViewEntity> latestUseTool, IList<ToolViewEntity> allTool);
       
        /// <summary>
        /// 展示编辑的视图
        /// </summary>
        ToolViewEntity ShowEditView(int oftenToolIndex,IList<ToolViewEntity> latestUseTool,IList<ToolViewEntity> allTool,string curToolCode);
    }
}
