// Stand-in for the Taobao TOP SDK: the item responses. Only the fields the code reads are
// parsed; Body holds the whole answer.
using System.Collections.Generic;
using Top.Api.Domain;

namespace Top.Api.Response
{
    public class ItemAddResponse : TopResponse
    {
        public Item Item { get; set; }
    }

    public class ItemUpdateResponse : TopResponse
    {
        public Item Item { get; set; }
    }

    public class ItemDeleteResponse : TopResponse
    {
        public Item Item { get; set; }
    }

    public class ItemGetResponse : TopResponse
    {
        public Item Item { get; set; }
    }

    public class ItemSellerGetResponse : TopResponse
    {
    }

    public class ItemsListGetResponse : TopResponse
    {
        public List<Item> Items { get; set; }
    }

    public class ItemsOnsaleGetResponse : TopResponse
    {
        public List<Item> Items { get; set; }

        public long TotalResults { get; set; }
    }

    public class ItemsGetResponse : TopResponse
    {
        public List<Item> Items { get; set; }

        public long TotalResults { get; set; }
    }

    public class ItemsInventoryGetResponse : TopResponse
    {
        public List<Item> Items { get; set; }

        public long TotalResults { get; set; }
    }

    public class ItemUpdateListingResponse : TopResponse
    {
        public Item Item { get; set; }
    }

    public class ItemUpdateDelistingResponse : TopResponse
    {
        public Item Item { get; set; }
    }

    /// <summary>
    /// The TOP SDK class carries the uploaded picture as ItemImg. This stub has no such property.
    /// </summary>
    public class ItemImgUploadResponse : TopResponse
    {
    }

    public class ItemPropimgUploadResponse : TopResponse
    {
    }

    public class ItemJointImgResponse : TopResponse
    {
    }

    public class ItemJointPropimgResponse : TopResponse
    {
    }

    public class ItemIncrementUpdateSchemaGetResponse : TopResponse
    {
    }

    public class ItemSchemaIncrementUpdateResponse : TopResponse
    {
    }

    public class UmpPromotionGetResponse : TopResponse
    {
    }
}
