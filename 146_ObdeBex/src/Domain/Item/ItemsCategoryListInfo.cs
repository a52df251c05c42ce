/*
 * Maps one category record from XML: its id, its name, a parent id in pid, and a creation time
 * read as a DateTime.
 */
using System;
using System.Xml.Serialization;

namespace ObdeBex.Domain.Item
{
    [Serializable]
    public class ItemsCategoryListInfo : MObject
    {
        [XmlElement("id")]
        public long Id{get;set;}
        [XmlElement("name")]
        public string Name{get;set;}
        [XmlElement("pid")]
        public long Pid{get;set;}
        [XmlElement("created")]
        public DateTime Created{get;set;}
    }
}
