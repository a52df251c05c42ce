using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// Records use of a value-added service. UseNums is an int and is 0 when not set.
    /// </summary>
    public class UpdateServiceUseRecordRequest : BaseRequestForPost
    {

        /// <summary>
        /// 登录请求标识，可选字段
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 增值服务代码
        /// </summary>
        [RequestStringField("serviceCode")]
        public string ServiceCode { get; set; }

        /// <summary>
        /// 增值服务名称
        /// </summary>
        [RequestStringField("serviceName")]
        public string ServiceName { get; set; }

        /// <summary>
        /// MAC
        /// </summary>
        [RequestStringField("mac")]
        public string Mac { get; set; }

        /// <summary>
        /// 使用次数
        /// </summary>
        [RequestStringField("useNums")]
        public int UseNums { get; set; }

        /// <summary>
        /// Fields other than UseNums stay null until the caller sets them.
        /// </summary>
        public UpdateServiceUseRecordRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/Pay/UpdateServiceUseRecord.ashx";
        }
    }

    /// <summary>
    /// Message record mapped by XmlSerializer. IsRead, IsReadDel, IsSendDel, IsDo and ShotWindow
    /// are ints, not bools, so values other than 0 and 1 still deserialize. CrtDate is kept as a
    /// raw string and is never parsed as a date.
    /// </summary>
    [Serializable]
    public class Msg
    {
        #region Public Properties

        /// <summary>
        /// 消息ID主键
        /// </summary>
        [XmlElement("id")]
        public int Id;

        /// <summary>
        /// 回复ID
        /// </summary>
        [XmlElement("reId")]
        public int ReId;

        /// <summary>
        /// 邮件标题
        /// </summary>
        [XmlElement("title")]
        public string Title;

        /// <summary>
        /// 邮件内容
        /// </summary>
        [XmlElement("content")]
        public string Content;

        /// <summary>
        /// 发送人Code
        /// </summary>
        [XmlElement("sender")]
        public string Sender;

        /// <summary>
        /// 发送人姓名
        /// </summary>
        [XmlElement("senderName")]
        public string SenderName;

        /// <summary>
        /// 接收人
        /// </summary>
        [XmlElement("receiver")]
        public string Receiver;

        /// <summary>
        /// 已读
        /// </summary>
        [XmlElement("isRead")]
        public int IsRead;

        /// <summary>
        /// 是否已读删除
        /// </summary>
        [XmlElement("isReadDel")]
        public int IsReadDel;

        /// <summary>
        /// 是否发件人删除
        /// </summary>
        [XmlElement("isSendDel")]
        public int IsSendDel;

        /// <summary>
        /// 是否已经处理过
        /// </summary>
        [XmlElement("isDo")]
        public int IsDo;

        /// <summary>
        /// 是否已读弹信息窗口
        /// </summary>
        [XmlElement("shotWindow")]
        public int ShotWindow;

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("crtDate")]
        public string CrtDate;

        #endregion
    }
}
