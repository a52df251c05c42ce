/*
 * POST request that sends a product code and the current version as productCode and curVersion.
 * The fixed handler path is set in the constructor.
 */
namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 得到升级的文件列表请求
    /// </summary>
    public class GetUpradeFileListRequest : BaseRequestForPost
    {
        /// <summary>
        /// 产品代码
        /// </summary>
        [RequestStringField("productCode")]
        public string ProductCode { get; set; }

        /// <summary>
        /// 当前版本
        /// </summary>
        [RequestStringField("curVersion")]
        public string CurVersion { get; set; }

        public GetUpradeFileListRequest(string domainName)
            : base(domainName)
        {
            // Unlike the Msg and UserShop requests, this path sits directly under api/ with no
            // subfolder.
            this.RequestPath = "api/GetUpradeFileList.ashx";
        }
    }
}
