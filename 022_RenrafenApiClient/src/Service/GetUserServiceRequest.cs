/*
 * Posts a value-added service query to a fixed handler path. The properties travel as named string
 * fields: an optional login sequence, a MAC, a service code and a code that covers sub-services, a
 * needed use count, a remark id naming the calling feature, and a sign. None of the attributes
 * passes the second true argument that the get requests use.
 */
namespace Renrafen.ApiClient.Service
{
    public class GetUserServiceRequest : BaseRequestForPost
    {

        /// <summary>
        /// 登录请求标识，可选字段
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// MAC
        /// </summary>
        [RequestStringField("mac")]
        public string Mac { get; set; }

        /// <summary>
        /// 增值服务代码
        /// </summary>
        [RequestStringField("serviceCode")]
        public string ServiceCode { get; set; }

        /// <summary>
        /// 增值服务代码(包括子服务)
        /// </summary>
        [RequestStringField("superServiceCode")]
        public string SuperServiceCode { get; set; }

        /// <summary>
        /// 所需使用次数(服务code为此传个空值)
        /// </summary>
        [RequestStringField("needTodayUseCount")]
        public string NeedTodayUseCount { get; set; }

        /// <summary>
        /// 为了解识具体是哪个功能需要特别注明 如 上传图片 GroupBy.App.Flash
        /// </summary>
        [RequestStringField("remarkId")]
        public string RemarkId { get; set; }

        /// <summary>
        /// sign
        /// </summary>
        [RequestStringField("sign")]
        public string Sign { get; set; }

        /// <summary>
        /// Takes only the domain; all the fields are set afterwards through the properties.
        /// </summary>
        public GetUserServiceRequest(string domainName)
            : base(domainName)
        {
            // Set after the base constructor, so this relative handler path overrides any path the
            // base assigns.
            this.RequestPath = "api/Pay/GetUserService.ashx";
        }
    }
}
