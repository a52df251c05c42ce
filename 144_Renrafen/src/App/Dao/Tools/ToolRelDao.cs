/*
 * Reads the related tool records for a tool code.
 */
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

using App.Dao.Base;
using App.Contracts.Tools;

namespace App.Dao.Tools
{
    using Session = Renrafen.DataUtil.Session;

    class ToolRelDao : DataAccessBase, IRelatedToolDao, IDaoBase
    {
        /// <summary>
        /// 获得关联商品列表
        /// </summary>
        /// <returns></returns>
        public IList<Tool_rel> GetRelTools(string toolCode)
        {
            Session session = this.CreateSession();
            string sql = Resources2.StringTable.GetText2(286);

            // The whole list from GetEntityListByWhere is returned as is, without the null or
            // empty check the first-match lookups use.
            return session.GetEntityListByWhere<Tool_rel>(sql, new object[] { toolCode });
        }


    }
}
