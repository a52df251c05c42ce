/*
 * Declares the tool search contract: two lookups return Bean option lists and hand back a default
 * through an out parameter, and a condition-driven search comes in paged and unpaged forms.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService
{
    interface IFindToolService : IServiceBase
    {
        IList<Bean> GetToolSortList(out Bean defaultToolSort);
        IList<Bean> GetToolSysList(out Bean defaultToolSys);
        IList<ToolViewEntity> FindTool(IList<ConditionViewEntity> listCondition,ToolSortTypeEnum sortType, int page, out int totalPage);
        IList<ToolViewEntity> FindToolNoPage(IList<ConditionViewEntity> listCondition, ToolSortTypeEnum sortType);
    }
}
