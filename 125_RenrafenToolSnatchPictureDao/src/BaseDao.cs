/*
 * Gives each data-access class a Session on the current tool's ACCESS database, and fails fast
 * when no tool code is set.
 */
using System;
using System.Security.Cryptography;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.Dao
{
    public class BaseDao
    {
        /// <summary>
        /// Each read builds a new Session, so code that needs one transaction must keep the
        /// instance in a local.
        /// </summary>
        protected Renrafen.DataUtil.Session Session
        {
            get
            {
                string tCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(tCode))
                {
                    throw (new Exception("ToolCode不可以为空"));
                }
                return (new Renrafen.DataUtil.Session(Renrafen.CommonUtil.DbTypeEnum.ACCESS, ToolServer.GetDbConnString(tCode)));
            }
        }
    }
}
