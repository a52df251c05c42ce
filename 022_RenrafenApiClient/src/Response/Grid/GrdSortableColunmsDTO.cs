/*
 * Serializable grid column record read by XmlSerializer, one element per property with matching
 * names, describing a sortable column by grid Id, table and field name, display name, remark,
 * modify time, deletion flag and sort order.
 */
using System;
using System.Xml.Serialization;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Response.Grid
{
    [Serializable]
    /// <summary>
    /// 表格可排序列表
    /// </summary>
    public class GrdSortableColunmsDTO : BaseDTO
    {
        /// <summary>
        /// A public parameterless constructor lets XmlSerializer create the object before it fills
        /// properties from elements.
        /// </summary>
        public GrdSortableColunmsDTO()
        { }
        #region Model
        /// <summary>
        /// Id
        /// </summary>
        [XmlElement("Id")]
        public int Id
        {
            set;
            get;
        }
        /// <summary>
        /// 表格Id
        /// </summary>
        [XmlElement("Gridviewid")]
        public int Gridviewid
        {
            set;
            get;
        }
        /// <summary>
        /// 表名
        /// </summary>
        [XmlElement("Tablename")]
        public string Tablename
        {
            set;
            get;
        }
        /// <summary>
        /// 字段名
        /// </summary>
        [XmlElement("Fieldname")]
        public string Fieldname
        {
            set;
            get;
        }
        /// <summary>
        /// 字段显示名
        /// </summary>
        [XmlElement("Fieldshowname")]
        public string Fieldshowname
        {
            set;
            get;
        }
        /// <summary>
        /// 备注
        /// </summary>
        [XmlElement("Remark")]
        public string Remark
        {
            set;
            get;
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime
        {
            // A missing Modifytime element leaves the property at DateTime.MinValue, the type
            // default.
            set;
            get;
        }
        /// <summary>
        /// 是否删除
        /// </summary>
        [XmlElement("Del")]
        public int Del
        {
            // Del is an int, not a bool, so its element text has to parse as an integer.
            set;
            get;
        }
        /// <summary>
        /// 排序序号
        /// </summary>
        [XmlElement("Sequence")]
        public int Sequence
        {
            // Missing Sequence, Id, Gridviewid or Del elements leave 0, so a 0 here cannot be told
            // apart from an absent value.
            set;
            get;
        }
        #endregion Model
    }
}
