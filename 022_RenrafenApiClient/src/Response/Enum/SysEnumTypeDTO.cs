using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Enum
{
    /// <summary>
    /// Enum type row; Del is an integer flag while Issys and Needrel are bools, so the XML must
    /// carry matching forms.
    /// </summary>
    [Serializable]
    public class SysEnumTypeDTO : BaseDTO
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 枚举类型码
        /// </summary>
        [XmlElement("Enumtypecode")]
        public string Enumtypecode { get; set; }

        /// <summary>
        /// 枚举类型名称
        /// </summary>
        [XmlElement("Enumtypename")]
        public string Enumtypename { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [XmlElement("Remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 是否系统枚举类型
        /// </summary>
        [XmlElement("Issys")]
        public bool Issys { get; set; }

        /// <summary>
        /// 是否需要关联
        /// </summary>
        [XmlElement("Needrel")]
        public bool Needrel { get; set; }

        /// <summary>
        /// 是否已删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
