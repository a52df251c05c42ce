/*
 * XML-serializable record returned by the upgrade interface. Each public property wraps a private
 * field and maps to the element named in its XmlElement attribute. String fields start as
 * string.Empty and DateTime fields as DateTime.MinValue. An object built without XML, or from XML
 * missing those elements, therefore yields empty strings rather than null.
 */
using System;

namespace Renrafen.ApiClient.Upgrade
{
    //升级接口返回
    /// <summary>
    /// 升级接口返回结构
    /// </summary>
    [Serializable()]
    public class Tool_productsInfo
    {
        /// <summary>
        /// Value-type backing fields start at 0 or false and keep that value when their element is
        /// absent.
        /// </summary>
        private int _id;
        /// <summary>
        /// Id
        /// </summary>
        [System.Xml.Serialization.XmlElement("Id")]
        public int Id
        {
            get { return _id; }
            // Setters store the value as given, with no range or null checks.
            set { _id = value; }
        }

        private int _types;
        /// <summary>
        /// Types
        /// </summary>
        [System.Xml.Serialization.XmlElement("Types")]
        public int Types
        {
            get { return _types; }
            set { _types = value; }
        }

        private int _pubScope;
        /// <summary>
        /// PubScope
        /// </summary>
        [System.Xml.Serialization.XmlElement("PubScope")]
        public int PubScope
        {
            get { return _pubScope; }
            set { _pubScope = value; }
        }

        /// <summary>
        /// Starts empty, so Name is not null unless something assigns null explicitly.
        /// </summary>
        private string _name = string.Empty;
        /// <summary>
        /// Name
        /// </summary>
        [System.Xml.Serialization.XmlElement("Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _code = string.Empty;
        /// <summary>
        /// Code
        /// </summary>
        [System.Xml.Serialization.XmlElement("Code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// XmlSerializer reads a byte[] element as base64 text and writes it back the same way.
        /// </summary>
        private byte[] _pic;
        /// <summary>
        /// Pic
        /// </summary>
        [System.Xml.Serialization.XmlElement("Pic")]
        public byte[] Pic
        {
            // The getter returns the stored array itself, so a caller's changes to its contents
            // show in this object.
            get { return _pic; }
            set { _pic = value; }
        }

        private string _summary = string.Empty;
        /// <summary>
        /// Summary
        /// </summary>
        [System.Xml.Serialization.XmlElement("Summary")]
        public string Summary
        {
            get { return _summary; }
            set { _summary = value; }
        }

        private string _description = string.Empty;
        /// <summary>
        /// Description
        /// </summary>
        [System.Xml.Serialization.XmlElement("Description")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private bool _isrecommend;
        /// <summary>
        /// Isrecommend
        /// </summary>
        [System.Xml.Serialization.XmlElement("Isrecommend")]
        public bool Isrecommend
        {
            get { return _isrecommend; }
            set { _isrecommend = value; }
        }

        private string _indexurl = string.Empty;
        /// <summary>
        /// Indexurl
        /// </summary>
        [System.Xml.Serialization.XmlElement("Indexurl")]
        public string Indexurl
        {
            get { return _indexurl; }
            set { _indexurl = value; }
        }

        private bool _ispub;
        /// <summary>
        /// Ispub
        /// </summary>
        [System.Xml.Serialization.XmlElement("Ispub")]
        public bool Ispub
        {
            get { return _ispub; }
            set { _ispub = value; }
        }

        /// <summary>
        /// DateTime cannot be null, so DateTime.MinValue is what remains when no Pubtime element
        /// was read.
        /// </summary>
        private DateTime _pubtime = DateTime.MinValue;
        /// <summary>
        /// Pubtime
        /// </summary>
        [System.Xml.Serialization.XmlElement("Pubtime")]
        public DateTime Pubtime
        {
            get { return _pubtime; }
            set { _pubtime = value; }
        }

        /// <summary>
        /// Same rule as Pubtime: DateTime.MinValue means no Modifytime value was supplied.
        /// </summary>
        private DateTime _modifytime = DateTime.MinValue;
        /// <summary>
        /// Modifytime
        /// </summary>
        [System.Xml.Serialization.XmlElement("Modifytime")]
        public DateTime Modifytime
        {
            get { return _modifytime; }
            set { _modifytime = value; }
        }

        /// <summary>
        /// Usecount is a 32-bit int; an XML value outside Int32 range fails deserialization.
        /// </summary>
        private int _usecount;
        /// <summary>
        /// Usecount
        /// </summary>
        [System.Xml.Serialization.XmlElement("Usecount")]
        public int Usecount
        {
            get { return _usecount; }
            set { _usecount = value; }
        }

        private string _company = string.Empty;
        /// <summary>
        /// Company
        /// </summary>
        [System.Xml.Serialization.XmlElement("Company")]
        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }

        private string _chargemode = string.Empty;
        /// <summary>
        /// Chargemode
        /// </summary>
        [System.Xml.Serialization.XmlElement("Chargemode")]
        public string Chargemode
        {
            get { return _chargemode; }
            set { _chargemode = value; }
        }

        private int _del;
        /// <summary>
        /// Del
        /// </summary>
        [System.Xml.Serialization.XmlElement("Del")]
        public int Del
        {
            get { return _del; }
            set { _del = value; }
        }

        /// <summary>
        /// Newver is kept as plain text; this class neither parses nor compares it.
        /// </summary>
        private string _newver = string.Empty;
        /// <summary>
        /// Newver
        /// </summary>
        [System.Xml.Serialization.XmlElement("Newver")]
        public string Newver
        {
            get { return _newver; }
            set { _newver = value; }
        }

    }

}
