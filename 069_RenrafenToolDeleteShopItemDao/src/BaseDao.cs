/*
 * Supplies data-access classes with a SQL Server Session. A new Session is built on every read,
 * from the connection string ToolServer returns for CommonData.ToolCode. An empty or null tool
 * code throws.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.DeleteShopItem.Dao
{
    public class BaseDao
    {
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(Renrafen.CommonUtil.DbTypeEnum.SqlServer, ToolServer.GetDbConnString(toolCode));
            }
        }
    }
}
