/*
 * Response carrying seven lists read from XML: properties, property values, custom properties and
 * product-property relations, plus delete lists for properties, property values and relations.
 * Each list sits in its own container element, whose children use the item name given in
 * XmlArrayItem. The class derives from BaseResponseForSop.
 */
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Response.SortMapping.Property;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    [Serializable()]
    public class GetUpdateSysPropertyListBySortIdResponse : BaseResponseForSop
    {
        [System.Xml.Serialization.XmlArray("PropertyList")]
        [System.Xml.Serialization.XmlArrayItem("Property")]
        public List<SysSysPropertyDTO> PropertyList
        {
            // A list whose container element is missing stays null, so check it before iterating;
            // an empty container gives an empty list.
            get;
            set;
        }

        /// <summary>
        /// Inside PropertyDelList, child elements with any name other than PropertyDel are not read
        /// into the list.
        /// </summary>
        [System.Xml.Serialization.XmlArray("PropertyDelList")]
        [System.Xml.Serialization.XmlArrayItem("PropertyDel")]
        public List<SysSysPropertyDelDTO> PropertyDelList
        {
            get;
            set;
        }
 
        [System.Xml.Serialization.XmlArray("PropertyValueList")]
        [System.Xml.Serialization.XmlArrayItem("PropertyValue")]
        public List<SysSysPropertyValueDTO> PropertyValueList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlArray("PropertyValueDelList")]
        [System.Xml.Serialization.XmlArrayItem("PropertyValueDel")]
        public List<SysSysPropertyValueDelDTO> PropertyValueDelList
        {
            get;
            set;
        }
     
        [System.Xml.Serialization.XmlArray("CustomPropertyList")]
        [System.Xml.Serialization.XmlArrayItem("CustomProperty")]
        public List<SysCustomPropertyDTO> CustomPropertyList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlArray("PrdPropertyRelList")]
        [System.Xml.Serialization.XmlArrayItem("PrdPropertyRel")]
        public List<SysPrdPropertyRelDTO> PrdPropertyRelList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlArray("PrdPropertyRelDelList")]
        [System.Xml.Serialization.XmlArrayItem("PrdPropertyRelDel")]
        public List<SysPrdPropertyRelDelDTO> PrdPropertyRelDelList
        {
            get;
            set;
        }  
    }
}
