/*
 * Base for the data access classes: each read of Session checks ToolCode, looks up the MySQL
 * connection string for that code through ToolServer and returns a new Session, so ToolCode must
 * be set before any query runs.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.Dao
{
    /// <summary>
    /// 数据访问实现的基类
    /// </summary>
    public class CommonBaseDao
    {
        /// <summary>
        /// 工具的编码
        /// </summary>
        public string ToolCode { get; set; }
        /// <summary>
        /// 从ToolServer中查接口的连接字符串
        /// </summary>
        protected Session Session
        {
            get
            {
                // A null or empty ToolCode throws here, before any connection lookup is tried.
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                // A new Session is built on every read of this property, so a method that runs
                // several statements should keep one in a local variable.
                return new Session(DbTypeEnum.MySql, ToolServer.GetDbConnString(this.ToolCode));
            }
        }
    }
}
