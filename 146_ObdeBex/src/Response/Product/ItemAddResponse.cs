/*
 * Models the add-item reply as nested objects: the response element holds an item element, and the
 * item's ID, alias and detail URL are all kept as strings.
 */
using System;
using System.Xml.Serialization;
namespace ObdeBex.Response.Product
{
	/// <summary>
	/// ItemAddResponse.
	/// </summary>
	public class ItemAddResponse : MResponse
	{
		[XmlElement("response")]		
		public  ItemAddResponseChlid Response{ get; set; }
		
	}

	public class ItemAddResponseChlid{
		[XmlElement("item")]
		public Item Item{ get; set; }
	}

	public class Item{
		[XmlElement("item_id")]
		public String ItemId{ get; set; }

		/// <summary>
		/// 发布后的商品文件相对路径
		/// </summary>				
		[XmlElement("alias")]
		public String Alias{ get; set; }
		
		/// <summary>
		/// 发布后的商品的短地址	
		/// </summary>		
		[XmlElement("detail_url")]
		public String DetailUrl{ get; set; }

	}
}
