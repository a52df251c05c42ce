/*
 * Serializable response type with no members of its own; everything comes from BaseGetResponse
 * over AmazonBrowseNodeDTO.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Amazon
{
    [Serializable]
    public class GetAmazonBrowseNodeListResponse : BaseGetResponse<AmazonBrowseNodeDTO>
    {
        public GetAmazonBrowseNodeListResponse()
        {
           
        }
    }
}
