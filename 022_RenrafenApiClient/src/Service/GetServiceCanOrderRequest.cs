/*
 * Post request asking whether a service can be ordered publicly. The login sequence and service
 * code are sent under the names sequence and serviceCode from their RequestStringField attributes,
 * and the constructor sets RequestPath to the GetServiceCanOrder handler under api/Pay.
 */
using Renrafen.ApiClient.Tools;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Service
{    
    /// <summary>
    /// 获取服务是否可以被公开订购请求类
    /// </summary>
    public class GetServiceCanOrderRequest : BaseRequestForPost
    {
        #region 请求参数

        /// <summary>
        /// 登录序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence
        { get; set; }

        /// <summary>
        /// 服务编码
        /// </summary>
        [RequestStringField("serviceCode")]
        public string ServiceCode
        { get; set; }

        #endregion


        #region 初始化

        /// <summary>
        /// 初始化请求类型
        /// </summary>
        /// <param name="domainName">域名</param>
        public GetServiceCanOrderRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/Pay/GetServiceCanOrder.ashx";
        }

        #endregion
    }
}
