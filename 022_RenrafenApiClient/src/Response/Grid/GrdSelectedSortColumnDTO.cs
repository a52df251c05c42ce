using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Grid
{
    /// <summary>
    /// 排序列
    /// </summary>
    [Serializable]
    public class GrdSelectedSortColumnDTO:BaseDTO
    {
        /// <summary>
        /// 排序方向
        /// 1表示降序,0表升序
        /// </summary>
        [XmlElement("Sorttype")]
        public int Sorttype { get; set; }

        /// <summary>
        /// 排序列
        /// </summary>
        [XmlElement("Sequence")]
        public int Sequence { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [XmlElement("Remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }

        /// <summary>
        /// 主键
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// gridview表外键
        /// </summary>
        [XmlElement("Gridviewid")]
        public int Gridviewid { get; set; }

        /// <summary>
        /// sortablecolunms表主键
        /// </summary>
        [XmlElement("Sortablecolunmsid")]
        public int Sortablecolunmsid { get; set; }

        /// <summary>
        /// 数据表名
        /// </summary>
        [XmlElement("Tablename")]
        public string Tablename { get; set; }

        /// <summary>
        /// 列名字
        /// </summary>
        [XmlElement("Fieldname")]
        public string Fieldname { get; set; }

        /// <summary>
        /// 列显示名
        /// </summary>
        [XmlElement("Fieldshowname")]
        public string Fieldshowname { get; set; }
    }
}
