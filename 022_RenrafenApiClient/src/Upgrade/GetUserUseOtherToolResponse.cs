using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Upgrade
{
	/// <summary>
	/// 获取用户使用其他工具列表响应类型
	/// </summary>
    [Serializable()]
	public class GetUserUseOtherToolResponse : BaseResponseForUpgrade
	{
		/// <summary>
		/// 正在使用其它工具产品列表
		/// </summary>
		[XmlArray("ToolProductList")]
		[XmlArrayItem("ToolProduct")]
		public ToolProduct[] ToolProductList;

	}
}
