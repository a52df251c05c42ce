/*
 * POST request that sends a login sequence and an account as the sequence and qqbuyAccount fields.
 * It goes to a UserShop handler path set in the constructor.
 */
namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 获取已上传QQ网购SKU数量请求
    /// </summary>
    public class GetUploadQQbuySkuCountRequest : BaseRequestForPost
    {
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        [RequestStringField("qqbuyAccount")]
        public string QqbuyAccount { get; set; }

        public GetUploadQQbuySkuCountRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "api/UserShop/GetUploadQQbuySkuCount.ashx";
        }
    }
}
