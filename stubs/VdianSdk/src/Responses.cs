// Stand-in for the Weidian open-platform SDK (VdianSdk.Response.*): the answers, filled from the local store.
using System.Collections.Generic;
using VdianSdk.Domain.Category;

namespace VdianSdk.Response.Category
{
    public class VGetCategorysResponse : VResponse
    {
        public List<VCate> Cates { get; set; }
    }

}

namespace VdianSdk.Response.Product
{
    public class VGetProductItemListResponse : VResponse
    {
        public ShopProductItem ShopProductItem { get; set; }
    }

    /// <summary>
    /// This stub's item-detail answer has no typed fields, so the item reaches the caller only as
    /// the JSON text that WeidianStore puts in Body.
    /// </summary>
    public class VGetProductItemResponse : VResponse
    {
    }

    public class VWareAddResponse : VResponse
    {
        /// <summary>
        /// 新商品的编号.
        /// </summary>
        public string ItemId { get; set; }
    }

    public class VWareNewAddResponse : VResponse
    {
    }

    public class VUpdateProductItemResponse : VResponse
    {
    }

    public class VUpdateNewProductItemResponse : VResponse
    {
    }

    /// <summary>
    /// One page of the shop's items.
    /// </summary>
    public class ShopProductItem
    {
        public List<VItem> Items { get; set; }
    }

    public class VItem
    {
        public string ItemId { get; set; }

        public string ItemName { get; set; }

        /// <summary>
        /// 商家编码.
        /// </summary>
        public string MerchantCode { get; set; }
    }

}

namespace VdianSdk.Response.Image
{
    public class VImageUploadResponse : VResponse
    {
        /// <summary>
        /// 图片在微店的地址.
        /// </summary>
        public string Url { get; set; }
    }

    public class VImageAddResponse : VResponse
    {
    }

}

namespace VdianSdk.Response.Sku
{
    public class VSkuAddResponse : VResponse
    {
    }

    public class VSkuAttrAddResponse : VResponse
    {
    }

    public class VSkuAttrGetResponse : VResponse
    {
    }

    public class VSkuAttrHideResponse : VResponse
    {
    }

}

namespace VdianSdk.Response.WDServer
{
    public class WUserDingGouInfoGetResponse : VResponse
    {
    }

}
