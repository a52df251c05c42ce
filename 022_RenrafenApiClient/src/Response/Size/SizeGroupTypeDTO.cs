using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Size
{
	///<summary>
	/// 请求API的JSON数据的元素类型
	/// 尺寸类型表
	///</summary>
	[Serializable()]
	public class SizeGroupTypeDTO : BaseDTO
	{
		/// <summary>
        ///ID
		/// </summary>
		[XmlElement("Id")]
		public int Id
		{
			// Maps the Id element.
			get;
			set;
		}

		/// <summary>
        ///体系ID
		/// </summary>
		[XmlElement("SysId")]
		public int SysId
		{
			get;
			set;
		}

		/// <summary>
        ///代表名
		/// </summary>
		[XmlElement("Name")]
		public string Name
		{
			get;
			set;
		}

		/// <summary>
        ///编码
		/// </summary>
		[XmlElement("Code")]
		public string Code
		{
			get;
			set;
		}

		/// <summary>
        ///修改时间
		/// </summary>
		[XmlElement("modifyTime")]
		public DateTime ModifyTime
		{
			// The element name modifyTime is lowercase at the start, unlike the other DTOs, and it
			// must match the server output.
			get;
			set;
		}

		/// <summary>
        ///删除标记
		/// </summary>
		[XmlElement("del")]
		public int Del
		{
			// The element name del is lowercase and must match the server output.
			get;
			set;
		}

	}
}
