/*
 * Declares Sys_sysSort lookups: browsing the children of a parentId within a sysId, searching a
 * sysId by a name key, and fetching one sort by its id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService
{
    interface ISelectPrdSortService : IServiceBase
    {
        IList<Sys_sysSort> GetSortList(int sysId, int parentId);

        IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey);

        Sys_sysSort GetSortById(int sortId);
    }
}
