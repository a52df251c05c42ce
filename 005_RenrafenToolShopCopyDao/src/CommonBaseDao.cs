/*
 * Gives the shop-copy DAOs a MySQL Session built from the connection string for the current tool
 * code.
 */
using System;
using Renrafen.Tool.ShopCopy.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ShopCopy.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                // An empty or null tool code throws before any connection is built; each get
                // returns a new Session.
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.MySql, ToolServer.GetDbConnString(toolCode));
            }
        }
    }
}
