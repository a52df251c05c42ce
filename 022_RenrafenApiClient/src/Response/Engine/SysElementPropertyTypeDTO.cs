/*
 * XML-mapped record of one element property type. Each property is bound by XmlElement to a fixed
 * element name, so the element names, not the C# names, must match the incoming XML.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Engine
{
    ///<summary>
    /// 节点类型表，定义节点分为哪些基本类型
    ///</summary>
    [Serializable()]
    public class SysElementPropertyTypeDTO : BaseDTO
    {
        /// <summary>
        ///ID
        /// </summary>
        [XmlElement("Id")]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        ///节点属性类型
        /// </summary>
        [XmlElement("Name")]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        ///节点属性类型code
        /// </summary>
        [XmlElement("Code")]
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        ///modifytime
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime
        {
            // XmlSerializer reads this as an xs:dateTime string; other formats fail
            // deserialization, and a missing element leaves DateTime.MinValue.
            get;
            set;
        }

        /// <summary>
        ///1node 2value
        /// </summary>
        [XmlElement("Types")]
        public int Types
        {
            get;
            set;
        }

    }
}
