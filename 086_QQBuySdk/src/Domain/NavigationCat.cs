using System;
using System.Xml.Serialization;

namespace QQBuySdk.Domain
{
	/// <summary>
	/// NavigationCat Data Structure.
	/// </summary>
	[Serializable]
	
	public class NavigationCat
	{
		/// <summary>
		/// 商品目录编码
		/// </summary>
		[XmlElement("navigationId")]
		public string NavigationId { get; set; }

		/// <summary>
		/// 商品目录名字
		/// </summary>
		[XmlElement("navigationName")]
		public string NavigationName { get; set; }

		/// <summary>
		/// 是否分类,1：非分类，2：分类
		/// </summary>
		[XmlElement("isClass")]
		public int IsClass { get; set; }

		/// <summary>
		/// 该目录是否已过期，0：未过期，1：已过期
		/// </summary>
		[XmlElement("isPreDel")]
		public string IsPreDel { get; set; }

		/// <summary>
		/// 目录属性，见属性表
		/// </summary>
		[XmlElement("navProp")]
		public string NavProp { get; set; }

	}
}
