/*
 * Base for the DAOs here: each read of Session builds a new SQLite session from the connection
 * string looked up for ToolCode.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;


namespace Renrafen.Tool.ComModule.TransDetail.Dao
{
    /// <summary>
    /// 采集基类
    /// </summary>
    public class CommonBaseDao
    {
        public String ToolCode { get; set; }

        protected Session Session
        {
            get
            {
                // A null or empty ToolCode throws before any connection string is looked up.
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
            }
        }
    }
}
