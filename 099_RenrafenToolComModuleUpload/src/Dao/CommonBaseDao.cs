/*
 * Base for the data-access classes: each read of Session builds a new SQL Server Session from the
 * connection string for ToolCode, and throws when ToolCode is empty.
 */
using System;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    public class CommonBaseDao
    {
        public string ToolCode
        {
            get;
            set;
        }

        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(ToolCode))
                    throw new Exception("ToolCode不可以为空");

                return new Session(CommonUtil.DbTypeEnum.SqlServer, ToolBox.Tool.ToolServer.GetDbConnString(ToolCode));
            }
        }
    }
}
