/*
 * Supplies subclasses with a SQL Server Session whose connection string is looked up by ToolCode,
 * which must be set before the first use.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransRenrafenData.Dao
{
    internal class CommonBaseDao
    {
        public string ToolCode { get; set; }
        protected Session Session
        {
            get {
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                // Each read of Session builds a new Session object; nothing is cached between
                // reads.
                return new Session(DbTypeEnum.SqlServer, ToolServer.GetDbConnString(ToolCode));
            }

        }
    }
}
