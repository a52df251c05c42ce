using System;
using System.Xml.Serialization;

namespace ObdeBex
{
    /// <summary>
    /// 响应的基类：错误状态和返回的原始内容
    /// </summary>
    [Serializable]
    public abstract class MResponse
    {
        private MStatus _status = new MStatus();

        /// <summary>
        /// 错误状态：error_response 的 code/msg，或 1688 样式回复的 Status.Code/Message；
        /// 成功时两者都为空
        /// </summary>
        [XmlIgnore]
        public MStatus status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// 返回的原始内容（JSON 或 XML 文本）
        /// </summary>
        [XmlIgnore]
        public string Body { get; set; }

        /// <summary>
        /// 是否出错：有错误码且错误码不是0或200
        /// </summary>
        [XmlIgnore]
        public bool IsError
        {
            get
            {
                return this._status != null && !string.IsNullOrEmpty(this._status.Code)
                    && this._status.Code != "0" && this._status.Code != "200";
            }
        }
    }

    /// <summary>
    /// 响应的错误状态
    /// </summary>
    [Serializable]
    public class MStatus
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Msg { get; set; }
    }
}
