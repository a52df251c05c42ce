using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Address
{
    /// <summary>
    /// 省市地区数据结构类
    /// </summary>
    [Serializable]
    public class AddressDTO : BaseDTO
    {
        /// <summary>
        /// 数据库ID
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        [XmlElement("Parentid")]
        public int Parentid { get; set; }

        /// <summary>
        /// 上级地址名称
        /// </summary>
        [XmlElement("Parent")]
        public string Parent { get; set; }

        /// <summary>
        /// 地址区号
        /// </summary>
        [XmlElement("Addrcode")]
        public string Addrcode { get; set; }

        /// <summary>
        /// 省市区名称
        /// </summary>
        [XmlElement("Address")]
        public string Address { get; set; }

        /// <summary>
        /// 地区等级
        /// </summary>
        [XmlElement("Levels")]
        public int Levels { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 地区热度
        /// </summary>
        [XmlElement("Orders")]
        public int Orders { get; set; }
        /// <summary>
        /// 删除:0否 1是
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }



    }
}
