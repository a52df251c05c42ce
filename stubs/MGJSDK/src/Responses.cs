// Stand-in for the Mogujie open-platform SDK (MGJSDK.Response.*): the answers, filled from the local store.
using System.Collections.Generic;

namespace MGJSDK.Response.Item
{
    public class ItemOnsaleGetResponse : MResponse
    {
        public ItemOnsaleGetResult ItemOnsaleGetResult { get; set; }
    }

    public class ItemOnsaleGetResult
    {
        public ItemOnsaleGetData data { get; set; }
    }

    public class ItemOnsaleGetData
    {
        /// <summary>
        /// How many items match, as text.
        /// </summary>
        public string Total { get; set; }

        public List<ItemsListItem> ItemsList { get; set; }
    }

    public class ItemsListItem
    {
        public string ItemId { get; set; }

        public string Code { get; set; }

        public string Title { get; set; }
    }

    public class AddItemResponse : MResponse
    {
        public AddItemResult AddItemResult { get; set; }
    }

    public class AddItemResult
    {
        public string ItemId { get; set; }
    }

    public class UpdateItemResponse : MResponse
    {
        public UpdateItemResult UpdateItemResult { get; set; }
    }

    public class UpdateItemResult
    {
        public string ItemId { get; set; }
    }
}

namespace MGJSDK.Response.Order
{
    public class ShopGetResponse : MResponse
    {
        public ShopGetResult ShopGetResult { get; set; }
    }

    public class ShopGetResult
    {
        public ShopGetData ShopGetData { get; set; }
    }

    public class ShopGetData
    {
        public string ShopId { get; set; }
    }

    public class ItemGetResponse : MResponse
    {
        public ItemGetResult ItemGetResult { get; set; }
    }

    public class ItemGetResult
    {
        public ItemGetData ItemGetData { get; set; }
    }

    public class ItemGetData
    {
        public List<Sku> Skus { get; set; }
    }

    /// <summary>
    /// A SKU of a stored item: its id, stock and attributes (颜色/尺码 and their values).
    /// </summary>
    public class Sku
    {
        public string SkuId { get; set; }

        public int Stock { get; set; }

        public List<SkuAttribution> attrs { get; set; }
    }

    public class SkuAttribution
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}

namespace MGJSDK.Response.Shop
{
    public class GetItemClassifyListResponse : MResponse
    {
        public GetItemClassifyListResult GetItemClassifyListResult { get; set; }
    }

    public class GetItemClassifyListResult
    {
        public ClassifyData ClassifyData { get; set; }
    }

    public class ClassifyData
    {
        public List<Classify> Classify { get; set; }
    }

    /// <summary>
    /// A shop category with its sub-categories.
    /// </summary>
    public class Classify
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public List<SubClassify> SubList { get; set; }
    }

    public class SubClassify
    {
        public long Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// The shop's brands; they come in the Body only.
    /// </summary>
    public class GetXDShopSellerBrandResponse : MResponse
    {
    }
}

namespace MGJSDK.Response.Image
{
    public class ImageUploadResponse : MResponse
    {
        public ImageUploadResult ImageUploadResult { get; set; }
    }

    public class ImageUploadResult
    {
        public string url { get; set; }
    }
}

namespace MGJSDK.Response.SKU
{
    /// <summary>
    /// The code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace MGJSDK.Response.Refund
{
    /// <summary>
    /// The code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
