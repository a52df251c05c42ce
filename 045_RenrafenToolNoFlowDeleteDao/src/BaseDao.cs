/*
 * Gives derived DAOs a database Session for the current tool, using the connection string that
 * ToolServer returns for CommonData.ToolCode.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.NoFlowDelete.Common;

namespace Renrafen.Tool.NoFlowDelete.Dao
{
    /// <summary>
    /// BaseDao
    /// </summary>
    public class BaseDao
    {
        /// <summary>
        /// 会话
        /// </summary>
        protected Session Session
        {
            // Each read builds a new MSSQL Session, and a null or empty tool code throws first, so
            // callers read the property once into a local.
            get
            {
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                string connString = ToolServer.GetDbConnString(toolCode);
                return new Session(DbTypeEnum.MSSQL, connString);
            }
        }
    }
}
