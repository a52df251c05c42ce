/*
 * Gives every DAO subclass a database Session for the current tool, and fails when
 * CommonData.ToolCode is empty.
 */
using System;

using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.SupplyOfGoods.Common;

namespace Renrafen.Tool.SupplyOfGoods.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw (new Exception("ToolCode不可以为空"));
                }

                // A new Session is built on each read, so two reads never share one.
                return new Session(Renrafen.CommonUtil.DbTypeEnum.ACC, ToolServer.GetDbConnString(CommonData.ToolCode));
            }
        }
    }
}
