/*
 * Row linking a product code to a sort code, with an id, modify time and Del value. XmlSerializer
 * fills it through properties over private fields.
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
    /// Tool_productSort
    /// </summary>
    [Serializable]
    public class Tool_productSort
    {
        public Tool_productSort()
        { }
        #region Model
        private int _id;
        /// <summary>
        /// _del backs Del and starts at 0.
        /// </summary>
        private int _del;
        [XmlElement("Id")]
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 产品code
        /// </summary>
        private string _Productcode = string.Empty;
        /// <summary>
        /// Productcode starts as an empty string, so a row without this element reads as an empty
        /// string, not null.
        /// </summary>
        [XmlElement("Productcode")]
        public string Productcode
        {
            set { _Productcode = value; }
            get { return _Productcode; }
        }
        /// <summary>
        /// 对应的分类code
        /// </summary>
        private string _Sortcode = string.Empty;
        /// <summary>
        /// Sortcode has the same empty-string start as Productcode.
        /// </summary>
        [XmlElement("Sortcode")]
        public string Sortcode
        {
            set { _Sortcode = value; }
            get { return _Sortcode; }
        }
        /// <summary>
        /// MinValue stays when no Modifytime element arrives.
        /// </summary>
        private DateTime _modifytime = DateTime.MinValue;
        [XmlElement("Modifytime")]
        public DateTime Modifytime
        {
            set { _modifytime = value; }
            get { return _modifytime; }
        }
        [XmlElement("Del")]
        public int Del
        {
            set { _del = value; }
            get { return _del; }
        }
        #endregion Model

    }
}
