/*
 * Reports a client error to the net-shop service, sending when it happened and its text along with
 * the login sequence. ErrTime is a plain string, so the caller picks a time format the server
 * accepts.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.NetShop
{
    /// <summary>
    /// 上传错误信息
    /// </summary>
    public class UpLoadErrInfoRequest : BaseRequestForNetShopService
    {
        /// <summary>
        /// 序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 发生时间
        /// </summary>
        [RequestStringField("errTime")]
        public string ErrTime { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        [RequestStringField("errInfo")]
        public string ErrInfo { get; set; }
        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName"></param>
        public UpLoadErrInfoRequest(string domainName)
            : base(domainName)
        {
            // The endpoint is fixed, so callers supply only the domain.
            RequestPath = "API/Service/UpLoadErrInfo.ashx";
        }

        #endregion
    }
}
