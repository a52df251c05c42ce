/*
 * Gives derived data-access classes a SQL Server session whose connection string is looked up from
 * the current tool code.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.GatherSortBrand.Common;
using Renrafen.ToolBox.Tool;
using System;

namespace Renrafen.Tool.GatherSortBrand.Dao
{
    public class BaseDao
    {
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                // Every read of the property builds a new session, and an empty code throws before
                // any lookup.
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.SqlServer, ToolServer.GetDbConnString(toolCode));
            }
        }
    }
}
