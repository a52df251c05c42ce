/*
 * Maps an XML category listing. The response element holds a categories array, and each Categorie
 * in it can nest further Categorie items under sub_categories, forming a tree.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ObdeBex.Response.Category
{
    public class ItemCategroiesGetResponse : MResponse
    {
        [XmlElement("response")]
        public ItemCategroiesGetResponseChild Response { get; set; }
    }
    /// <summary>
    /// The array wrapper and each item element are both named categories, so the XML holds
    /// categories elements inside a categories element.
    /// </summary>
    public class ItemCategroiesGetResponseChild
    {
        /// <summary>
        /// 结果
        /// 
        /// </summary>
        [XmlArray("categories")]
        [XmlArrayItem("categories")]
        public IList<Categorie> Categories { get; set; }
    }

    /// <summary>
    /// A recursive node in which Cid is a long but ParentCid is an int. IsParent marks a node that
    /// has children, and those children are listed in SubCategories, whose wrapper and items are
    /// both named sub_categories.
    /// </summary>
    public class Categorie
    {
        /// <summary>
        /// 分类id
        ///  
        /// </summary>
        [XmlElement("cid")]
        public long Cid { get; set; }

        /// <summary>
        /// 父类别id
        /// 
        /// </summary>
        [XmlElement("parent_cid")]
        public int ParentCid { get; set; }

        /// <summary>
        /// 分类名称
        /// 
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// true表示还有子类别
        ///
        ///
        /// </summary>
        [XmlElement("is_parent")]
        public bool IsParent { get; set; }

        /// <summary>
        /// 子类别，包含cid,父类目cid,name,is_parent
        /// 
        /// </summary>
        [XmlArray("sub_categories")]
        [XmlArrayItem("sub_categories")]        
        public IList<Categorie> SubCategories { get; set; }
    }
}
