/*
 * Supplies the derived DAO classes with a database session built from the SQL Server connection
 * string for the current tool code, and throws when that code is empty.
 */
using System;
using Renrafen.Tool.Weidian.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;

namespace Renrafen.Tool.Weidian.Dao
{
    public class BaseDao
    {
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                // Each read of this property builds a new Session, so methods keep one in a local
                // variable to run related calls on the same session.
                return new Renrafen.DataUtil.Session(Renrafen.CommonUtil.DbTypeEnum.SqlServer2008, ToolServer.GetDbConnString(toolCode));
            }
        }
    }
}
