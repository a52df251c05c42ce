using System.Collections.Generic;
using App.Products;
using Renrafen.ToolBox.Business.Service.ToolServer;
using Renrafen.ToolBox.DbEntity;

namespace SortSearching
{
    /// <summary>
    /// 按类目名称、路径和商品标题在目标平台中查找类目：SortConvert's name search under the name
    /// SortResolver uses.
    /// </summary>
    internal class SortSearcher : SortConvert
    {
        public SortSearcher(ISortPropertyDao sortDao)
            : base(sortDao)
        {
        }

        /// <summary>
        /// Same as SortConvert.ConvertSortToOtherSysBySortName(curSortName, curSortPath, curItemName, otherSysId).
        /// </summary>
        public IList<Sys_sysSort> FindSortsByName(string curSortName, string curSortPath, string curItemName, int otherSysId)
        {
            return ConvertSortToOtherSysBySortName(curSortName, curSortPath, curItemName, otherSysId);
        }
    }
}
