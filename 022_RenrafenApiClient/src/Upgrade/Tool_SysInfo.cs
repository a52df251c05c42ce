/*
 * Row pairing a tool, by code and name, with a supported system id and a modify time.
 * XmlSerializer fills it through properties over private fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// Tool_SysInfo 工具软件支持的系统
    /// </summary>
    [Serializable]
    public class Tool_SysInfo
    {
        public Tool_SysInfo()
        { }
        #region Model
        /// <summary>
        /// _id and _sysid start at 0; their properties appear further down among the others.
        /// </summary>
        private int _id;
        private int _sysid;
        [XmlElement("Id")]
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Toolcode and Toolname start as empty strings, so a row without them reads as an empty
        /// string rather than null.
        /// </summary>
        private string _toolcode = string.Empty;
        [XmlElement("Toolcode")]
        public string Toolcode
        {
            set { _toolcode = value; }
            get { return _toolcode; }
        }
        private string _toolname = string.Empty;
        [XmlElement("Toolname")]
        public string Toolname
        {
            set { _toolname = value; }
            get { return _toolname; }
        }
        [XmlElement("Sysid")]
        public int Sysid
        {
            set { _sysid = value; }
            get { return _sysid; }
        }
        /// <summary>
        /// Starts at DateTime.MinValue, which stays if no Modifytime element arrives.
        /// </summary>
        private DateTime _modifytime = DateTime.MinValue;
        [XmlElement("Modifytime")]
        public DateTime Modifytime
        {
            set { _modifytime = value; }
            get { return _modifytime; }
        }
        #endregion Model

    }
}
