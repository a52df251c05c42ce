/*
 * Gives the application its message operations over IMsgDao: marking a message read, listing
 * recent or history messages, and deleting messages. Marking a message read updates the stored
 * message and also records a Sys_msgRead row with the time. MsgGetService later sends those rows
 * to the server and deletes them. Both list methods wrap each stored Sys_msg in a MsgViewEntity
 * whose DisplayInfo is an HTML page built from the title, sender, date and content.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 消息服务
    /// </summary>
    class MsgService : IMsgService, IServiceBase
    {
        public MsgService(IMsgDao msgDao)
        {
            _msgDao = msgDao;
        }

        /// <summary>
        /// 设置消息已读
        /// </summary>
        /// <param name="msg">消息</param>
        public void SetMsgRead(Sys_msg msg)
        {
            // A null message is ignored without touching the DAO.
            if (msg == null)
                return;
            // Isread is set on the caller's own object, so UI code holding that instance sees the
            // change as well as the store.
            msg.Isread = 1;
            _msgDao.InsertOrUpdateMsg(msg);

            // The read record carries the message id and the local time, and waits to be reported
            // to the server by the polling service.
            Sys_msgRead msgRead = new Sys_msgRead();
            msgRead.Msgid = msg.Id;
            msgRead.Readtime = DateTime.Now;
            _msgDao.InsertMsgRead(msgRead);
        }
        /// <summary>
        /// 获取最近消息
        /// </summary>
        /// <returns>最近消息</returns>
        public IList<MsgViewEntity> GetLatestMsg()
        {
            IList<Sys_msg> msgList = _msgDao.GetLatestMsg();
            return ConvertToMsgViewEntity(msgList);
        }
        /// <summary>
        /// 获取历史消息
        /// </summary>
        /// <returns>历史消息</returns>
        public IList<MsgViewEntity> GetHistotyMsg()
        {
            IList<Sys_msg> msgList = _msgDao.GetHistotyMsg();
            return ConvertToMsgViewEntity(msgList);
        }

        /// <summary>
        /// 删除消息
        /// </summary>
        public void DelMsgs(IList<Sys_msg> msgList)
        {
            // A null or empty list returns without calling the DAO.
            if (msgList == null || msgList.Count <= 0)
                return;
            _msgDao.DelMsg(msgList);
        }

        /// <summary>
        /// 转换为消息视图实体
        /// </summary>
        /// <param name="msgList">原始消息信息列表</param>
        /// <returns>消息视图实体列表</returns>
        private IList<MsgViewEntity> ConvertToMsgViewEntity(IList<Sys_msg> msgList)
        {
            // Always returns a list, empty for null or empty input and never null, so callers can
            // bind the result directly.
            IList<MsgViewEntity> msgViewEntityList = new List<MsgViewEntity>();
            if(msgList == null || msgList.Count <= 0)
                return msgViewEntityList;

            MsgViewEntity msgViewEntity = null;
            for (int i = 0; i < msgList.Count; i++)
            {
                msgViewEntity = new MsgViewEntity();
                msgViewEntity.Msg = msgList[i];
                msgViewEntity.DisplayInfo = GetDisplayString(msgList[i]);
                msgViewEntityList.Add(msgViewEntity);
            }
            return msgViewEntityList;
        }

        /// <summary>
        /// 获取显示的信息
        /// </summary>
        /// <param name="msg">消息</param>
        /// <returns>显示的信息</returns>
        private string GetDisplayString(Sys_msg msg)
        {
            string info = "";
            // A null message produces an empty string rather than a page.
            if (msg == null)
                return info;
            // The page header sets a small body font size; the message rows are placed inside a
            // single table.
            string preHtml = @"<html>                     
                       <head>
                         <style type=""text/css"">
                            body{font-size:10px;}
                         </style>
                       </head>
                       <body><table>";
            string lastHtml = "</table></body></html>";
            // Title and sender name are HTML-encoded, while Content is inserted without encoding,
            // so markup it contains is rendered. Only the day part of Crtdate is shown, in
            // yyyy-MM-dd form.
            string msgInfo = @"
                            <tr>
                                <td colspan=""3"" align=""center"">
                                    <span ><strong>" + System.Net.WebUtility.HtmlEncode(msg.Title) + @"</strong></span>
                                </td>
                            </tr>
                            <tr>
                                <td colspan=""3"" align=""center"">
                                    <span>" + System.Net.WebUtility.HtmlEncode(msg.Sendername) + "于" + msg.Crtdate.ToString("yyyy-MM-dd") + @"发送</span>
                                </td>
                            </tr>
                            <tr>
                                <td colspan=""3"" align=""center"">
                                    <span >&nbsp;&nbsp;</span>
                                </td>
                            </tr>
                            <tr>
                                <td  style=""width:5px""></td>
                                <td width=""100%"">&nbsp;&nbsp;" + msg.Content + @"</td>
                                <td  style=""width:5px""></td>
                            </tr>";
            // The result is one complete HTML document of four table rows: title, sender and date,
            // a spacer row, then the content.
            info = preHtml + msgInfo + lastHtml;
            return info;
        }

        private IMsgDao _msgDao = null;
    }
}
