using System.Collections.Generic;
using IfacesEnumsStructsClasses;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 页面文档：the page of a MyWebBrowser, read through the browser's document.
    /// </summary>
    public class MyHtmlDocument
    {
        private IHTMLDocument2 document;

        public MyHtmlDocument(IHTMLDocument2 document)
        {
            this.document = document;
        }

        /// <summary>
        /// The browser's own document object.
        /// </summary>
        public IHTMLDocument2 DomDocument
        {
            get { return document; }
        }

        /// <summary>
        /// Null when the page has no body.
        /// </summary>
        public MyHtmlElement Body
        {
            get
            {
                IHTMLElement body = document.body;
                return body == null ? null : new MyHtmlElement(body);
            }
        }

        public IHTMLWindow2 Window
        {
            get { return document.parentWindow; }
        }

        /// <summary>
        /// The page's links (a elements with an href), in page order.
        /// </summary>
        public IList<MyHtmlElement> Links
        {
            get { return MyHtmlElement.ToList(document.links); }
        }

        /// <summary>
        /// Null when no element has this id.
        /// </summary>
        public MyHtmlElement GetElementById(string id)
        {
            IHTMLDocument3 doc3 = document as IHTMLDocument3;
            if (doc3 == null)
            {
                return null;
            }
            IHTMLElement element = doc3.getElementById(id);
            return element == null ? null : new MyHtmlElement(element);
        }

        /// <summary>
        /// The elements below parent whose tag is one of tagNames and which have every attribute
        /// of attributes (Bean.Name = Bean.Value; a "class" value must match the whole class
        /// attribute). onlyChildren keeps to parent's direct children. A null parent means the
        /// whole page.
        /// </summary>
        public IList<MyHtmlElement> GetChildrenByTagNames(MyHtmlElement parent, bool onlyChildren, IList<Bean> attributes, params string[] tagNames)
        {
            List<MyHtmlElement> result = new List<MyHtmlElement>();
            IList<MyHtmlElement> candidates;
            if (onlyChildren && parent != null)
            {
                candidates = parent.Children;
            }
            else if (parent != null)
            {
                candidates = MyHtmlElement.ToList(parent.DomElement.all as System.Collections.IEnumerable);
            }
            else
            {
                candidates = MyHtmlElement.ToList(document.all);
            }
            foreach (MyHtmlElement element in candidates)
            {
                if (MatchTag(element, tagNames) && MatchAttributes(element, attributes))
                {
                    result.Add(element);
                }
            }
            return result;
        }

        private static bool MatchTag(MyHtmlElement element, string[] tagNames)
        {
            if (tagNames == null || tagNames.Length == 0)
            {
                return true;
            }
            for (int i = 0; i < tagNames.Length; i++)
            {
                if (string.Equals(element.TagName, tagNames[i], System.StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool MatchAttributes(MyHtmlElement element, IList<Bean> attributes)
        {
            if (attributes == null)
            {
                return true;
            }
            for (int i = 0; i < attributes.Count; i++)
            {
                if (attributes[i] == null || string.IsNullOrEmpty(attributes[i].Name))
                {
                    continue;
                }
                if (element.GetAttribute(attributes[i].Name) != (attributes[i].Value ?? string.Empty))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
