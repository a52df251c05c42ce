/*
 * Gives the data-access classes a database session for the current tool, built from that tool's
 * code.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.Print.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Print.Dao
{
    public class BaseDao
    {
        protected Session Session
        {
            get 
            {
                string ToolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(ToolCode))
                    throw new Exception("ToolCode不可以为空");
                // Each read of the property builds a new MSSql Session from the tool's connection
                // string; nothing is cached.
                return new Session(Renrafen.CommonUtil.DbTypeEnum.MSSql, ToolServer.GetDbConnString(ToolCode));
            }
        }
    }
}
