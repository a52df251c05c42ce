/*
 * The constructor sets Op to "Renrafen.Sop.Item.UpdateItemList". ShopId, Sequence and IsMust are
 * tagged with their field names and IsToBase64 set to true. ItemService.UpdateSpItemList fills
 * this request: it converts its bool to the string IsMust with DataConvert.ToString, and its
 * two-argument overload leaves IsMust unset.
 */
using Renrafen.ApiClient.Response.Item;

namespace Renrafen.ApiClient.Request.Item
{
    /// <summary>
    /// 获取商品将要上架的二级商品列表
    /// </summary>
    public class UpdateSpItemListRequest : BaseRequest<UpdateSpItemListResponse>
    {
        /// <summary>
        /// 生成api请求
        /// </summary>
        /// <param name="domainName"></param>
        public UpdateSpItemListRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Item.UpdateItemList";
        }

        /// <summary>
        /// 用户店铺Id
        /// </summary>
        [RequestStringField("ShopId", true)]
        public int ShopId
        {
            get;
            set;
        }

        /// <summary>
        /// 管理员ID
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence
        {
            get;
            set;
        }

        /// <summary>
        /// 是否必填
        /// </summary>
        [RequestStringField("IsMust", true)]
        public string IsMust
        {
            get;
            set;
        }
    }
}
