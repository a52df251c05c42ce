/*
 * XML-mapped tool sort record that uses explicit backing fields, so defaults can be set: strings
 * start empty and the time starts at DateTime.MinValue. Each property only passes its value
 * through to its field, with no validation or change logic. Element names match the property
 * names.
 */
using System;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// Tool_sort 工具分类
    /// </summary>
    [Serializable]
    public class Tool_sort
    {
        /// <summary>
        /// The public parameterless constructor lets XmlSerializer create instances. It does
        /// nothing else, so all starting state comes from the field initializers.
        /// </summary>
        public Tool_sort()
        { }
        #region Model
        private int _id;
        /// <summary>
        /// The string fields start as empty strings, so a record whose XML omits Code, Name or
        /// Parentcode yields "" rather than null.
        /// </summary>
        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _parentcode = string.Empty;
        private int _parentid;
        private int _levels;
        /// <summary>
        /// DateTime.MinValue is also the default for DateTime, so this initializer changes nothing
        /// at runtime.
        /// </summary>
        private DateTime _modifytime = DateTime.MinValue;
        private int _del;
        [XmlElement("Id")]
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 分类code
        /// </summary>
        [XmlElement("Code")]
        public string Code
        {
            // The setter accepts null, so the empty-string default only holds until something
            // assigns null.
            set { _code = value; }
            get { return _code; }
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        [XmlElement("Name")]
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 父分类code
        /// </summary>
        [XmlElement("Parentcode")]
        public string Parentcode
        {
            set { _parentcode = value; }
            get { return _parentcode; }
        }
        /// <summary>
        /// Parentid and Parentcode are stored separately, and nothing here keeps them consistent.
        /// </summary>
        [XmlElement("Parentid")]
        public int Parentid
        {
            set { _parentid = value; }
            get { return _parentid; }
        }
        /// <summary>
        /// 分类级数
        /// </summary>
        [XmlElement("Levels")]
        public int Levels
        {
            // Any int is accepted; no range is enforced.
            set { _levels = value; }
            get { return _levels; }
        }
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
