using System;

using Renrafen.ApiClient.Rop.SopToTop;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Size
{
	/// <summary>
	/// 尺码组表
	/// </summary>
	[Serializable]
	public class SizeGroupDTO : BaseDTO
	{
		/// <summary>
		/// 记录编号
		/// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

		/// <summary>
		/// 系统状态
		/// </summary>
        [XmlElement("SysId")]
        public int SysId { get; set; }

		/// <summary>
		/// 组类型
		/// </summary>
        [XmlElement("GroupType")]
        public string GroupType { get; set; }

		/// <summary>
		/// 组名
		/// </summary>
        [XmlElement("GroupName")]
        public string GroupName { get; set; }

		/// <summary>
		/// 组在商家后台ID
		/// </summary>
        [XmlElement("GroupOnlineID")]
        public string GroupOnlineID { get; set; }

		/// <summary>
		/// 组键值
		/// </summary>
        [XmlElement("GroupKey")]
        public string GroupKey { get; set; }

		/// <summary>
		/// 修改时间
		/// </summary>
        [XmlElement("modifyTime")]
        public DateTime ModifyTime { get; set; }

		/// <summary>
		/// 是否删除
		/// </summary>
        [XmlElement("del")]
        public int Del { get; set; }
	}
}
