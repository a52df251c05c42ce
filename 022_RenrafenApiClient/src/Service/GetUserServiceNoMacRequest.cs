/*
 * Post request for a user's service information, identified by login sequence with no MAC field,
 * sent to api/Pay/GetUserServiceNoMac.ashx. Six string properties map to the form names in their
 * RequestStringField attributes. NeedTodayUseCount and Sign are plain text rather than typed
 * values, so callers must supply the exact text the handler expects.
 */
using Renrafen.ApiClient.Tools;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Service
{    
    /// <summary>
    /// 获取用户自动服务信息请求类
    /// </summary>
    public class GetUserServiceNoMacRequest : BaseRequestForPost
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

        /// <summary>
        /// 子服务指定母服务
        /// </summary>
        [RequestStringField("superServiceCode")]
        public string SuperServiceCode
        { get; set; }
        /// <summary>
        /// 是否需要返回用户当前服务已使用的次数
        /// </summary>
        [RequestStringField("needTodayUseCount")]
        public string NeedTodayUseCount
        { get; set; }

        /// <summary>
        /// 验证服务的code
        /// </summary>
        [RequestStringField("sign")]
        public string Sign
        { get; set; }
        /// <summary>
        /// 服务备注的备注ID
        /// </summary>
        [RequestStringField("remarkId")]
        public string RemarkId
        {
            get;
            set;
        }
        #endregion


        #region 初始化

        /// <summary>
        /// 初始化请求类型
        /// </summary>
        /// <param name="domainName">域名</param>
        public GetUserServiceNoMacRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/Pay/GetUserServiceNoMac.ashx";
        }

        #endregion
    }
}
