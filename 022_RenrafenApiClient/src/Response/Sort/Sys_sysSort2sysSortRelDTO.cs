using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort
{
	///<summary>
	/// 请求API的JSON数据的元素类型
	/// 二级商品类别
	///</summary>
	public class Sys_sysSort2sysSortRelDTO
	{
		/// <summary>
        ///系统商品类别关系
		/// </summary>
		[XmlElement("Id")]
		public int Id
		{
			// Maps the Id element of a mapping from a source category to a target category.
			get;
			set;
		}

		/// <summary>
        ///起始二级商品类别所属的二级类目id
		/// </summary>
		[XmlElement("Sourcesysid")]
		public int Sourcesysid
		{
			// Source side: the id of the owning second-level catalog.
			get;
			set;
		}

		/// <summary>
        ///起始二级商品类别
		/// </summary>
		[XmlElement("Sourcesortid")]
		public int Sourcesortid
		{
			// Source side: the second-level category id.
			get;
			set;
		}

		/// <summary>
        ///起始二级商品类别的keys
		/// </summary>
		[XmlElement("Sourcekeys")]
		public string Sourcekeys
		{
			// Source side: the category keys, kept as text.
			get;
			set;
		}

		/// <summary>
        ///目标二级商品类别所属的二级类目id
		/// </summary>
		[XmlElement("Targetsysid")]
		public int Targetsysid
		{
			// Target side: the id of the owning second-level catalog, paired with Sourcesysid.
			get;
			set;
		}

		/// <summary>
        ///目标二级商品类别
		/// </summary>
		[XmlElement("Targetsortid")]
		public int Targetsortid
		{
			// Target side: the category id that the source category maps to.
			get;
			set;
		}

		/// <summary>
        ///目标二级商品类别的keys
		/// </summary>
		[XmlElement("Targetkeys")]
		public string Targetkeys
		{
			// Target side: the keys, paired with Sourcekeys.
			get;
			set;
		}

		/// <summary>
        ///删除标记
		/// </summary>
		[XmlElement("Del")]
		public int Del
		{
			// Maps the Del element as an int flag. When it is missing the value stays 0.
			get;
			set;
		}

		/// <summary>
        ///Modifytime
		/// </summary>
		[XmlElement("Modifytime")]
		public DateTime Modifytime
		{
			get;
			set;
		}

	}
}
