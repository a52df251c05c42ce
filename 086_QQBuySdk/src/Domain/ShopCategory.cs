using System;
using System.Xml.Serialization;

namespace QQBuySdk.Domain
{
	/// <summary>
	/// ShopCategory Data Structure.
	/// </summary>
	[Serializable]
	public class ShopCategory
	{
		/// <summary>
		/// 分类ID
		/// </summary>
		[XmlElement("categoryId")]
		public long CategoryId { get; set; }

		/// <summary>
		/// 父分类ID，0为顶级分类
		/// </summary>
		[XmlElement("pcategoryId")]
		public long PcategoryId { get; set; }

		/// <summary>
		/// 分类名称
		/// </summary>
		[XmlElement("categoryName")]
		public string CategoryName { get; set; }
	}
}
