using System.Xml.Serialization;
using System;

using Renrafen.ApiClient.Response;


namespace Renrafen.ApiClient.Response.Size
{
    /// <summary>
    /// 尺寸明细返回
    /// </summary>
    [Serializable]
    public class SizeDetailDTO : BaseDTO
    {
        /// <summary>
        /// 明细ID
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 分组ID
        /// </summary>
        [XmlElement("SysId")]
        public int SysId { get; set; }

        /// <summary>
        /// 类型：标准服装尺寸表、标准鞋尺寸表，手工编辑
        /// </summary>
        [XmlElement("GroupType")]
        public string GroupType { get; set; }

        /// <summary>
        /// 分组线上ID
        /// </summary>
        [XmlElement("GroupOnlineID")]
        public string GroupOnlineID { get; set; }

        /// <summary>
        /// 分组KEY：row_A
        /// </summary>
        [XmlElement("GroupKey")]
        public string GroupKey { get; set; }

        /// <summary>
        /// 尺寸名称
        /// </summary>
        [XmlElement("SizeName")]
        public string SizeName { get; set; }

        /// <summary>
        /// 尺寸值
        /// </summary>
        [XmlElement("SizeValue")]
        public string SizeValue { get; set; }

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
