/*
 * Fixes Op to the Amazon browse-node get operation; BaseGetRequest adds Sequence and BaseRequest
 * executes and parses.
 */
using Renrafen.ApiClient.Response.Amazon;

namespace Renrafen.ApiClient.Request.Amazon
{
    /// <summary>
    /// 获取amazon模板浏览节点
    /// </summary>
    public class AmazonBrowseNodeGetRequest : BaseGetRequest<GetAmazonBrowseNodeListResponse>
    {
        public AmazonBrowseNodeGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.AmazonBrowseNode.Get";
        }
    }
}
