/*
 * Posts a delete request to a fixed .ashx path under DomainName through BaseRequestForPost. The
 * three properties go out under the keys "sequence", "shopType" and "account", together with the
 * inherited Format; SysId, as an int, is passed even when 0.
 */
using Renrafen.ApiClient.Attributes;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 删除指定店铺的店铺信息及店铺对应的商品信息
    /// </summary>
    public class DeleteUserShopRequest : BaseRequestForPost
    {
        /// <summary>
        /// PS序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 店铺类型
        /// </summary>
        [RequestStringField("shopType")]
        public int SysId { get; set; }

        /// <summary>
        /// 店铺主账号(项链)
        /// </summary>
        [RequestStringField("account")]
        public string ShopCode { get; set; }

        public DeleteUserShopRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "api/UserShop/DeleteUserShop.ashx";
        }
    }
}
