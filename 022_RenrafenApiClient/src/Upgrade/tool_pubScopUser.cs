/*
 * Holds one record read from the Id, Toolcode and AllowUserName XML elements. The two strings
 * start as string.Empty, so an instance whose XML lacks those elements reads them as empty rather
 * than null.
 */
using System;
using System.Web;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Upgrade
{
    [Serializable]
    public class Tool_pubScopUser
    {
        private int _id;
        private String _toolcode = string.Empty;
        private String _allowUserName = string.Empty;

        [XmlElement("Id")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [XmlElement("Toolcode")]
        public String Toolcode
        {
            get { return _toolcode; }
            set { _toolcode = value; }
        }

        [XmlElement("AllowUserName")]
        public String AllowUserName
        {
            get { return _allowUserName; }
            set { _allowUserName = value; }
        }
    }
}
