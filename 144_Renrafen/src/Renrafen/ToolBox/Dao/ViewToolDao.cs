/*
 * Turns a tool product code into the names of its categories in two queries. The first reads the
 * sortCode values of non-deleted Tool_productSort rows for the product. The second reads the names
 * of non-deleted Tool_sort rows whose code is among those values, joined into one string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Dao
{
    /// <summary>
    /// 工具包汇总
    /// </summary>
    internal class ViewToolDao : BaseDao, IViewToolDao, global::Dao.ToolProduct.IToolProductDao
    {

        /// <summary>
        /// When the product has no category codes, the method returns string.Empty without running
        /// the second query.
        /// </summary>
        public string GetToolProductSorts(string toolCode)
        {
            string where = "productCode={0} and del=0";
            IList<Tool_productSort> productSorts = this.Session.GetEntityListByWhere<Tool_productSort>(where, new object[] { toolCode }, new string[] { "sortCode" });
            string sorts = Tool_productSort.ConnectValuesWithChar(productSorts, "sortCode", WrapCharType.Single, true);
            if (string.IsNullOrEmpty(sorts))
            {
                return string.Empty;
            }
            where = "code in (" + sorts + ") and del=0";
            IList<Tool_sort> toolSorts = this.Session.GetEntityListByWhere<Tool_sort>(where, null, new string[] { "name" });
            return Tool_sort.ConnectValuesWithChar(toolSorts, "name", WrapCharType.None, true);
        }
    }
}
