/*
 * Base for data-access classes: subclasses read Session to get an MSSQL session whose connection
 * string is looked up by ToolCode.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Export.Dao
{
    /// <summary>
    /// 公共层方法
    /// </summary>
    class CommonBaseDao
    {
        /// <summary>
        /// 工具代码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// Each read builds a new Session rather than reusing an earlier one.
        /// </summary>
        protected Session Session
        {
            get
            {
                // ToolCode must be set before first access; a null or empty value throws here.
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }

                return new Session(DbTypeEnum.Mssql, Renrafen.ToolBox.Tool.ToolServer.GetDbConnString(ToolCode));
            }
        }
    }
}
