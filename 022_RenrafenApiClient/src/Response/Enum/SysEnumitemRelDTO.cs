using System;
using Renrafen.ApiClient.Rop.SopToTop;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Enum
{
	/// <summary>
	/// 系统枚举对应关系表
	/// </summary>
	[Serializable]
	public class SysEnumitemRelDTO : BaseDTO
	{
		/// <summary>
		/// 商营宝枚举编号
		/// </summary>
        [XmlElement("Enumitemid")]
        public int Enumitemid { get; set; }

		/// <summary>
		/// 系统枚举编号
		/// </summary>
        [XmlElement("Sysenumitemid")]
        public int Sysenumitemid { get; set; }

		/// <summary>
		/// 修改时间
		/// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

		/// <summary>
		/// 是否删除
		/// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }
	}
}
