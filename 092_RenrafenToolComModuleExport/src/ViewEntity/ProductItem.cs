using System;

namespace Renrafen.Tool.ComModule.Export.ViewEntity
{
    /// <summary>
    /// 导出包中的一条商品记录(由sp_item等表读出，再由各平台的导出服务填写导出格式的字段)
    /// </summary>
    public class ProductItem
    {
        /// <summary>
        /// 商品ID(sp_item.id)
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 平台分类ID
        /// </summary>
        public int SysSortId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 在线商品编号
        /// </summary>
        public string OnlineKey { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 出售方式
        /// </summary>
        public string SellType { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int Nums { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 加价幅度
        /// </summary>
        public string PriceRise { get; set; }

        /// <summary>
        /// 新旧程度
        /// </summary>
        public string NewOrOld { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string validDate { get; set; }

        /// <summary>
        /// 上架方式
        /// </summary>
        public string OnSell { get; set; }

        /// <summary>
        /// 上架日期
        /// </summary>
        public DateTime OnSellDate { get; set; }

        /// <summary>
        /// 上架时
        /// </summary>
        public string OnSellHour { get; set; }

        /// <summary>
        /// 上架分
        /// </summary>
        public string OnSellMin { get; set; }

        /// <summary>
        /// 省份编码
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 城市编码
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 省份名称
        /// </summary>
        public string ProvinceName { get; set; }

        /// <summary>
        /// 城市名称
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// 运费方式
        /// </summary>
        public string ShipWay { get; set; }

        /// <summary>
        /// 是否使用运费模板
        /// </summary>
        public string UseShipTpl { get; set; }

        /// <summary>
        /// 运费模板ID
        /// </summary>
        public int ShipTplId { get; set; }

        /// <summary>
        /// 平邮费用
        /// </summary>
        public decimal ShipSlow { get; set; }

        /// <summary>
        /// 快递费用
        /// </summary>
        public decimal ShipFast { get; set; }

        /// <summary>
        /// EMS费用
        /// </summary>
        public decimal ShipEMS { get; set; }

        /// <summary>
        /// 导出用的运费方式
        /// </summary>
        public string ActualShipWay { get; set; }

        /// <summary>
        /// 导出用的运费模板
        /// </summary>
        public string ActualShipTpl { get; set; }

        /// <summary>
        /// 导出用的平邮费用
        /// </summary>
        public string ActualShipSlow { get; set; }

        /// <summary>
        /// 导出用的快递费用
        /// </summary>
        public string ActualShipFast { get; set; }

        /// <summary>
        /// 导出用的EMS费用
        /// </summary>
        public string ActualShipEMS { get; set; }

        /// <summary>
        /// 限购件数
        /// </summary>
        public int LimitNums { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayType { get; set; }

        /// <summary>
        /// 是否门票
        /// </summary>
        public string IsTicket { get; set; }

        /// <summary>
        /// 是否保修
        /// </summary>
        public string IsRepair { get; set; }

        /// <summary>
        /// 是否自动重发
        /// </summary>
        public string IsAutoPub { get; set; }

        /// <summary>
        /// 是否包退换
        /// </summary>
        public string IsReturn { get; set; }

        /// <summary>
        /// 是否橱窗推荐
        /// </summary>
        public string IsRmd { get; set; }

        /// <summary>
        /// 商品描述
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 无线描述
        /// </summary>
        public string Wirelessdesc { get; set; }

        /// <summary>
        /// 平台分类Key
        /// </summary>
        public string ProductSortKeys { get; set; }

        /// <summary>
        /// 商品属性(导出格式)
        /// </summary>
        public string PropertyValue { get; set; }

        /// <summary>
        /// 销售属性(导出格式)
        /// </summary>
        public string SellProperty { get; set; }

        /// <summary>
        /// 第1张图片
        /// </summary>
        public string Photo1 { get; set; }

        /// <summary>
        /// 第2张图片
        /// </summary>
        public string Photo2 { get; set; }

        /// <summary>
        /// 第3张图片
        /// </summary>
        public string Photo3 { get; set; }

        /// <summary>
        /// 第4张图片
        /// </summary>
        public string Photo4 { get; set; }

        /// <summary>
        /// 第5张图片
        /// </summary>
        public string Photo5 { get; set; }

        /// <summary>
        /// 阿里巴巴产品ID
        /// </summary>
        public string Offerid { get; set; }

        /// <summary>
        /// 阿里巴巴标题
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// 阿里巴巴类目
        /// </summary>
        public string Postcategryid { get; set; }

        /// <summary>
        /// 阿里巴巴产品图片
        /// </summary>
        public string ImageList { get; set; }

        /// <summary>
        /// 发货地
        /// </summary>
        public string Sendgoodsid { get; set; }

        /// <summary>
        /// 运费模板
        /// </summary>
        public string Freighttemplateid { get; set; }

        /// <summary>
        /// 信息有效期
        /// </summary>
        public string Termofferprocess { get; set; }

        /// <summary>
        /// 产品详情
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// 详情补充
        /// </summary>
        public string DetailsSub { get; set; }

        /// <summary>
        /// 产品属性
        /// </summary>
        public string ProductFeatureList { get; set; }

        /// <summary>
        /// SKU属性
        /// </summary>
        public string Skuarray { get; set; }

        /// <summary>
        /// 单位重量
        /// </summary>
        public string Productunitweight { get; set; }

        /// <summary>
        /// 供货总量
        /// </summary>
        public string Amount { get; set; }

        /// <summary>
        /// 可售数量
        /// </summary>
        public string Amountonsale { get; set; }

        /// <summary>
        /// 价格区间
        /// </summary>
        public string Priceranges { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public string Unitprice { get; set; }

        /// <summary>
        /// 是否支持网上交易
        /// </summary>
        public string Isoffersupportonlinetrade { get; set; }

        /// <summary>
        /// 是否支持混批
        /// </summary>
        public string Issupportmix { get; set; }

        /// <summary>
        /// 是否SKU信息
        /// </summary>
        public string Isskuoffer { get; set; }

        /// <summary>
        /// 是否规格报价
        /// </summary>
        public string Isskutradesupported { get; set; }

        /// <summary>
        /// 是否加工定制
        /// </summary>
        public string IsProcessingOffer { get; set; }

        /// <summary>
        /// 是否图片授权(1/0)
        /// </summary>
        public string IsPicAuthOffer { get; set; }

        /// <summary>
        /// 是否价格授权(1/0)
        /// </summary>
        public string isPriceAuthOffer { get; set; }
    }
}
