using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;

namespace Renrafen.Tool.ComModule.ItemFilter.Dao
{
    /// <summary>
    /// Base for keyword filter data access; ToolCode must be set before Session is read.
    /// </summary>
    internal class CommonBaseDao
    {
        /// <summary>
        /// 工具唯一编号（数据库连接，平台IP，等等信息从中获取）
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 获得数据库连接
        /// </summary>
        protected Session Session
        {
            get
            {
                // Fails early when ToolCode is null or empty, since the connection string is
                // looked up by it.
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }

                // Each read builds a new Session, so callers should keep one reference per unit of
                // work.
                return new Session(DbTypeEnum.SqlServer,
                    ToolServer.GetDbConnString(ToolCode));
            }
        }
    }
}
