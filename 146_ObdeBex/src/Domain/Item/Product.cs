/*
 * Carries the full detail of one item as a property bag under MObject: identity, titles, prices
 * and status, descriptive text, freight and stock settings, timestamps, and the nested parameter,
 * detail-module and SKU lists. Each property maps to a snake_case element through its XmlElement
 * attribute. The type holds no logic, validation or defaults beyond the CLR ones, so absent
 * numbers read as zero, strings and lists as null, and times as DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace ObdeBex.Domain.Item
{
    /// <summary>
    /// 商品详细信息
    /// </summary>
    [Serializable]
    public class Product : MObject
    {
        /// <summary>
        /// long because documented item IDs reach 200 billion, beyond the int range.
        /// </summary>
        private long goodsId;

        /// <summary>
        /// 商品的ID, 自动生成, 2000亿以内数值
        /// </summary>
        [XmlElement("goods_id")]
        public long GoodsId
        {
            get { return this.goodsId; }
            set { this.goodsId = value; }
        }

        private long twitterId;

        /// <summary>
        /// 厂商编码
        /// </summary>
        [XmlElement("twitter_id")]
        public long TwitterId
        {
            get { return this.twitterId; }
            set { this.twitterId = value; }
        }

        /// <summary>
        /// The shop ID is an int, unlike the long item and twitter IDs beside it.
        /// </summary>
        private int shopId;

        /// <summary>
        /// 店铺ID  , 平台所给合作伙伴唯一编码,
        /// </summary>
        [XmlElement("shop_id")]
        public int ShopId
        {
            get { return this.shopId; }
            set { this.shopId = value; }
        }

        private string goodsTitle;

        /// <summary>
        /// 商品标题
        /// </summary>
        [XmlElement("goods_title")]
        public string GoodsTitle
        {
            get { return this.goodsTitle; }
            set { this.goodsTitle = value; }
        }

        private string goodsSubtitle;

        /// <summary>
        /// 副标题
        /// </summary>
        [XmlElement("goods_subtitle")]
        public string GoodsSubtitle
        {
            get { return this.goodsSubtitle; }
            set { this.goodsSubtitle = value; }
        }

        private string goodsImg;

        /// <summary>
        /// 商品图片地址  , 主图的url地址
        /// </summary>
        [XmlElement("goods_img")]
        public string GoodsImg
        {
            get { return this.goodsImg; }
            set { this.goodsImg = value; }
        }

        private int goodsStatus;

        /// <summary>
        /// 商品状态  , -1审核驳回(修改) 1等待编辑 2编辑保存 4等待审核 10待售 11已售 20删除
        /// </summary>
        [XmlElement("goods_status")]
        public int GoodsStatus
        {
            get { return this.goodsStatus; }
            set { this.goodsStatus = value; }
        }

        private int saleNum;

        /// <summary>
        /// 销量
        /// </summary>
        [XmlElement("sale_num")]
        public int SaleNum
        {
            get { return this.saleNum; }
            set { this.saleNum = value; }
        }

        /// <summary>
        /// decimal keeps both this price and MaxPrice exact in base ten, so SKU price comparisons
        /// carry no binary rounding.
        /// </summary>
        private decimal goodsPrice;

        /// <summary>
        /// 商品的价格, 如果下安装了SKU, 实际商品价格是根据最低SKU动态返回的, 也可以做数据校验之用
        /// </summary>
        [XmlElement("goods_price")]
        public decimal GoodsPrice
        {
            get { return this.goodsPrice; }
            set { this.goodsPrice = value; }
        }

        private decimal maxPrice;

        /// <summary>
        /// 商品最高SKU价格
        /// </summary>
        [XmlElement("max_price")]
        public decimal MaxPrice
        {
            get { return this.maxPrice; }
            set { this.maxPrice = value; }
        }

        private long sortId;

        /// <summary>
        /// 推荐商品排序ID,
        /// </summary>
        [XmlElement("sort_id")]
        public long SortId
        {
            get { return this.sortId; }
            set { this.sortId = value; }
        }

        /// <summary>
        /// Categories arrive here as a single string, whereas ItemsListInfo maps the shop
        /// categories to a list of ItemShopCategory objects.
        /// </summary>
        private string shopCategorys;

        /// <summary>
        /// 商品分类列表
        /// </summary>
        [XmlElement("shop_categorys")]
        public string ShopCategorys
        {
            get { return this.shopCategorys; }
            set { this.shopCategorys = value; }
        }

        private string goodsDesc;

        /// <summary>
        /// 商品描述
        /// </summary>
        [XmlElement("goods_desc")]
        public string GoodsDesc
        {
            get { return this.goodsDesc; }
            set { this.goodsDesc = value; }
        }

        private string goodsNo;

        /// <summary>
        /// 商品外部编码
        /// </summary>
        [XmlElement("goods_no")]
        public string GoodsNo
        {
            get { return this.goodsNo; }
            set { this.goodsNo = value; }
        }

        /// <summary>
        /// Stored exactly as received; callers split it on the half-width comma to get individual
        /// tags.
        /// </summary>
        private string goodsTags;

        /// <summary>
        /// 标签列表, 标签用半角逗号隔开
        /// </summary>
        [XmlElement("goods_tags")]
        public string GoodsTags
        {
            get { return this.goodsTags; }
            set { this.goodsTags = value; }
        }

        /// <summary>
        /// Zero is the no-template value, which is also what the int holds when the element is
        /// absent.
        /// </summary>
        private int freightId;

        /// <summary>
        /// 运费模板id, 如果freight_id=0则不使用运费模版
        /// </summary>
        [XmlElement("freight_id")]
        public int FreightId
        {
            get { return this.freightId; }
            set { this.freightId = value; }
        }

        private int stockedType;

        /// <summary>
        /// 库存计数方式, 1 - 拍下减库存, 2-付款减库存
        /// </summary>
        [XmlElement("stocked_type")]
        public int StockedType
        {
            get { return this.stockedType; }
            set { this.stockedType = value; }
        }

        /// <summary>
        /// Non-nullable, so an absent creation time stays DateTime.MinValue rather than null; the
        /// same holds for goodsEtime.
        /// </summary>
        private DateTime goodsCtime;

        /// <summary>
        /// 商品创建时间
        /// </summary>
        [XmlElement("goods_ctime")]
        public DateTime GoodsCtime
        {
            get { return this.goodsCtime; }
            set { this.goodsCtime = value; }
        }

        private DateTime goodsEtime;

        /// <summary>
        /// 商品修改时间
        /// </summary>
        [XmlElement("goods_etime")]
        public DateTime GoodsEtime
        {
            get { return this.goodsEtime; }
            set { this.goodsEtime = value; }
        }

        /// <summary>
        /// Free-form text; nothing in this class parses or checks its content.
        /// </summary>
        private string styleParam;

        /// <summary>
        /// 自定义参数  , 主要为UI预留的存储介质。
        /// </summary>
        [XmlElement("style_param")]
        public string StyleParam
        {
            get { return this.styleParam; }
            set { this.styleParam = value; }
        }

        private IList<ProductGoodsParam> goodsParam;

        /// <summary>
        /// 商品属性集
        /// </summary>
        [XmlElement("goods_param")]
        public IList<ProductGoodsParam> GoodsParam
        {
            get { return this.goodsParam; }
            set { this.goodsParam = value; }
        }

        private IList<ProductGoodsDetail> goodsDetail;

        /// <summary>
        /// 详情模块
        /// </summary>
        [XmlElement("goods_detail")]
        public IList<ProductGoodsDetail> GoodsDetail
        {
            get { return this.goodsDetail; }
            set { this.goodsDetail = value; }
        }

        /// <summary>
        /// Each entry is a ProductSku carrying its own price, stock count, code and status.
        /// </summary>
        private IList<ProductSku> sku;

        /// <summary>
        /// SKU 信息
        /// </summary>
        [XmlElement("sku")]
        public IList<ProductSku> Sku
        {
            get { return this.sku; }
            set { this.sku = value; }
        }




    }
}
