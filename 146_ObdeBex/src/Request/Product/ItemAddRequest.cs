/*
 * Describes the kdt.item.add call. Each property is copied into the parameter dictionary under its
 * snake_case API name, in a fixed order, and BusinessParams are appended last. Money fields are
 * integers in fen. The 0/1 flags and the item type are passed as plain integers whose meanings are
 * given on each property. Validate accepts any combination of values.
 */
using System.Collections.Generic;
using ObdeBex.Response.Product;

namespace ObdeBex.Request.Product
{
    /// <summary>
    /// kdt.item.add：发布商品。价格和运费以分为单位
    /// </summary>
    public class ItemAddRequest : BaseRequest<ItemAddResponse>
    {
        /// <summary>
        /// 商品标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 商品描述（HTML）
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// 商品类目ID
        /// </summary>
        public int Cid { get; set; }

        /// <summary>
        /// 价格，单位：分
        /// </summary>
        public int Price { get; set; }

        /// <summary>
        /// 显示在“原价”一栏中的信息
        /// </summary>
        public string OriginPrice { get; set; }

        /// <summary>
        /// 运费，单位：分
        /// </summary>
        public int PostFee { get; set; }

        /// <summary>
        /// 自动上架时间，0为不定时上架
        /// </summary>
        public int AutoListingTime { get; set; }

        /// <summary>
        /// 每人限购数量，0为不限购
        /// </summary>
        public int BuyQuota { get; set; }

        /// <summary>
        /// 是否上架：1上架，0放入仓库
        /// </summary>
        public int IsDisplay { get; set; }

        /// <summary>
        /// 商品类型：0普通商品，60虚拟商品
        /// </summary>
        public int ItemType { get; set; }

        /// <summary>
        /// 是否参加会员折扣：1参加，0不参加
        /// </summary>
        public int JoinLevelDiscount { get; set; }

        /// <summary>
        /// 总库存
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string ItemNo { get; set; }

        /// <summary>
        /// 图片ID列表，逗号分隔
        /// </summary>
        public string ImageIds { get; set; }

        /// <summary>
        /// SKU库存信息（JSON）
        /// </summary>
        public string SkuStocks { get; set; }

        public override string GetApiName()
        {
            return "kdt.item.add";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary paras = new MDictionary();
            paras.Add("title", this.Title);
            paras.Add("desc", this.Desc);
            // Unlike the string fields, the int fields can't be null. An unset one is passed to
            // MDictionary as 0, which the property docs define as no timed listing for
            // AutoListingTime and no purchase limit for BuyQuota.
            paras.Add("cid", this.Cid);
            // Price is in fen, so 19.90 yuan is sent as 1990.
            paras.Add("price", this.Price);
            paras.Add("origin_price", this.OriginPrice);
            // PostFee is also in fen, so a 5 yuan shipping fee is 500.
            paras.Add("post_fee", this.PostFee);
            paras.Add("auto_listing_time", this.AutoListingTime);
            paras.Add("buy_quota", this.BuyQuota);
            paras.Add("is_display", this.IsDisplay);
            paras.Add("item_type", this.ItemType);
            paras.Add("join_level_discount", this.JoinLevelDiscount);
            paras.Add("quantity", this.Quantity);
            paras.Add("item_no", this.ItemNo);
            // ImageIds is one comma-separated string such as "12,34", sent as a single parameter
            // rather than repeated keys.
            paras.Add("image_ids", this.ImageIds);
            // SkuStocks is passed through as JSON text exactly as the caller built it; nothing
            // here checks or reformats it.
            paras.Add("sku_stocks", this.SkuStocks);

            // BusinessParams are merged after the named fields. Whether a caller's entry can
            // replace one of them depends on MDictionary.AddAll.
            if (this.BusinessParams != null)
            {
                paras.AddAll(this.BusinessParams);
            }
            return paras;
        }

        /// <summary>
        /// Validate accepts every instance, so no required field is checked before sending.
        /// </summary>
        public override void Validate()
        {
        }
    }
}
