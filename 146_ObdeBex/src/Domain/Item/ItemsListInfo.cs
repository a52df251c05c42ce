/*
 * Holds one entry of an item list result as a plain property bag under MObject. Each private field
 * backs a property whose XmlElement attribute names the element it maps to under XmlSerializer.
 * Nested SKU stock and shop category entries come as lists of separate types, and lists that are
 * never set stay null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace ObdeBex.Domain.Item
{
	   /// <summary>
	   /// 商品列表查询
	   /// </summary>
       [Serializable]
	   public class ItemsListInfo : MObject { 
		
		/// <summary>
		/// Identifiers are long; GoodsId documents values up to 200 billion, well above the int
		/// limit of about 2.1 billion.
		/// </summary>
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
		
		
		private string goodsImg;

        /// <summary>
        /// 商品图片地址
        /// </summary>
        [XmlElement("goods_img")]
        public string GoodsImg
        {
            get { return this.goodsImg; }
            set { this.goodsImg = value; }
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
		/// decimal keeps prices exact in base ten, so a value such as 0.1 is not rounded the way a
		/// double would round it.
		/// </summary>
		private decimal goodsPrice;

        /// <summary>
        /// 商品的价格, 如果下安装了SKU, 实际商品价格是根据最低SKU动态返回的
        /// </summary>
        [XmlElement("goods_price")]
        public decimal GoodsPrice
        {
            get { return this.goodsPrice; }
            set { this.goodsPrice = value; }
        }
		
		
		/// <summary>
		/// The field accepts any int, so a code outside the documented set passes through without a
		/// check.
		/// </summary>
		private int goodsStatus;

        /// <summary>
        /// 商品状态:-1审核驳回1等待编辑2编辑保存4等待审核10待售11已售20删除
        /// </summary>
        [XmlElement("goods_status")]
        public int GoodsStatus
        {
            get { return this.goodsStatus; }
            set { this.goodsStatus = value; }
        }
		
		
		private int saleNum;

        /// <summary>
        /// 平台生成的真实销量,
        /// </summary>
        [XmlElement("sale_num")]
        public int SaleNum
        {
            get { return this.saleNum; }
            set { this.saleNum = value; }
        }
		
		
		private long goodsFirstCatalog;

        /// <summary>
        /// 商品类型,默认->0:长文模板 1 视频模板 2:X页卡文 3：普通模板
        /// </summary>
        [XmlElement("goods_first_catalog")]
        public long GoodsFirstCatalog
        {
            get { return this.goodsFirstCatalog; }
            set { this.goodsFirstCatalog = value; }
        }
		
		
		private long goodsCatalog;

        /// <summary>
        /// 商品目录
        /// </summary>
        [XmlElement("goods_catalog")]
        public long GoodsCatalog
        {
            get { return this.goodsCatalog; }
            set { this.goodsCatalog = value; }
        }
		
		
		/// <summary>
		/// With XmlElement on a list, XmlSerializer reads and writes each item as a repeated stock
		/// element with no wrapper element around them.
		/// </summary>
		private IList<ItemStock> stock;

        /// <summary>
        /// sku信息
        /// </summary>
        [XmlElement("stock")]
        public IList<ItemStock> Stock
        {
            get { return this.stock; }
            set { this.stock = value; }
        }
		
		
		/// <summary>
		/// Unlike the snake_case names elsewhere in this class, this element is named ShopCategory,
		/// so incoming data must use that exact casing to map here.
		/// </summary>
		private IList<ItemShopCategory> shopCategory;

        /// <summary>
        /// 店铺标签
        /// </summary>
        [XmlElement("ShopCategory")]
        public IList<ItemShopCategory> ShopCategory
        {
            get { return this.shopCategory; }
            set { this.shopCategory = value; }
        }
		
		
		/// <summary>
		/// Nothing here restricts the value to the documented codes; any int is stored as given.
		/// </summary>
		private int stockedType;

        /// <summary>
        /// 0：拍下减库存  1：支付减库存
        /// </summary>
        [XmlElement("stocked_type")]
        public int StockedType
        {
            get { return this.stockedType; }
            set { this.stockedType = value; }
        }

	}

}
