/*
 * XML-mapped record for removed default values: five integer ids plus a modification time, each
 * bound by XmlElement to a fixed name. The names mix case, such as "PrdPropertyid" beside
 * "Prdpropertyvalueid", and matching is case-sensitive, so they must stay exactly as written.
 * Missing elements leave ids at 0.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    ///<summary>
    /// 请求API的JSON数据的元素类型
    /// 商品默认值已经删除的信息表 
    ///</summary>
    [Serializable()]
    public class SysProductDefaultValueDelDTO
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
        ///productdefaultvalueid
        /// </summary>
        [XmlElement("Productdefaultvalueid")]
        public int Productdefaultvalueid
        {
            get;
            set;
        }

        /// <summary>
        ///sortid
        /// </summary>
        [XmlElement("Sortid")]
        public int Sortid
        {
            get;
            set;
        }

        /// <summary>
        ///PrdPropertyid
        /// </summary>
        [XmlElement("PrdPropertyid")]
        public int PrdPropertyid
        {
            get;
            set;
        }

        /// <summary>
        ///prdpropertyvalueid
        /// </summary>
        [XmlElement("Prdpropertyvalueid")]
        public int Prdpropertyvalueid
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
            get;
            set;
        }

    }
}
