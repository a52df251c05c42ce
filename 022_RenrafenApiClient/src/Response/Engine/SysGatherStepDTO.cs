/*
 * Record for one gather step, filled by XmlSerializer from response XML and derived from BaseDTO.
 * Each property maps to the child element named in its XmlElement attribute. Elements missing from
 * the XML leave their property at the type default: false, 0, null or DateTime.MinValue.
 */
using Renrafen.ApiClient.Response;
using System;

namespace Renrafen.ApiClient.Response.Engine
{
    /// <summary>
    /// Element names are given explicitly in the attributes. Renaming a C# property therefore does
    /// not change the XML it reads, but editing an attribute string does.
    /// </summary>
    [Serializable()]
    public class SysGatherStepDTO : BaseDTO
    {
        /// <summary>
        /// Downloadframes
        /// </summary>
        [System.Xml.Serialization.XmlElement("Downloadframes")]
        public bool Downloadframes
        {
            // Boolean elements must hold xsd:boolean text such as true, false, 1 or 0; any other
            // text makes deserialization fail.
            get;
            set;
        }

        /// <summary>
        /// Downloadimage
        /// </summary>
        [System.Xml.Serialization.XmlElement("Downloadimage")]
        public bool Downloadimage
        {
            get;
            set;
        }

        /// <summary>
        /// Indexnum
        /// </summary>
        [System.Xml.Serialization.XmlElement("Indexnum")]
        public int Indexnum
        {
            // Integer elements must parse as Int32; an empty element fails deserialization instead
            // of giving 0.
            get;
            set;
        }

        /// <summary>
        /// Overtimedefaultstep
        /// </summary>
        [System.Xml.Serialization.XmlElement("Overtimedefaultstep")]
        public int Overtimedefaultstep
        {
            get;
            set;
        }

        /// <summary>
        /// Parentid
        /// </summary>
        [System.Xml.Serialization.XmlElement("Parentid")]
        public int Parentid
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
            // A string element that is present but empty gives an empty string, while a missing
            // element leaves null.
            get;
            set;
        }

        /// <summary>
        /// Urlfullmatch
        /// </summary>
        [System.Xml.Serialization.XmlElement("Urlfullmatch")]
        public bool Urlfullmatch
        {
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
        /// Ispub
        /// </summary>
        [System.Xml.Serialization.XmlElement("Ispub")]
        public bool Ispub
        {
            get;
            set;
        }

        /// <summary>
        /// Pubtime
        /// </summary>
        [System.Xml.Serialization.XmlElement("Pubtime")]
        public DateTime Pubtime
        {
            // DateTime elements are read in XML date-time format, not in the current culture's
            // format.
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
        /// Parentopeid
        /// </summary>
        [System.Xml.Serialization.XmlElement("Parentopeid")]
        public int Parentopeid
        {
            get;
            set;
        }

        /// <summary>
        /// Contenttype
        /// </summary>
        [System.Xml.Serialization.XmlElement("Contenttype")]
        public int Contenttype
        {
            get;
            set;
        }

        /// <summary>
        /// Opeaftersteploaded
        /// </summary>
        [System.Xml.Serialization.XmlElement("Opeaftersteploaded")]
        public int Opeaftersteploaded
        {
            get;
            set;
        }

        /// <summary>
        /// Dataopetype
        /// </summary>
        [System.Xml.Serialization.XmlElement("Dataopetype")]
        public int Dataopetype
        {
            get;
            set;
        }

        /// <summary>
        /// Clearcache
        /// </summary>
        [System.Xml.Serialization.XmlElement("Clearcache")]
        public bool Clearcache
        {
            get;
            set;
        }

        /// <summary>
        /// Id
        /// </summary>
        [System.Xml.Serialization.XmlElement("Id")]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Sysid
        /// </summary>
        [System.Xml.Serialization.XmlElement("Sysid")]
        public int Sysid
        {
            get;
            set;
        }

    }
}
