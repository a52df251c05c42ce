/*
 * Get request for a shop auth code, carrying a getCode string and an integer sysId, with Op fixed
 * in the constructor.
 */
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.Shop;

namespace Renrafen.ApiClient.Request.Shop
{
    public class GetShopAuthCodeRequest : BaseGetRequest<GetShopAuthCodeResponse>
    {
        [RequestStringField("getCode", true)]
        public string GetCode { get; set; }
        /// <summary>
        /// SysId stays 0 unless set.
        /// </summary>
        [RequestStringField("sysId", true)]
        public int SysId { get; set; }
        public GetShopAuthCodeRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Shop.GetShopAuthCode";
        }
    }
}
