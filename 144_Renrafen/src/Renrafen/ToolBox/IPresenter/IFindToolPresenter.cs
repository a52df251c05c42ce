/*
 * Declares tool search on IPresenterBase: a UserControl view, its setup by ToolSortTypeEnum, a
 * paged search over ConditionViewEntity conditions, and open and detail actions by tool code.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IPresenter {
    /// <summary>
    /// 查找工具Presenter接口定义
    /// </summary>
    internal interface IFindToolPresenter : IPresenterBase
    {
        UserControl FindToolView { get; }
        void InitialFindToolView(ToolSortTypeEnum toolSortType);
        void OnFindTool(IList<ConditionViewEntity> listCondition, ToolSortTypeEnum sortType, int page);
        void OnOpenTool(string toolCode, string toolName);
        void OnViewToolDetail(string toolCode);
    }
}
