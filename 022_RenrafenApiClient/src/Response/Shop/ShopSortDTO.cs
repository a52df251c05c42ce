/*
 * XML-mapped shop sort record: integer Id, Shopid and Parentid plus a Sortname string, each bound
 * to an element of the same name and casing.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Shop
{
    /// <summary>
    /// 店铺分类
    /// </summary>
    [Serializable]
    public class ShopSortDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }

        [XmlElement("Shopid")]
        public int Shopid { get; set; }

        [XmlElement("Parentid")]
        public int Parentid { get; set; }

        /// <summary>
        /// No default is set, so Sortname stays null when the element is absent.
        /// </summary>
        [XmlElement("Sortname")]
        public string Sortname { get; set; }
    }
}
