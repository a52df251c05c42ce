/*
 * Product inquiry record as it appears in XML. It holds the question (title, content, asker,
 * date), the reply (reContent, reDate), status integers and the product concerned. The element
 * names are camelCase to match the payload.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 商品咨询
    /// </summary>
    [Serializable]
    public class ProductAsk
    {
        [XmlElement("id")]
        public int Id;
        [XmlElement("title")]
        public string Title;
        [XmlElement("userName")]
        public string UserName;
        [XmlElement("content")]
        public string Content;
        [XmlElement("reContent")]
        public string ReContent;
        [XmlElement("crtDate")]
        public string CrtDate;
        [XmlElement("reDate")]
        public string ReDate;
        /// <summary>
        /// Status values are kept as integers; their meaning is set by the server.
        /// </summary>
        [XmlElement("isDone")]
        public int IsDone;
        [XmlElement("isCheck")]
        public int IsCheck;
        [XmlElement("sendPoints")]
        public int SendPoints;
        [XmlElement("productCode")]
        public string ProductCode;
        [XmlElement("productName")]
        public string ProductName;
    }
}
