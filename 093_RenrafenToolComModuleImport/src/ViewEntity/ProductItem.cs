namespace Renrafen.Tool.ComModule.Import.ViewEntity
{
    /// <summary>
    /// 数据包中一行转换成的商品记录
    /// </summary>
    public class ProductItem
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 平台ID
        /// </summary>
        public int SysId { get; set; }

        /// <summary>
        /// 在线商品编号
        /// </summary>
        public string OnlineKey { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 平台类目Key
        /// </summary>
        public string SortKey { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string validDate { get; set; }

        /// <summary>
        /// 商品描述
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public string ItemWeight { get; set; }

        /// <summary>
        /// 供货总量
        /// </summary>
        public int Amount { get; set; }

        /// <summary>
        /// 可售数量
        /// </summary>
        public int AmountOnSale { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int? Nums { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 价格区间(数量:价格)
        /// </summary>
        public string PriceRanges { get; set; }

        /// <summary>
        /// 是否支持网上交易
        /// </summary>
        public bool IsSupportOnlineTrade { get; set; }

        /// <summary>
        /// 是否支持混批
        /// </summary>
        public bool IsSupportMix { get; set; }

        /// <summary>
        /// 是否SKU信息
        /// </summary>
        public bool IsSkuOffer { get; set; }

        /// <summary>
        /// 是否规格报价
        /// </summary>
        public bool IsSkuTradeSupported { get; set; }

        /// <summary>
        /// 是否加工定制
        /// </summary>
        public bool IsProcessingOffer { get; set; }

        /// <summary>
        /// 是否图片授权
        /// </summary>
        public bool IsPicAuthOffer { get; set; }

        /// <summary>
        /// 是否价格授权
        /// </summary>
        public bool IsPriceAuthOffer { get; set; }

        /// <summary>
        /// 工具箱用户名
        /// </summary>
        public string RenrafenUserName { get; set; }

        /// <summary>
        /// 商品详情地址
        /// </summary>
        public string DetailUrl { get; set; }

        /// <summary>
        /// 京东分类
        /// </summary>
        public int JDSortId { get; set; }

        /// <summary>
        /// sku编号
        /// </summary>
        public string SkuCode { get; set; }

        /// <summary>
        /// sku信息
        /// </summary>
        public string SkuInfo { get; set; }

        /// <summary>
        /// 包装长
        /// </summary>
        public double Length { get; set; }

        /// <summary>
        /// 包装宽
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// 包装高
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 商品属性
        /// </summary>
        public string GoodsProperty { get; set; }

        /// <summary>
        /// 包装清单
        /// </summary>
        public string PackingList { get; set; }

        /// <summary>
        /// 店内分类
        /// </summary>
        public string SysSortName { get; set; }

        /// <summary>
        /// 售后服务
        /// </summary>
        public string AfterService { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarketPrice { get; set; }

        /// <summary>
        /// UPC编码
        /// </summary>
        public string UPCCode { get; set; }

        /// <summary>
        /// 销售属性别名
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// 特殊属性
        /// </summary>
        public string SpecialProperties { get; set; }

        /// <summary>
        /// 外部ID
        /// </summary>
        public string OutId { get; set; }

        /// <summary>
        /// 主图
        /// </summary>
        public string Photo { get; set; }

        /// <summary>
        /// 库存(原文)
        /// </summary>
        public string SubStock { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public string ProductImage { get; set; }

        /// <summary>
        /// 新旧程度（平台枚举值）
        /// </summary>
        public string NewOrOld { get; set; }

        /// <summary>
        /// 所在省
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 所在省名称
        /// </summary>
        public string ProvinceName { get; set; }

        /// <summary>
        /// 所在城市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 所在城市名称
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// 出售方式
        /// </summary>
        public string SellType { get; set; }

        /// <summary>
        /// 出售方式名称
        /// </summary>
        public string SellTypeName { get; set; }

        /// <summary>
        /// 上架方式
        /// </summary>
        public string OnSell { get; set; }
    }
}
