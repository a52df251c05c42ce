/*
 * Serves the UI's message operations on top of the injected IMessageDao. It marks messages read
 * and records a read entry, and it fetches the latest or historical messages, wrapping each one in
 * a MessageView that carries an HTML rendering. It also deletes a batch of messages.
 */
using System;
using System.Collections.Generic;
using System.Net;
using App.Message.Service;
using Messaging;
using MessageItems;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IService;

namespace MessageAccess
{
    internal class MessageService : IMessageService, IServiceBase
    {
        private IMessageDao _logicEngine;

        public MessageService(IMessageDao logicEngine)
        {
            _logicEngine = logicEngine;
        }

        /// <summary>
        /// Sets the stored message's read flag, then adds a Sys_msgRead row stamped with local
        /// time. Those rows are what MessagePoller.SyncMsg later collects, sends to the server and
        /// deletes.
        /// </summary>
        public void SetMsgRead(Sys_msg msg)
        {
            if (msg == null) return;
            msg.Isread = 1;
            _logicEngine.InsertOrUpdateMsg(msg);
            Sys_msgRead data = new Sys_msgRead();
            data.Msgid = msg.Id;
            data.Readtime = DateTime.Now;
            _logicEngine.InsertMsgRead(data);
        }

        public IList<MessageView> GetLatestMsg()
        {
            var msgList = _logicEngine.GetLatestMsg();
            return ConvertSysMsg(msgList);
        }

        public IList<MessageView> GetHistotyMsg()
        {
            var msgList = _logicEngine.GetHistotyMsg();
            return ConvertSysMsg(msgList);
        }

        public void DelMsgs(IList<Sys_msg> msgList)
        {
            // Null or empty lists return before reaching the DAO.
            if (msgList == null || msgList.Count <= 0) return;
            _logicEngine.DelMsg(msgList);
        }

        /// <summary>
        /// Always returns a list, even for null or empty input, with one MessageView per message in
        /// the same order.
        /// </summary>
        private IList<MessageView> ConvertSysMsg(IList<Sys_msg> m)
        {
            IList<MessageView> list = new List<MessageView>();
            if (m == null || m.Count <= 0) return list;
            MessageView data = null;
            for (int i = 0; i < m.Count; i++)
            {
                data = new MessageView();
                data.Msg = m[i];
                data.SetMessageText(ConvertConentHtml(m[i]));
                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// Builds one HTML block. The title and sender name are HTML-encoded, the creation date is
        /// formatted as yyyy-MM-dd HH:mm:ss, and Content is inserted unchanged, so a message body
        /// keeps its own markup. A null message yields an empty string.
        /// </summary>
        private string ConvertConentHtml(Sys_msg content)
        {
            string htmlcontent = "";
            if (content == null) return htmlcontent;

            string htmltop = @"<body style=""border:none;background:none;padding-top: 0px;overflow:hidden;fotn-size:5pt;"">";

            string htmlcontent1 = @"<div class=""container"">" +
                          @"<div class=""title"">消息：" + WebUtility.HtmlEncode(content.Title) + @"</div>" +
                          @"<div class=""publisher""><p>" +
                          @"发送人：" + WebUtility.HtmlEncode(content.Sendername) + @"</p>" +
                          @"<span>" + content.Crtdate.ToString("yyyy-MM-dd HH:mm:ss") + "</span></div>" +
                          @"<div class=""content"">" + content.Content + "</div>" +
                          @"<div class=""footer""></div></div>";

            string htmlbottom = "</html>";
            htmlcontent = htmltop + htmlcontent1 + htmlbottom;
            return htmlcontent;
        }
    }
}
