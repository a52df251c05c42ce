/*
 * Declares sort lookups: children by parent id, a search by description, one sort by id, and the
 * ids of sorts with no children. The list calls are filtered by sortType.
 */
using Renrafen.ToolBox.Common;

namespace App.Sort.Data
{
    /// <summary>
    /// The contract of SortDao, as its callers use it.
    /// </summary>
    internal interface ISortDao : Renrafen.ToolBox.Common.IDaoBase
    {
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysSort> GetSortList(int parentId, int sortType);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysSort> SearchSortList(int sortType, string description);
        Renrafen.ToolBox.DbEntity.Sys_sysSort GetSortById(int id);
        System.Collections.Generic.IList<int> GetAllSortIdWhichHasNoChild(int sortType);
    }
}
