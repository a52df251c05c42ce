/*
 * Defines the XML-serialization shape of a category list reply. The MResponse subclass holds a
 * response element, whose child object holds a list of Categories, each with an integer id and a
 * string name.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;

namespace ObdeBex.Response.Category
{
    ///<summary>
    ///ItemCategoriesPromoionsGetResponse.
    ///</summary>
    public class ItemCategoriesPromoionsGetResponse : MResponse
    {
        ///<summary>
        ///response
        ///</summary>
        [XmlElement("response")]
        public ItemCategoriesPromoionsGetResponseChild Response
        {
            get { return this.response; }
            set { this.response = value; }
        }
        private ItemCategoriesPromoionsGetResponseChild response;
    }

    public class ItemCategoriesPromoionsGetResponseChild
    {
        /// <summary>
        /// The array and each of its items share the name categories, so the expected XML is an
        /// outer categories element wrapping one inner categories element per entry, each inner one
        /// holding id and name.
        /// </summary>
        [XmlArray("categories"), XmlArrayItem("categories")]
        public IList<Categories> Categories
        {
            get { return this.categories; }
            set { this.categories = value; }
        }
        private IList<Categories> categories;
    }

    public class Categories
    {
        /// <summary>
        /// 分类编号
        /// </summary>
        [XmlElement("id")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        /// <summary>
        /// Stays 0 when the id element is absent, because the serializer leaves an int at its
        /// default.
        /// </summary>
        private int id;
        /// <summary>
        /// 分类名称
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        private string name;
    }
}
