using System.Collections.Generic;
using System.Xml.Serialization;
using QQBuySdk.Domain;

namespace QQBuySdk.Response
{
	/// <summary>
	/// GetShopCategoryResponse：店铺的全部分类
	/// </summary>
	public class GetShopCategoryResponse : QQBuyResponse
	{
		/// <summary>
		/// 分类列表
		/// </summary>
		[XmlArray("categoryList")]
		[XmlArrayItem("shopCategory")]
		public List<ShopCategory> CategoryList { get; set; }
	}
}
