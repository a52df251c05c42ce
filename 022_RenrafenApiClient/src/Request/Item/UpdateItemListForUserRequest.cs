/*
 * Request to update a user's item list for one shop, answered as UpdateItemListForUserResponse,
 * carrying the shop id, login sequence and an IsMust string.
 */
using Renrafen.ApiClient.Response.Item;

namespace Renrafen.ApiClient.Request.Item
{
    /// <summary>
    /// 更新用户商品列表
    /// </summary>
    public class UpdateItemListForUserRequest : BaseRequest<UpdateItemListForUserResponse>
    {
        /// <summary>
        /// 店铺编号
        /// </summary>
        [RequestStringField("ShopId", true)]
        public int ShopId { get; set; }

        /// <summary>
        /// 当前帐号与密码组合
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; }

        /// <summary>
        /// IsMust is sent as free text; this class puts no limit on its value.
        /// </summary>
        [RequestStringField("IsMust", true)]
        public string IsMust { get; set; }

        public UpdateItemListForUserRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Item.UpdateItemListForUser";
        }
    }
}
