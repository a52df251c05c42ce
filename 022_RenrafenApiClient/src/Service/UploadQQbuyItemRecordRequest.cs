/*
 * Builds a post request to a fixed upload path. It carries a login sequence, a source account and
 * item key, a platform id, and sort keys and properties as JSON strings, each bound by
 * RequestStringField to a named field. The file also declares a response type with no members.
 */
namespace Renrafen.ApiClient.Service
{
    public class UploadQQbuyItemRecordRequest : BaseRequestForPost
    {
        public UploadQQbuyItemRecordRequest(string domainName) : base(domainName)
        {
            // Only the domain is taken from the caller; every field must be set on the instance
            // before the request is sent.
            this.RequestPath = "api/UserShop/UploadQQbuyItemRecord.ashx";
        }



        /// <summary>
        /// 登录序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }
        /// <summary>
        /// 源商品所在的店铺账号
        /// </summary>
        [RequestStringField("sourceAccount")]
        public string SourceAccount { get; set; }
        /// <summary>
        /// 源商品编码
        /// </summary>
        [RequestStringField("sourceItemKey")]
        public string SourceItemKey { get; set; }
        /// <summary>
        /// 升级版平台ID
        /// </summary>
        [RequestStringField("sysId")]
        public int SysId { get; set; }
        /// <summary>
        /// 分类Id列表，json格式
        /// </summary>
        [RequestStringField("sortKeys")]
        public string SortKeys { get; set; }
        /// <summary>
        /// 属性列表，json格式
        /// </summary>
        [RequestStringField("properties")]
        public string Properties { get; set; }
    }

    /// <summary>
    /// Adds no members to BaseResponseForPost, so it exposes only what the base class defines.
    /// </summary>
    public class InsertTmpUserLogResponse : BaseResponseForPost
    {
    }

}
