/*
 * Gives derived DAOs a SQL Server session whose connection string is looked up by the current tool
 * code.
 */
using Renrafen.DataUtil;
using Renrafen.Tool.SpacePictureClear.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SpacePictureClear.Dao
{
    public class BaseDao
    {
        protected Session Session
        {
            get
            {
                // Each read builds a new Session, and a null or empty tool code throws before any
                // connection string is requested.
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new System.Exception("ToolCode不可以为空");
                }

                return new Session(CommonUtil.DbTypeEnum.msSql, ToolServer.GetDbConnString(toolCode));
            }
        }
    }
}
