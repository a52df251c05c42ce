/*
 * Record deserialized from XML by XmlSerializer and derived from BaseDTO; each property is read
 * from the child element named in its XmlElement attribute.
 */
using System;
using Renrafen.ApiClient.Response;

namespace Renrafen.ApiClient.Response.Ship
{
    /// <summary>
    /// 快递公司
    /// </summary>
    [Serializable()]
    public class SysShipCompanyDTO : BaseDTO
    {
        /// <summary>
        /// Id
        /// </summary>
        [System.Xml.Serialization.XmlElement("Id")]
        public int Id
        {
            // Integer and DateTime elements must be well-formed when present; a missing one leaves
            // 0 or DateTime.MinValue.
            get;
            set;
        }

        /// <summary>
        /// Name
        /// </summary>
        [System.Xml.Serialization.XmlElement("Name")]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Modifytime
        /// </summary>
        [System.Xml.Serialization.XmlElement("Modifytime")]
        public DateTime Modifytime
        {
            get;
            set;
        }

        /// <summary>
        /// Del
        /// </summary>
        [System.Xml.Serialization.XmlElement("Del")]
        public int Del
        {
            get;
            set;
        }

        /// <summary>
        /// Url
        /// </summary>
        [System.Xml.Serialization.XmlElement("Url")]
        public string Url
        {
            // String elements left out of the XML stay null rather than empty.
            get;
            set;
        }

        /// <summary>
        /// RegMailNo
        /// </summary>
        [System.Xml.Serialization.XmlElement("RegMailNo")]
        public string RegMailNo
        {
            get;
            set;
        }

        /// <summary>
        /// Code
        /// </summary>
        [System.Xml.Serialization.XmlElement("Code")]
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// Kd100CompanyId
        /// </summary>
        [System.Xml.Serialization.XmlElement("Kd100CompanyId")]
        public string Kd100CompanyId
        {
            // Kd100CompanyId is typed as a string, so any text in that element is kept exactly as
            // read.
            get;
            set;
        }
    }
}
