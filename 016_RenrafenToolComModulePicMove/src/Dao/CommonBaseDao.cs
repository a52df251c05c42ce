/*
 * Gives DAO classes a tool code and, each time Session is read, opens a new Access session on that
 * tool's connection string, so ToolCode must be set first.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Open.Yp.Response;
using Open.Yp.Request;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.PicMove.Dao
{
    public class CommonBaseDao
    {
        /// <summary>
        /// 工具的编码
        /// </summary>
        public string ToolCode{ get; set; }

        /// <summary>
        /// 数据库交互会话
        /// </summary>
        protected Session Session
        {
            get 
            {
                // An empty or null tool code fails here, before any connection string is looked
                // up.
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(Renrafen.CommonUtil.DbTypeEnum.Access, ToolServer.GetDbConnString(ToolCode));
            }
        }
    }
}
