/*
 * Declares batch SQL execution on IDaoBase, against either the default connection or the one given
 * by toolConnString.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IDao {
    internal interface IUpdateDbDao : IDaoBase {
        /// <summary>
        /// dicSqlAllowError maps each string key to a bool; the AllowAllSqlFail variants take only
        /// the SQL list.
        /// </summary>
        void UpdateDb(IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError);
        void UpdateToolDb(string toolConnString, IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError);

        void UpdateDbAllowAllSqlFail(IList<string> sqlList);
        void UpdateToolDbAllowAllSqlFail(string toolConnString, IList<string> sqlList);
    }
}
