/*
 * Describes the kdt.item.update call. It carries the same fields as ItemAddRequest except
 * is_display and item_type. It adds item_id to choose the item and remove_image_ids to drop
 * pictures, and appends BusinessParams last. Money fields are integers in fen.
 */
using System.Collections.Generic;
using ObdeBex.Response.Product;

namespace ObdeBex.Request.Product
{
    /// <summary>
    /// kdt.item.update：修改商品。价格和运费以分为单位；RemoveImageIds 中的图片从商品上删除
    /// </summary>
    public class ItemUpdateRequest : BaseRequest<ItemUpdateResponse>
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public int ItemId { get; set; }

        public string Title { get; set; }

        public string Desc { get; set; }

        public int Cid { get; set; }

        /// <summary>
        /// 价格，单位：分
        /// </summary>
        public int Price { get; set; }

        public string OriginPrice { get; set; }

        /// <summary>
        /// 运费，单位：分
        /// </summary>
        public int PostFee { get; set; }

        public int AutoListingTime { get; set; }

        public int BuyQuota { get; set; }

        public int JoinLevelDiscount { get; set; }

        public int Quantity { get; set; }

        public string ItemNo { get; set; }

        /// <summary>
        /// 新的图片ID列表，逗号分隔
        /// </summary>
        public string ImageIds { get; set; }

        /// <summary>
        /// 要删除的图片ID列表，逗号分隔
        /// </summary>
        public string RemoveImageIds { get; set; }

        public string SkuStocks { get; set; }

        public override string GetApiName()
        {
            return "kdt.item.update";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary paras = new MDictionary();
            // ItemId is an int here, while ItemGetRequest takes its item ID as a string.
            paras.Add("item_id", this.ItemId);
            paras.Add("title", this.Title);
            paras.Add("desc", this.Desc);
            paras.Add("cid", this.Cid);
            // Price is in fen, for example 1990 for 19.90 yuan. Because an int can't be null, an
            // unset Price is passed to MDictionary as 0.
            paras.Add("price", this.Price);
            paras.Add("origin_price", this.OriginPrice);
            paras.Add("post_fee", this.PostFee);
            paras.Add("auto_listing_time", this.AutoListingTime);
            paras.Add("buy_quota", this.BuyQuota);
            paras.Add("join_level_discount", this.JoinLevelDiscount);
            paras.Add("quantity", this.Quantity);
            paras.Add("item_no", this.ItemNo);
            paras.Add("image_ids", this.ImageIds);
            // RemoveImageIds, for example "12,34", lists images to take off the item, while
            // ImageIds carries the new list. Both are single comma-separated strings.
            paras.Add("remove_image_ids", this.RemoveImageIds);
            paras.Add("sku_stocks", this.SkuStocks);

            if (this.BusinessParams != null)
            {
                paras.AddAll(this.BusinessParams);
            }
            return paras;
        }

        public override void Validate()
        {
        }
    }
}
