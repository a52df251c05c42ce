/*
 * DAO contract for tool categories, systems and tool records. It covers paged listing and keyword
 * search with separate count methods, lookups by tool code for version and system info, and
 * updating a tool.
 */
using Renrafen.ToolBox.Common;

namespace Dao.ToolSort
{
    /// <summary>
    /// The contract of ToolCatalogDao, as its callers use it.
    /// </summary>
    internal interface IToolSortDao : Renrafen.ToolBox.Common.IDaoBase
    {
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_sort> GetToolSortList();
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysInfo> GetSysList();
        /// <summary>
        /// Counts are returned both as the int result and as recordsCount.
        /// </summary>
        int FindAllToolCount(out int recordsCount);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_productsInfo> FindAllTool(int pageIndex, int sortID);
        /// <summary>
        /// Takes the same kw, sortID and toolType filters as FindTool; FindTool adds pageIndex and
        /// sysID, which this count does not take.
        /// </summary>
        int FindToolCount(string kw, int sortID, string toolType, out int recordsCount);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_productsInfo> FindTool(string kw, int sortID, string toolType, int pageIndex, int sysID);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_SysInfo> GetToolSysInfo(string toolCode);
        Renrafen.ToolBox.DbEntity.Tool_version GetToolVer(string toolCode);
        void UpdateTool(Renrafen.ToolBox.DbEntity.Tool_productsInfo tool);
        Renrafen.ToolBox.DbEntity.Tool_productsInfo GetToolByCode(string toolcode);
    }
}
