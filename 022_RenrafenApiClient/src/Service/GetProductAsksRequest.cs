/*
 * POST request that sends the login sequence and a product code as the sequence and proCode
 * fields. The handler path is fixed in the constructor.
 */
namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 获取商品咨询请求
    /// </summary>
    public class GetProductAsksRequest : BaseRequestForPost
    {
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 产品代码
        /// </summary>
        [RequestStringField("proCode")]
        public string ProCode { get; set; }

        public GetProductAsksRequest(string domainName)
            : base(domainName)
        {
            // Assigned after the base constructor runs, so it replaces any path the base set.
            RequestPath = "api/Msg/GetProductAsks.ashx";
        }
    }
}
