// Stand-in for the Taobao TOP SDK: the item (宝贝) as the item APIs return it.
using System;
using System.Collections.Generic;

namespace Top.Api.Domain
{
    /// <summary>
    /// Only the fields that were asked for (the request's Fields) are filled.
    /// </summary>
    [Serializable]
    public class Item
    {
        public long NumIid { get; set; }

        public string Title { get; set; }

        public string OuterId { get; set; }

        public long Num { get; set; }

        public string Price { get; set; }

        public long Cid { get; set; }

        public string PicUrl { get; set; }

        public long SoldQuantity { get; set; }

        /// <summary>
        /// The item's description (HTML), as taobao.item.get gives it.
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// The seller's own categories of the item, as ",12,34," (taobao.items.get).
        /// </summary>
        public string SellerCids { get; set; }

        /// <summary>
        /// "onsale" or "instock".
        /// </summary>
        public string ApproveStatus { get; set; }

        public string ListTime { get; set; }

        public string DelistTime { get; set; }

        public long ValidThru { get; set; }

        public bool HasShowcase { get; set; }

        public bool HasDiscount { get; set; }

        public bool IsTiming { get; set; }

        public bool Violation { get; set; }

        /// <summary>
        /// "new", "second" or "unused".
        /// </summary>
        public string StuffStatus { get; set; }

        public Location Location { get; set; }

        /// <summary>
        /// The item's properties, "pid:vid;pid:vid".
        /// </summary>
        public string Props { get; set; }

        /// <summary>
        /// The item's SKUs (the field "sku").
        /// </summary>
        public List<Sku> Skus { get; set; }
    }

    /// <summary>
    /// One SKU (销售属性组合) of an item.
    /// </summary>
    [Serializable]
    public class Sku
    {
        public long SkuId { get; set; }

        /// <summary>
        /// "pid:vid;pid:vid".
        /// </summary>
        public string Properties { get; set; }

        public long Quantity { get; set; }

        public string Price { get; set; }

        public string OuterId { get; set; }
    }

    /// <summary>
    /// Where the item is (所在地).
    /// </summary>
    [Serializable]
    public class Location
    {
        public string State { get; set; }

        public string City { get; set; }
    }
}
