/*
 * Posts a shop's credit figures to a fixed handler path. Several wire names differ from the
 * property names: ShopCode is sent as account and SysId as shopType, while credit level, good
 * evaluation count, total evaluations and total items keep their own names. Every figure except
 * the login sequence and the shop code is an int.
 */
namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// The whole request body comes from the attributed properties, which the caller fills in after
    /// construction.
    /// </summary>
    public class UpdateShopCreditInfoRequest : BaseRequestForPost
    {

        /// <summary>
        /// 登录请求标识，可选字段
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        [RequestStringField("account")]
        public string ShopCode { get; set; }

        /// <summary>
        /// 网店类型系统Id
        /// </summary>
        [RequestStringField("shopType")]
        public int SysId { get; set; }

        /// <summary>
        /// 卖家信用等级
        /// </summary>
        [RequestStringField("credit")]
        public int Credit { get; set; }

        /// <summary>
        /// 卖家好评数
        /// </summary>
        [RequestStringField("goodEval")]
        public int GoodEval { get; set; }

        /// <summary>
        /// 卖家交易数
        /// </summary>
        [RequestStringField("totalEval")]
        public int TotalEval { get; set; }

        /// <summary>
        /// 卖家商品数
        /// </summary>
        [RequestStringField("totalItem")]
        public int TotalItem { get; set; }

        public UpdateShopCreditInfoRequest(string domainName)
            : base(domainName)
        {
            // Runs after the base constructor, so this path replaces any the base set, and it is
            // fixed for every instance.
            this.RequestPath = "api/UserShop/UpdateShopCreditInfo.ashx";
        }
    }
}
