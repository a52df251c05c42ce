using System;
using System.Xml.Serialization;

namespace Alibaba.Api
{
    /// <summary>
    /// 1688 开放平台响应的基类：整体状态和原始内容。
    /// 各接口的数据在子类的 Responses 中（每个子请求一项，各有自己的 Status）
    /// </summary>
    [Serializable]
    public abstract class AlibabaResponse
    {
        /// <summary>
        /// 调用开始时间，如 20141128115019178+0800
        /// </summary>
        [XmlElement("InvokeStartTime")]
        public string InvokeStartTime { get; set; }

        /// <summary>
        /// 调用耗时（毫秒）
        /// </summary>
        [XmlElement("InvokeCostTime")]
        public long InvokeCostTime { get; set; }

        /// <summary>
        /// 整体状态
        /// </summary>
        [XmlElement("Status")]
        public AlibabaStatus Status { get; set; }

        /// <summary>
        /// 返回的原始内容
        /// </summary>
        [XmlIgnore]
        public string Body { get; set; }

        /// <summary>
        /// 是否出错：没有状态，或整体状态码不是200
        /// </summary>
        [XmlIgnore]
        public bool IsError
        {
            get { return this.Status == null || this.Status.Code != AlibabaStatus.OK; }
        }
    }

    /// <summary>
    /// 响应状态：200为成功
    /// </summary>
    [Serializable]
    public class AlibabaStatus
    {
        /// <summary>
        /// 成功的状态码
        /// </summary>
        public const int OK = 200;

        [XmlElement("Code")]
        public int Code { get; set; }

        [XmlElement("Message")]
        public string Message { get; set; }
    }
}
