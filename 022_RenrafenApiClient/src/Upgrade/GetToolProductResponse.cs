/*
 * Upgrade reply bundling tool data: supported systems, product sorts, sorts, relations, product
 * info and publish-scope users. Each list is an XmlArray wrapper of item elements, and the reply
 * also has a LastUpdateTime string.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Upgrade
{
    [Serializable]
    public class GetToolProductResponse : BaseResponseForUpgrade
    {
        public GetToolProductResponse() { }

        /// <summary>
        /// Any list whose wrapper element is missing stays null, so callers must check before
        /// looping.
        /// </summary>
        [XmlArray("Tool_SysInfoList")]
        [XmlArrayItem("Tool_SysInfo")]
        public Tool_SysInfo[] Tool_SysInfoList;

        /// <summary>
        /// Kept as raw text; no date parsing happens here.
        /// </summary>
        [XmlElement("LastUpdateTime")]
        public string LastUpdateTime;

        [XmlArray("Tool_productSortList")]
        [XmlArrayItem("Tool_productSort")]
        public Tool_productSort[] Tool_productSortList;

        [XmlArray("Tool_sortList")]
        [XmlArrayItem("Tool_sort")]
        public Tool_sort[] Tool_sortList;

        [XmlArray("Tool_relList")]
        [XmlArrayItem("Tool_rel")]
        public Tool_rel[] Tool_relList;

        [XmlArray("Tool_productsInfoList")]
        [XmlArrayItem("Tool_productsInfo")]
        public Tool_productsInfo[] Tool_productsInfoList;

        [XmlArray("Tool_pubScopUserList")]
        [XmlArrayItem("Tool_pubScopUser")]
        public Tool_pubScopUser[] Tool_pubScopUserList;
    }
}
