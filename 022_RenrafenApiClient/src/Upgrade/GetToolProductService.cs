/*
 * Declares three serializable types for the upgrade tool service: Tool_rel, a record pairing a
 * tool code with a related tool code; GetToolProductRequest, a post-style request to the
 * GetToolProduct handler that sends a login sequence and a start time as text; and
 * BaseResponseForUpgrade, a response base whose IsError flag is recomputed whenever ErrorCode is
 * set.
 */
using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Response;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 工具关联关系表
    /// </summary>
    [Serializable]
    public class Tool_rel
    {
        public Tool_rel()
        { }
        #region Model
        /// <summary>
        /// Initializers give the string fields "" and the time DateTime.MinValue, so elements
        /// missing from the XML leave empty strings rather than null.
        /// </summary>
        private int _id;
        private string _toolcode = string.Empty;
        private string _Reltoolcode = string.Empty;
        private System.DateTime _modifytime = System.DateTime.MinValue;
        /// <summary>
        /// Id
        /// </summary>
        [XmlElement("Id")]
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Toolcode
        /// </summary>
        [XmlElement("Toolcode")]
        public string Toolcode
        {
            set { _toolcode = value; }
            get { return _toolcode; }
        }
        /// <summary>
        /// Reltoolcode
        /// </summary>
        [XmlElement("Reltoolcode")]
        public string Reltoolcode
        {
            set { _Reltoolcode = value; }
            get { return _Reltoolcode; }
        }
        /// <summary>
        /// Modifytime
        /// </summary>
        [XmlElement("Modifytime")]
        public System.DateTime Modifytime
        {
            set { _modifytime = value; }
            get { return _modifytime; }
        }
        #endregion Model
    }
    /// <summary>
    /// 获取商品信息请求
    /// </summary>
    public class GetToolProductRequest : BaseRequestForPost
    {
        public GetToolProductRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/GetToolProduct.ashx";
        }

        /// <summary>
        /// 验证用户的Sequence
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 起始时间
        /// </summary>
        [RequestStringField("startTime")]
        public string StartTimeStr { get; set; }

        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime StartTime
        {
            // StartTime has no RequestStringField of its own; it is a typed view over
            // StartTimeStr, which is the member that carries the key.
            get 
            {
                return DataConvert.ToDateTime(StartTimeStr);
            }

            set 
            {
                // Writes a four-digit year, two-digit month and day and a 24-hour time to the
                // second, so sub-second parts are dropped from the text.
                this.StartTimeStr = value.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }

    /// <summary>
    /// 升级工具服务基类
    /// </summary>
    [Serializable]
    public class BaseResponseForUpgrade
    {
        /// <summary>
        /// 是否有错误
        /// </summary>
        private bool isError;
        private string errorCode;

        /// <summary>
        /// 错误号
        /// </summary>
        [XmlElement("ErrorCode")]
        public string ErrorCode 
        {
            get { return errorCode; }
            // Setting ErrorCode recomputes isError: "0" clears it and "12" sets it, since only a
            // numeric reading other than 0 counts as an error.
            set
            {
                if (DataConvert.ToInt(value) != 0)
                {
                    this.isError = true;
                }
                else
                {
                    this.isError =false;
                }
                // The raw text is stored unchanged, so ErrorCode returns exactly what was
                // assigned, for example "012" and not "12".
                errorCode = value;
            }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("ErrorMessage")]
        public string ErrorMessage;

        /// <summary>
        /// 是否有错误
        /// </summary>
        [XmlElement("IsError")]
        public bool IsError
        {
            get
            {
                return this.isError;
            }
            // XmlSerializer calls setters in element order, so whichever of ErrorCode and IsError
            // comes later in the XML decides the final flag.
            set 
            {
                this.isError = value;
            }
        }
    }
}
