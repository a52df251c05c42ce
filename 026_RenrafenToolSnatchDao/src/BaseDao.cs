/*
 * Gives derived data-access classes a database session, built on every read from the connection
 * string looked up for the current tool code.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.Snatch.Common;
using Renrafen.ToolBox.Tool;
using System;

namespace Renrafen.Tool.Snatch.Dao
{
    public class BaseDao
    {
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                // A null or empty tool code throws here, before any connection lookup.
                if(String.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }

                // Each property read creates a new Session.
                return new Session(DbTypeEnum.MsSql, ToolServer.GetDbConnString(toolCode));//默认SqlServer
            }
        }
    }
}
