/*
 * Gives derived data-access classes a Session property that builds a new SQL Server session on
 * every read, from the connection string looked up for CommonData.ToolCode; an empty tool code
 * throws.
 */
namespace Renrafen.Tool.SnatchOther.Dao
{
    using Renrafen.DataUtil;
    using Renrafen.Tool.SnatchOther.Common;
    using Renrafen.ToolBox.Tool;
    using System;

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
                return new Session(CommonUtil.DbTypeEnum.MsSqlServer, ToolServer.GetDbConnString(toolCode));
            }
        }
    }
}
