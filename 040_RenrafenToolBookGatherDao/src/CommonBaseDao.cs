/*
 * Base class for every DAO here: each read of the Session property builds a new SQLite Session
 * from the connection string that ToolServer gives for CommonData.ToolCode.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.BookGather.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.Dao
{
    /// <summary>
    /// Dao层基类
    /// </summary>
    public class CommonBaseDao
    {

        /// <summary>
        /// 获取相应的dao层的session
        /// </summary>
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                // A null or empty ToolCode throws before any connection string is looked up.
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(toolCode));
            }
        }

    }
}
