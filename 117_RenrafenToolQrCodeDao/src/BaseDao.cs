/*
 * Gives data-access classes a Session for SQL Server, using the connection string looked up for
 * the current tool code.
 */
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.QrCode.Common;

namespace Renrafen.Tool.QrCode.Dao
{
    public class BaseDao
    {
        #region 属性

        /// <summary>
        /// 数据处理
        /// </summary>
        protected Session Session
        {
            get
            {
                // Every read of Session builds a new Session, and a null or empty tool code throws
                // instead.
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new System.Exception("ToolCode不可以为空");
                }
                return new Session(Renrafen.CommonUtil.DbTypeEnum.SqlServer, ToolServer.GetDbConnString(toolCode));
            }
        }

        #endregion
    }
}
