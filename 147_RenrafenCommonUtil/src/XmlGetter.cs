/*
 * Walks an XmlDocument along a path of element names separated by dots, starting at the root
 * element. GetSelectedNode does the walk one level at a time. GetSelectedNodeChildren builds on it
 * and copies the found node's child list into an array.
 */
using System.Xml;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 按路径读取XML文档的节点。路径为从根元素起用"."连接的元素名，如"root"、"root.updateTime"
    /// </summary>
    public class XmlGetter
    {
        private XmlDocument doc;

        /// <summary>
        /// 构造读取给定文档的对象
        /// </summary>
        /// <param name="doc">XML文档</param>
        public XmlGetter(XmlDocument doc)
        {
            // The document is held as given; a null document is allowed and makes every lookup
            // return null.
            this.doc = doc;
        }

        /// <summary>
        /// 路径所指的节点；没有该节点时为null
        /// </summary>
        /// <param name="path">从根元素起用"."连接的元素名</param>
        public XmlNode GetSelectedNode(string path)
        {
            if (this.doc == null || this.doc.DocumentElement == null || string.IsNullOrEmpty(path))
            {
                return null;
            }
            // Names are compared with ordinal, case-sensitive equality, and an element whose name
            // contains '.' cannot be reached.
            string[] names = path.Split('.');
            XmlNode node = this.doc.DocumentElement;
            // The first name must be the root element itself, so 'root.updateTime' works and
            // 'updateTime' alone returns null.
            if (node.Name != names[0])
            {
                return null;
            }
            for (int i = 1; i < names.Length && node != null; i++)
            {
                XmlNode child = null;
                // At each level only the first child element with the matching name is followed;
                // if none matches, node becomes null, the loop stops and null is returned.
                foreach (XmlNode item in node.ChildNodes)
                {
                    if (item.NodeType == XmlNodeType.Element && item.Name == names[i])
                    {
                        child = item;
                        break;
                    }
                }
                node = child;
            }
            return node;
        }

        /// <summary>
        /// 路径所指节点的子节点；没有该节点时为null
        /// </summary>
        /// <param name="path">从根元素起用"."连接的元素名</param>
        public XmlNode[] GetSelectedNodeChildren(string path)
        {
            XmlNode node = this.GetSelectedNode(path);
            if (node == null)
            {
                return null;
            }
            // Every child node type is copied, including text and comments. A node with no
            // children gives an empty array, which is different from the null returned for a path
            // that is not found.
            XmlNode[] children = new XmlNode[node.ChildNodes.Count];
            for (int i = 0; i < children.Length; i++)
            {
                children[i] = node.ChildNodes[i];
            }
            return children;
        }
    }
}
