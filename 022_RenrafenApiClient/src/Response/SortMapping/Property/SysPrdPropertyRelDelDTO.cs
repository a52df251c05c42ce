using System;
using Renrafen.ApiClient.Rop.SopToTop;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.SortMapping.Property
{
	/// <summary>
	/// 属性关系更新表数据
	/// </summary>
	[Serializable]
	public class SysPrdPropertyRelDelDTO
	{
		/// <summary>
		/// 记录编号
		/// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

		/// <summary>
		/// 系统分类编号
		/// </summary>
        [XmlElement("Syssortid")]
        public int Syssortid { get; set; }

		/// <summary>
		/// 产品分类编号
		/// </summary>
        [XmlElement("Prdproid")]
        public int Prdproid { get; set; }

		/// <summary>
		/// 系统属性编号
		/// </summary>
        [XmlElement("Sysproid")]
        public int Sysproid { get; set; }

		/// <summary>
		/// 修改时间
		/// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

	}
}
