/*
 * Gives derived data-access classes a database Session, built on each read from the connection
 * string the tool server returns for the current tool code.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.UploadOneKey.Common;
using Renrafen.ToolBox.Tool;
using System;

namespace Renrafen.Tool.UploadOneKey.Dao
{
    /// <summary>
    /// 数据库公用方法层
    /// </summary>
    public class BaseDao
    {
        /// <summary>
        /// Every Session built here uses this one fixed database type.
        /// </summary>
        private const DbTypeEnum ToolDbType = (DbTypeEnum)2;

        /// <summary>
        /// 动态获取会话对象
        /// </summary>
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                // A null or empty tool code throws before any connection lookup, and each read of
                // the property returns a new Session.
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(ToolDbType, ToolServer.GetDbConnString(toolCode));
            }
        }
    }
}
