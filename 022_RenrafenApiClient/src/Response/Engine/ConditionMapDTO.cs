using System;
using System.Xml.Serialization;


namespace Renrafen.ApiClient.Response.Engine
{
    /// <summary>
    /// 条件对应表返回
    /// </summary>
    [Serializable]
    public class ConditionMapDTO : BaseDTO
    {
        /// <summary>
        /// Id
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 属性内容类型
        /// </summary>
        [XmlElement("Contenttype")]
        public int Contenttype { get; set; }

        /// <summary>
        /// 条件名称
        /// </summary>
        [XmlElement("Conditionname")]
        public string Conditionname { get; set; }

        /// <summary>
        /// 条件代码
        /// </summary>
        [XmlElement("Conditioncode")]
        public string Conditioncode { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        [XmlElement("Datatype")]
        public int Datatype { get; set; }

        /// <summary>
        /// 枚举代码
        /// </summary>
        [XmlElement("Enumcode")]
        public string Enumcode { get; set; }

        /// <summary>
        /// 比较类型
        /// </summary>
        [XmlElement("Comparetype")]
        public int Comparetype { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
