/*
 * Gives each data access class a Session property that builds a new SQL Server session for the
 * current tool code on every read, and throws when no tool code is set.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.TransPackage.Common;

namespace Renrafen.Tool.TransPackage.Dao
{
    public class CommonBaseDao
    {
        #region property

        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new System.Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.SqlServer, ToolServer.GetDbConnString(CommonData.ToolCode));
            }
        }

        #endregion
    }
}
