/*
 * Stores and reads the current user's messages and the message-read records, and keeps the last
 * message fetch time in user configuration. The latest and history queries split the user's
 * messages at a cutoff seven days before now, newest first. The delete methods build an inline id
 * list from the given entities.
 */
using Renrafen.ApiClient.Msg;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Dao
{
    class MsgDao : BaseDao, IMsgDao
    {
        /// <summary>
        /// 消息表
        /// 新增或更新消息
        /// </summary>
        /// <param name="msg"></param>
        public void InsertOrUpdateMsg(Sys_msg msg)
        {
            // Null messages are ignored. Content longer than 2000 characters is cut before the
            // upsert by key, so 2500 characters are stored as their first 1999.
            if (msg == null)
            {
                return;
            }
            if (msg.Content != null
                && msg.Content.Length > 2000)
            {
                msg.Content = msg.Content.Substring(0, 1999);
            }
            Session.InsertOrUpdateByKey<Sys_msg>(msg); 
        }

        /// <summary>
        /// 获取所有消息已读表纪录
        /// </summary>
        /// <returns></returns>
        public IList<Sys_msgRead> GetMsgReads()
        {
            return Session.GetAllEntity<Sys_msgRead>();
        }

        /// <summary>
        /// 消息已读表
        /// 删除已读数据
        /// </summary>
        /// <param name="msgReadList"></param>
        public void DeleteMsgRead(IList<Sys_msgRead> msgReadList)
        {
            if (msgReadList == null || msgReadList.Count <= 0)
            {
                return;
            }
            // An empty id string skips the delete, so DeleteByWhere is never called without an id
            // filter.
            string ids = Sys_msgRead.ConnectValuesWithChar(msgReadList, "id", WrapCharType.None, false);
            if (!string.IsNullOrEmpty(ids))
            {
                Session.DeleteByWhere<Sys_msgRead>("id in(" + ids + ")", null);
            }
        }

        #region 公共方法

        public DateTime GetLastGetTime()
        {
            // Falls back to the default given in the call when no time is stored, then converts
            // the text with DataConvert.ToDateTime.
            String temp = Tool.ToolServer.ConfigData.GetUserConfig("AppConfig","Msg","LastUpdateTime", "2011-01-01 00:00");
            return Renrafen.CommonUtil.DataConvert.ToDateTime(temp);
        }

        public void UpdateLastGetTime(DateTime lastGetTime)
        {
            // Stored as yyyy-MM-dd HH:mm:ss, the text that GetLastGetTime reads back.
            string time = lastGetTime.ToString("yyyy-MM-dd HH:mm:ss");
            Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "Msg", "LastUpdateTime", time);
        }

        #endregion 公共方法

        #region 消息已读表

        public void InsertMsgRead(Sys_msgRead msgRead)
        {
            Session.Insert<Sys_msgRead>(msgRead); 
        }

        #endregion 消息已读表

        public IList<Sys_msg> GetLatestMsg()
        {
            // Messages created after the cutoff belong here, and GetHistotyMsg takes those before
            // it. Both comparisons are strict, so a message stamped exactly at the cutoff matches
            // neither.
            DateTime lastTime = DateTime.Now.AddDays(-7);
            string whereStr = "receiver={0} and crtDate>{1} order by crtDate desc";
            object[] param = new object[] { CurrentLoginUser.UserName,lastTime.ToString("yyyy-MM-dd HH:mm:ss")};
            IList<Sys_msg> latestMsgs = Session.GetEntityListByWhere<Sys_msg>(whereStr, param);
            return latestMsgs;
        }

        public IList<Sys_msg> GetHistotyMsg()
        {
            DateTime lastTime = DateTime.Now.AddDays(-7);
            string whereStr = "receiver={0} and crtDate<{1} order by crtDate desc";
            object[] param = new object[] { CurrentLoginUser.UserName, lastTime.ToString("yyyy-MM-dd HH:mm:ss") };
            IList<Sys_msg> histotyMsgs = Session.GetEntityListByWhere<Sys_msg>(whereStr, param);
            return histotyMsgs;
        }


        /// <summary>
        /// 比较安全的删除信息
        /// </summary>
        /// <param name="msgList"></param>
        public void DelMsg(IList<Sys_msg> msgList)
        {
            // Deletes only ids in the list whose receiver is the current user, so messages of
            // other receivers are left in place. Empty input or an empty id string returns without
            // deleting.
            if (msgList == null || msgList.Count <= 0)
            {
                return;
            }
            string ids = Sys_msg.ConnectValuesWithChar(msgList, "id", WrapCharType.None, true);
            if (string.IsNullOrEmpty(ids))
            {
                return;
            }
            string whereStr = "id in(" + ids + ") and receiver={0}";
            object[] param = new object[] { CurrentLoginUser.UserName };
            Session.DeleteByWhere<Sys_msg>(whereStr, param);
        }
    }
}
