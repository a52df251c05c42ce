using System.Collections.Generic;

namespace Renrafen.Tool.SnatchPicture.ViewEntity
{
    /// <summary>
    /// 阿里巴巴（1688）商品页面上的商品数据：手机页 window.wingxViewData[0] 的Json，
    /// 或PC页 iDetailConfig/iDetailData 及页面内容拼出来的同样数据
    /// </summary>
    public class ItemAlibabaEntity
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string OfferId { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// 描述（详情）内容的地址
        /// </summary>
        public string DetailUrl { get; set; }

        /// <summary>
        /// 主图
        /// </summary>
        public List<ImageList> ImageList { get; set; }

        /// <summary>
        /// 销售属性（含属性值的图片）
        /// </summary>
        public List<SkuProp> SkuProps { get; set; }

        /// <summary>
        /// 销售属性组合的价格和库存
        /// </summary>
        public object SkuMap { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public string Price { get; set; }

        /// <summary>
        /// 页面显示的价格
        /// </summary>
        public string PriceDisplay { get; set; }

        /// <summary>
        /// 阶梯价格
        /// </summary>
        public List<PriceRange> PriceRanges { get; set; }

        /// <summary>
        /// 商品属性
        /// </summary>
        public List<ProductFeatureList> ProductFeatureList { get; set; }

        /// <summary>
        /// 可售数量
        /// </summary>
        public string CanBookedAmount { get; set; }

        /// <summary>
        /// 已售数量
        /// </summary>
        public string SaledCount { get; set; }

        /// <summary>
        /// 是否支持混批（"true"/"false"）
        /// </summary>
        public string IsSupportMix { get; set; }

        /// <summary>
        /// 交易标记
        /// </summary>
        public OfferSign OfferSign { get; set; }

        /// <summary>
        /// 运费信息
        /// </summary>
        public FreightInfo FreightInfo { get; set; }

        /// <summary>
        /// 是否支持网上交易（"true"/"false"）
        /// </summary>
        public string IsOfferSupportOnlineTrade { get; set; }

        /// <summary>
        /// 是否加工定制（"true"/"false"）
        /// </summary>
        public string IsProcessing { get; set; }

        /// <summary>
        /// 评价星级
        /// </summary>
        public string RateAverageStarLevel { get; set; }
    }

    /// <summary>
    /// 一张主图
    /// </summary>
    public class ImageList
    {
        /// <summary>
        /// 原图地址
        /// </summary>
        public string OriginalImageURI { get; set; }
    }

    /// <summary>
    /// 一个销售属性
    /// </summary>
    public class SkuProp
    {
        /// <summary>
        /// 属性名，例如 颜色
        /// </summary>
        public string prop { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        public List<SkuPropValue> Value { get; set; }
    }

    /// <summary>
    /// 一个销售属性值
    /// </summary>
    public class SkuPropValue
    {
        /// <summary>
        /// 属性值名称，例如 红色
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 属性值的图片
        /// </summary>
        public string ImageUrl { get; set; }
    }

    /// <summary>
    /// 一档阶梯价格
    /// </summary>
    public class PriceRange
    {
        /// <summary>
        /// 起批数量
        /// </summary>
        public string Begin { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public string Price { get; set; }
    }

    /// <summary>
    /// 一个商品属性
    /// </summary>
    public class ProductFeatureList
    {
        /// <summary>
        /// 属性名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// 交易标记
    /// </summary>
    public class OfferSign
    {
        /// <summary>
        /// 是否按销售属性组合交易（"true"/"false"）
        /// </summary>
        public string IsSkuTradeSupported { get; set; }
    }

    /// <summary>
    /// 运费信息
    /// </summary>
    public class FreightInfo
    {
        /// <summary>
        /// 运费模板编号
        /// </summary>
        public string FreightTemplateId { get; set; }
    }

    /// <summary>
    /// PC页 iDetailData 的Json
    /// </summary>
    public class ItemAlibabaDetailData
    {
        /// <summary>
        /// 销售属性和价格
        /// </summary>
        public ItemAlibabaSku sku { get; set; }
    }

    /// <summary>
    /// iDetailData.sku
    /// </summary>
    public class ItemAlibabaSku
    {
        /// <summary>
        /// 可售数量
        /// </summary>
        public string canBookCount { get; set; }

        /// <summary>
        /// 已售数量
        /// </summary>
        public string saleCount { get; set; }

        /// <summary>
        /// 销售属性
        /// </summary>
        public List<SkuProp> skuProps { get; set; }

        /// <summary>
        /// 销售属性组合
        /// </summary>
        public object skuMap { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public string price { get; set; }

        /// <summary>
        /// 阶梯价格：每档为 [起批数量, 价格]
        /// </summary>
        public List<List<int>> priceRange { get; set; }

        /// <summary>
        /// 原始阶梯价格，有时代替 priceRange
        /// </summary>
        public List<List<int>> priceRangeOriginal { get; set; }
    }
}
