// Stand-in for the MSHTML document that csExWB's cEXWB hands out: the interop interfaces of
// IfacesEnumsStructsClasses over an HtmlAgilityPack document parsed from the page's HTML. Scripts
// are not run: execScript returns nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using IfacesEnumsStructsClasses;

namespace csExWB
{
    /// <summary>
    /// 页面文档（HtmlAgilityPack 解析）
    /// </summary>
    internal class HtmlDom : IHTMLDocument2, IHTMLDocument3, IHTMLWindow2
    {
        private readonly HtmlDocument _doc;
        private readonly string _url;

        public HtmlDom(string html, string url)
        {
            _doc = new HtmlDocument();
            _doc.LoadHtml(html ?? string.Empty);
            _url = url;
        }

        /// <summary>
        /// The page's HTML as it stands now (element edits included).
        /// </summary>
        public string Html
        {
            get { return _doc.DocumentNode.OuterHtml; }
        }

        public IHTMLElement body
        {
            get { return Element.Wrap(_doc.DocumentNode.SelectSingleNode("//body"), this); }
        }

        public string title
        {
            get
            {
                HtmlNode node = _doc.DocumentNode.SelectSingleNode("//title");
                return node == null ? string.Empty : HtmlEntity.DeEntitize(node.InnerText).Trim();
            }
        }

        public string url
        {
            get { return _url; }
        }

        public IHTMLElementCollection all
        {
            get { return new ElementCollection(_doc.DocumentNode.Descendants().Where(n => n.NodeType == HtmlNodeType.Element), this); }
        }

        public IHTMLElementCollection links
        {
            get { return new ElementCollection(_doc.DocumentNode.Descendants().Where(n => (n.Name == "a" || n.Name == "area") && n.Attributes["href"] != null), this); }
        }

        public IHTMLElementCollection images
        {
            get { return new ElementCollection(_doc.DocumentNode.Descendants("img"), this); }
        }

        public IHTMLWindow2 parentWindow
        {
            get { return this; }
        }

        public IHTMLElement getElementById(string v)
        {
            return Element.Wrap(_doc.GetElementbyId(v), this);
        }

        public IHTMLElementCollection getElementsByTagName(string v)
        {
            return new ElementCollection(_doc.DocumentNode.Descendants(v.ToLowerInvariant()), this);
        }

        /// <summary>
        /// Does nothing in this stub, unlike MSHTML, where window.scrollTo scrolls the page to the
        /// given position.
        /// </summary>
        public void scrollTo(int x, int y)
        {
        }

        public object execScript(string code, string language)
        {
            return null;
        }
    }

    /// <summary>
    /// 页面元素
    /// </summary>
    internal class Element : IHTMLElement, IHTMLElement2
    {
        protected readonly HtmlNode Node;
        private readonly HtmlDom _dom;

        protected Element(HtmlNode node, HtmlDom dom)
        {
            Node = node;
            _dom = dom;
        }

        public static IHTMLElement Wrap(HtmlNode node, HtmlDom dom)
        {
            if (node == null)
            {
                return null;
            }
            // Only input elements get a typed wrapper here, while MSHTML hands out a tag-specific
            // object for every element, so casting to another element interface, such as that of
            // an anchor, fails in this stub.
            return node.Name == "input" ? new InputElement(node, dom) : new Element(node, dom);
        }

        public string innerHTML
        {
            get { return Node.InnerHtml; }
            set { Node.InnerHtml = value ?? string.Empty; }
        }

        public string innerText
        {
            get { return HtmlEntity.DeEntitize(Node.InnerText); }
            set
            {
                Node.RemoveAllChildren();
                Node.AppendChild(Node.OwnerDocument.CreateTextNode(HtmlDocument.HtmlEncode(value ?? string.Empty)));
            }
        }

        public string outerHTML
        {
            get { return Node.OuterHtml; }
        }

        public string tagName
        {
            get { return Node.Name.ToUpperInvariant(); }
        }

        public string id
        {
            get { return Node.Id; }
            set { Node.Id = value; }
        }

        public string className
        {
            get { return Node.GetAttributeValue("class", string.Empty); }
            set { Node.SetAttributeValue("class", value); }
        }

        public IHTMLElement parentElement
        {
            get { return Node.ParentNode == null || Node.ParentNode.NodeType != HtmlNodeType.Element ? null : Wrap(Node.ParentNode, _dom); }
        }

        public object children
        {
            get { return new ElementCollection(Node.ChildNodes.Where(n => n.NodeType == HtmlNodeType.Element), _dom); }
        }

        public object all
        {
            get { return new ElementCollection(Node.Descendants().Where(n => n.NodeType == HtmlNodeType.Element), _dom); }
        }

        public object document
        {
            get { return _dom; }
        }

        public object getAttribute(string strAttributeName, int lFlags)
        {
            HtmlAttribute attribute = Node.Attributes[strAttributeName];
            return attribute == null ? null : HtmlEntity.DeEntitize(attribute.Value);
        }

        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags)
        {
            Node.SetAttributeValue(strAttributeName, AttributeValue == null ? string.Empty : AttributeValue.ToString());
        }

        public bool removeAttribute(string strAttributeName, int lFlags)
        {
            if (Node.Attributes[strAttributeName] == null)
            {
                return false;
            }
            Node.Attributes.Remove(strAttributeName);
            return true;
        }

        /// <summary>
        /// Does nothing in this stub; in MSHTML click fires the element's click event and runs its
        /// default action, such as following a link.
        /// </summary>
        public void click()
        {
        }

        public IHTMLElementCollection getElementsByTagName(string v)
        {
            return new ElementCollection(Node.Descendants(v.ToLowerInvariant()), _dom);
        }
    }

    /// <summary>
    /// 输入框元素
    /// </summary>
    internal class InputElement : Element, IHTMLInputElement
    {
        public InputElement(HtmlNode node, HtmlDom dom)
            : base(node, dom)
        {
        }

        public string type
        {
            get { return Node.GetAttributeValue("type", "text"); }
            set { Node.SetAttributeValue("type", value); }
        }

        public string value
        {
            get { return HtmlEntity.DeEntitize(Node.GetAttributeValue("value", string.Empty)); }
            set { Node.SetAttributeValue("value", value); }
        }

        public string name
        {
            get { return Node.GetAttributeValue("name", string.Empty); }
            set { Node.SetAttributeValue("name", value); }
        }
    }

    /// <summary>
    /// 元素集合
    /// </summary>
    internal class ElementCollection : IHTMLElementCollection
    {
        private readonly List<IHTMLElement> _items;

        public ElementCollection(IEnumerable<HtmlNode> nodes, HtmlDom dom)
        {
            _items = nodes.Select(n => Element.Wrap(n, dom)).ToList();
        }

        public int length
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// By position when name is a number, else the first element whose id or name is name.
        /// </summary>
        public object item(object name, object index)
        {
            if (name is int)
            {
                int i = (int)name;
                return i >= 0 && i < _items.Count ? _items[i] : null;
            }
            string key = name == null ? null : name.ToString();
            return _items.FirstOrDefault(e => e.id == key || key == (e.getAttribute("name", 0) as string));
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
