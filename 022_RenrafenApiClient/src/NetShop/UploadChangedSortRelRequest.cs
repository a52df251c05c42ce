/*
 * NetShop request that sends a login sequence and two sort ids under the keys sortId1 and sortId2.
 * The constructor forwards the domain name to the base class and then sets RequestPath to the
 * UploadChangedSortRel handler.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.NetShop
{
    public class UploadChangedSortRelRequest : BaseRequestForNetShopService
    {
        
        /// <summary>
        /// 当前帐号与密码组合
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        [RequestStringField("sortId1")]
        public string SortId1 { get; set; }
        [RequestStringField("sortId2")]
        public string SortId2 { get; set; }
        public UploadChangedSortRelRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "API/Service/UploadChangedSortRel.ashx";
        }
    }
}
