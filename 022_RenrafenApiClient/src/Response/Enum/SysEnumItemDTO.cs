using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Enum
{
	///<summary>
	/// 请求API的JSON数据的元素类型
	/// 枚举值表
	///</summary>
	[Serializable()]
	public class SysEnumItemDTO : BaseDTO
	{
		/// <summary>
        ///主键
		/// </summary>
		[XmlElement("Id")]
		public int Id
		{
			// Maps the Id element. When it is missing the value stays 0.
			get;
			set;
		}

		/// <summary>
        ///所属枚举类型编码
		/// </summary>
		[XmlElement("Enumtypecode")]
		public string Enumtypecode
		{
			// Maps the Enumtypecode element, which groups the items belonging to one enum type.
			get;
			set;
		}

		/// <summary>
        ///枚举值名称
		/// </summary>
		[XmlElement("Enumitemname")]
		public string Enumitemname
		{
			get;
			set;
		}

		/// <summary>
        ///枚举值
		/// </summary>
		[XmlElement("Value")]
		public string Value
		{
			// The value is a string, so numeric enum values arrive as text and are not parsed
			// here.
			get;
			set;
		}

		/// <summary>
        ///排序
		/// </summary>
		[XmlElement("Sequence")]
		public int Sequence
		{
			// Maps the Sequence element, which gives the display order. When it is missing the
			// value stays 0.
			get;
			set;
		}

		/// <summary>
        ///备注
		/// </summary>
		[XmlElement("Remark")]
		public string Remark
		{
			get;
			set;
		}

		/// <summary>
        ///最后修改时间
		/// </summary>
		[XmlElement("Modifytime")]
		public DateTime Modifytime
		{
			get;
			set;
		}

		/// <summary>
        ///是否系统枚举
		/// </summary>
		[XmlElement("Issys")]
		public bool Issys
		{
			// Maps the Issys element. When it is missing the value stays false.
			get;
			set;
		}

		/// <summary>
        ///删除标记
		/// </summary>
		[XmlElement("Del")]
		public int Del
		{
			// Maps the Del element. It is an int flag, not a bool.
			get;
			set;
		}

	}
}
