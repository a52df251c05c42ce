/*
 * One message as deserialized from the MsgList of GetUserMsgsResponse. It uses public fields bound
 * to camel-case XML elements.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 用户消息
    /// </summary>
    [Serializable]
    public class UserMsg
    {
        [XmlElement("id")]
        public int Id;
        [XmlElement("title")]
        public string Title;
        [XmlElement("content")]
        public string Content;
        [XmlElement("sender")]
        public string Sender;
        [XmlElement("senderName")]
        public string SenderName;
        [XmlElement("receiver")]
        public string Receiver;
        [XmlElement("reId")]
        public int ReId;
        /// <summary>
        /// CrtDate is kept as a string, so no date parsing happens during deserialization and any
        /// format is accepted.
        /// </summary>
        [XmlElement("crtDate")]
        public string CrtDate;
        /// <summary>
        /// IsRead, IsDo and the two delete markers are ints, not bools, so any integer value is
        /// kept as sent.
        /// </summary>
        [XmlElement("isRead")]
        public int IsRead;
        [XmlElement("isDo")]
        public int IsDo;
        [XmlElement("isReadDel")]
        public int IsReadDel;
        [XmlElement("isSendDel")]
        public int IsSendDel;
        /// <summary>
        /// 1表示弹出窗口置顶显示
        /// </summary>
        [XmlElement("shotWindow")]
        public int ShotWindow;
    }
}
