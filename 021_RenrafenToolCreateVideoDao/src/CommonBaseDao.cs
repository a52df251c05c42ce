/*
 * Supplies DAOs with a fresh SQL Server session on every read of Session, connected through the
 * current tool code's connection string.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
namespace Renrafen.Tool.CreateVideo.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                string toolCode =
                    CommonData.ToolCode;
                // A null or empty tool code throws before any session is built.
                if (string.IsNullOrEmpty(toolCode)) { throw new Exception("ToolCode不可以为空"); }
                return new Session(DbTypeEnum.SqlServer, ToolServer.GetDbConnString(toolCode));
            }
        }
    }
}
