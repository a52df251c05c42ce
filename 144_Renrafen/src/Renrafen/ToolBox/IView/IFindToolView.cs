/*
 * View contract for a tool-search user control, which is first filled with sort, system and
 * sort-order conditions and then shows paged tool results.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// InitialAndFindTool takes each list of Bean options together with the Bean to select by
    /// default; DisPlayTools then gets one page of ToolViewEntity items with the total page count
    /// and the current page, for example page 2 of 5.
    /// </summary>
    interface IFindToolView:IViewBase
    {
        /// <summary>
        ///对应的logic
        /// </summary>
        IFindToolPresenter Presenter { get; set; }

        /// <summary>
        /// 获取对应的UserControl
        /// </summary>
        /// <returns></returns>
        UserControl ToUserControl();

        /// <summary>
        /// 初始化条件与查询结果
        /// </summary>
        void InitialAndFindTool(IList<Bean> listToolSort, Bean defaultToolSort,
            IList<Bean> listToolSys, Bean defaultToolSys, Bean defaultSortType);

        /// <summary>
        /// 展示工具
        /// </summary>
        void DisPlayTools(IList<ToolViewEntity> toolList, int totalPage,int curPage);

    }
}
