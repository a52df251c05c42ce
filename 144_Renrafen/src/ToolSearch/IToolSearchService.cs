/*
 * Declares the tool-search service: it lists tool sorts and platforms as Beans, each with an "all"
 * item given back through an out parameter, and finds tools for a set of filters and a sort type,
 * either limited to a count with the total returned, or without paging.
 */
using Renrafen.ToolBox.Common;

namespace ToolSearch
{
    /// <summary>
    /// The contract of ToolCatalogService, as its callers use it.
    /// </summary>
    internal interface IToolSearchService : Renrafen.ToolBox.Common.IServiceBase
    {
        System.Collections.Generic.IList<Renrafen.CommonUtil.Bean> GetToolSortList(out Renrafen.CommonUtil.Bean allItem);
        System.Collections.Generic.IList<Renrafen.CommonUtil.Bean> GetToolSysList(out Renrafen.CommonUtil.Bean allItem);
        System.Collections.Generic.IList<ToolItems.ToolItem> FindTool(System.Collections.Generic.IList<ToolFilters.ToolFilter> filters, Renrafen.ToolBox.ViewEntity.ToolSortTypeEnum sortType, int count, out int total);
        System.Collections.Generic.IList<ToolItems.ToolItem> FindToolNoPage(System.Collections.Generic.IList<ToolFilters.ToolFilter> filters, Renrafen.ToolBox.ViewEntity.ToolSortTypeEnum sortType);
    }
}
