/*
 * Get-update request typed to GetAmazonBrowseNodeListResponse; the constructor only sets Op, and
 * the base type does the rest.
 */
using Renrafen.ApiClient.Response.Amazon;

namespace Renrafen.ApiClient.Request.Amazon
{
    public class AmazonBrowseNodeGetUpdateRequest : BaseGetUpdateRequest<GetAmazonBrowseNodeListResponse>
    {
        public AmazonBrowseNodeGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.AmazonBrowseNode.GetUpdate";
        }
    }
}
