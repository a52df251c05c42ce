using Renrafen.ToolBox.Common;

namespace App.Sort.Service
{
    /// <summary>
    /// The contract of SortListProvider, as its callers use it.
    /// </summary>
    internal interface ISortService : Renrafen.ToolBox.Common.IServiceBase
    {
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysSort> GetSortList(int sortType, int parentId);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysSort> SearchSortList(int sortType, string keyword);
        Renrafen.ToolBox.DbEntity.Sys_sysSort GetSortById(int id);
    }
}
