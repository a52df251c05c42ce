/*
 * Declares category selection for one system on IPresenterBase. Both select methods return an int,
 * and the remaining three browse, search or fetch Sys_sysSort items.
 */
#region

using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface ISelectPrdSortPresenter : IPresenterBase
    {
        int SelectPrdSort(int sysId);
        // 系统自定义类目
        int SelectPrdSortByParentIdList(int sysId, IList<int> parentIdList);
        IList<Sys_sysSort> GetSortList(int sysId, int parentId);
        IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey);
        Sys_sysSort GetSortById(int sortId);
    }
}
