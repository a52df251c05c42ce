/*
 * Holds one delivery template read from XML, with each property bound to a snake_case element such
 * as template_id or fee_list on top of the MObject base. The default flag is kept as an int and
 * the default charge as a string, so callers convert them themselves.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ObdeBex.Domain.Logistics
{
    /// <summary>
    /// Serializable only affects binary and runtime serialization; the XML binding comes from the
    /// XmlElement attributes alone.
    /// </summary>
    [Serializable]
    public class DeliveryTemplates : MObject
    {
        ///<summary>
        /// ID
        ///</summary>
        [XmlElement("template_id")]
        public int TemplateId { get; set; }

        ///<summary>
        /// name
        ///</summary>
        [XmlElement("name")]
        public string Name { get; set; }

        ///<summary>
        /// isDefault
        ///</summary>
        [XmlElement("is_default")]
        public int IsDefault { get; set; }

        ///<summary>
        /// DefaultCharge
        ///</summary>
        [XmlElement("default_charge")]
        public string DefaultCharge { get; set; }

        ///<summary>
        /// Created
        ///</summary>    
        [XmlElement("created")]
        public DateTime Created { get; set; }

        ///<summary>
        /// Modified
        ///</summary> 
        [XmlElement("modified")]
        public DateTime Modified { get; set; }

        /// <summary>
        /// FeeList
        /// </summary>
        [XmlElement("fee_list")]
        public IList<TopFee> FeeList { get; set; }
    }
}
