/*
 * Loads one XML file when the object is constructed and keeps the parsed XmlDocument for later
 * lookups. GetXmlConfigs finds the first element that has the given tag name anywhere in the
 * document and returns the text of each of its child elements, in order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 读取XML设置文件，如工具记下的访问过的网址：&lt;urlAddress&gt;&lt;option&gt;网址&lt;/option&gt;…&lt;/urlAddress&gt;
    /// </summary>
    public class XmlConfigUtil
    {
        private XmlDocument doc;

        /// <summary>
        /// 读入设置文件；文件不存在或不是XML时抛出异常
        /// </summary>
        /// <param name="xmlFilePath">文件路径</param>
        public XmlConfigUtil(string xmlFilePath)
        {
            this.doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the file loads.
            this.doc.XmlResolver = null;
            // Load errors propagate out of the constructor, so an instance always holds a parsed
            // document.
            this.doc.Load(xmlFilePath);
        }

        /// <summary>
        /// 第一个名为nodeName的元素下各子元素的文字，按文件中的顺序；没有该元素时为空数组
        /// </summary>
        /// <param name="nodeName">元素名</param>
        public string[] GetXmlConfigs(string nodeName)
        {
            // The tag search is case-sensitive and covers the whole document, not only the
            // children of the root; only nodes[0] is read.
            XmlNodeList nodes = this.doc.GetElementsByTagName(nodeName);
            if (nodes.Count <= 0)
            {
                return new string[0];
            }
            List<string> values = new List<string>();
            foreach (XmlNode child in nodes[0].ChildNodes)
            {
                // Comments, whitespace and loose text under the element are skipped; InnerText
                // joins all the text inside a child, including text in nested elements.
                if (child.NodeType == XmlNodeType.Element)
                {
                    values.Add(child.InnerText);
                }
            }
            return values.ToArray();
        }
    }
}
