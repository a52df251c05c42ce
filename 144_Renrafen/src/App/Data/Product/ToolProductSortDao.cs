/*
 * Turns a product key into a list of sort names in two queries. First Tool_productSort rows whose
 * ProductID equals dbName are read in SortId order and their SortId values joined. Those ids then
 * select Tool_sort rows, read in Name order, and the Name values are joined into the returned
 * string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using App.Dao.Base;
using Dao.ToolProduct;
namespace App.Data.Product {
internal class ToolProductSortDao:DataAccessBase,IToolProductDao,IDaoBase {[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetToolProductSorts(String dbName) {
			string whereStr="where ProductID=?";
			IList<Tool_productSort> psList=CreateSession().GetEntityListByWhere<Tool_productSort>(whereStr, new object[] {dbName}, "SortId");
			string sortIds=Tool_productSort.ConnectValuesWithChar(psList, "SortId", WrapCharType.AionSpecialApostrophe, true);
			// With no sort ids the second query is not run and an empty string is returned.
			if (string.IsNullOrEmpty(sortIds)) {
				return string.Empty;
			}
			whereStr="where Id in(" + sortIds + ") and Type==?";
			IList<Tool_sort> sortList=CreateSession().GetEntityListByWhere<Tool_sort>(whereStr, null, "Name");
			return Tool_sort.ConnectValuesWithChar(sortList, "Name", WrapCharType.None, true);
		}
		
	}
}
