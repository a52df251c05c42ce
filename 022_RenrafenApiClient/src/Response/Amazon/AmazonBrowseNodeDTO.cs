/*
 * XML-bound record of one Amazon browse node. Each property reads the element named in its
 * XmlElement attribute, Modifytime and Del carry change and deletion state, and a node refers to
 * its parent both by the Parentkey text and by the Parentid number.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Amazon
{
    /// <summary>
    /// 亚马逊浏览节点
    /// </summary>
    [Serializable]
    public class AmazonBrowseNodeDTO : BaseDTO
    {
        #region public属性

        /// <summary>
        /// Integer key of the node; the Parentid of a child is documented as the parent's primary
        /// key id.
        /// </summary>
        [XmlElement("Id")]
        public int Id
        { get; set; }

        /// <summary>
        /// 本结点标识
        /// </summary>
        [XmlElement("Keys")]
        public string Keys
        { get; set; }

        /// <summary>
        /// 本结点名称
        /// </summary>
        [XmlElement("Name")]
        public string Name
        { get; set; }

        /// <summary>
        /// 上级结点标识
        /// </summary>
        [XmlElement("Parentkey")]
        public string Parentkey
        { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime
        { get; set; }

        /// <summary>
        /// 类目层级（目前只有0,1,2,3层级）
        /// </summary>
        [XmlElement("Levels")]
        public int Levels
        { get; set; }

        /// <summary>
        /// 类目路径
        /// </summary>
        [XmlElement("Path")]
        public string Path
        { get; set; }

        /// <summary>
        /// 上级主键id
        /// </summary>
        [XmlElement("Parentid")]
        public int Parentid
        { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        [XmlElement("Del")]
        public int Del
        { get; set; }

        #endregion
    }
}
