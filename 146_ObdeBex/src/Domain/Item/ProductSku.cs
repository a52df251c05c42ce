/*
 * Describes one SKU of an item as a property bag under MObject. It holds the SKU ID, color and
 * size meta IDs with their names and values, price, stock count, SKU code, status and two
 * timestamps. Each property maps to the element named in its XmlElement attribute, and nothing in
 * the type validates the values.
 */
using System;
using System.Xml.Serialization;
namespace ObdeBex.Domain.Item
{
	/// <summary>
	/// SKU 信息
	/// </summary>
    [Serializable]
    public class ProductSku : MObject
    {
		
		
		/// <summary>
		/// IDs are long, in line with the item IDs in Product.
		/// </summary>
		private long skuId;

        /// <summary>
        /// SKUID
        /// </summary>
        [XmlElement("sku_id")]
        public long SkuId
        {
            get { return this.skuId; }
            set { this.skuId = value; }
        }
		
		
		private long colorMetaId;

        /// <summary>
        /// 颜色元素ID
        /// </summary>
        [XmlElement("color_meta_id")]
        public long ColorMetaId
        {
            get { return this.colorMetaId; }
            set { this.colorMetaId = value; }
        }
		
		
		private long sizeMetaId;

        /// <summary>
        /// 尺寸元素ID
        /// </summary>
        [XmlElement("size_meta_id")]
        public long SizeMetaId
        {
            get { return this.sizeMetaId; }
            set { this.sizeMetaId = value; }
        }
		
		
		private decimal price;

        /// <summary>
        /// sku商品价格
        /// </summary>
        [XmlElement("price")]
        public decimal Price
        {
            get { return this.price; }
            set { this.price = value; }
        }
		
		
		/// <summary>
		/// Stock count as an int; a negative value is not rejected here.
		/// </summary>
		private int repertory;

        /// <summary>
        /// sku商品对应库存
        /// </summary>
        [XmlElement("repertory")]
        public int Repertory
        {
            get { return this.repertory; }
            set { this.repertory = value; }
        }
		
		
		private string skuNo;

        /// <summary>
        /// 商品SKU编码
        /// </summary>
        [XmlElement("sku_no")]
        public string SkuNo
        {
            get { return this.skuNo; }
            set { this.skuNo = value; }
        }
		
		
		/// <summary>
		/// Any int is stored; only 0 and 1 carry the documented meaning.
		/// </summary>
		private int status;

        /// <summary>
        /// 商品SKU状态。取值范围：0：无效；1：有效
        /// </summary>
        [XmlElement("status")]
        public int Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
		
		
		/// <summary>
		/// Non-nullable DateTime, so an absent value reads as DateTime.MinValue; the same holds for
		/// ctime below.
		/// </summary>
		private DateTime etime;

        [XmlElement("etime")]
        public DateTime Etime
        {
            get { return this.etime; }
            set { this.etime = value; }
        }
		
		
		private DateTime ctime;

        [XmlElement("ctime")]
        public DateTime Ctime
        {
            get { return this.ctime; }
            set { this.ctime = value; }
        }
		
		
		private string colorName;

        /// <summary>
        /// sku商品对应颜色
        /// </summary>
        [XmlElement("color_name")]
        public string ColorName
        {
            get { return this.colorName; }
            set { this.colorName = value; }
        }
		
		
		private string color;

        /// <summary>
        /// sku商品颜色属性值
        /// </summary>
        [XmlElement("color")]
        public string Color
        {
            get { return this.color; }
            set { this.color = value; }
        }
		
		
		private string sizeName;

        /// <summary>
        /// sku商品对应尺寸
        /// </summary>
        [XmlElement("size_name")]
        public string SizeName
        {
            get { return this.sizeName; }
            set { this.sizeName = value; }
        }
		
		
		/// <summary>
		/// The size value is a decimal, so it holds only numbers, while SizeName holds free text.
		/// </summary>
		private decimal size;

        /// <summary>
        /// sku商品尺寸属性值
        /// </summary>
        [XmlElement("size")]
        public decimal Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

    }
}
