/*
 * Supplies data-access classes with a SQL Server Session whose connection string is looked up from
 * ToolCode.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    public class CommonBaseDao
    {
        public string ToolCode { get; set; }

        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }

                // Every read of Session builds a new Session, so a caller that needs one
                // connection for several calls must keep it in a local.
                return new Session(CommonUtil.DbTypeEnum.Sqlserver, ToolServer.GetDbConnString(ToolCode));
            }
        }
    }
}
