using System.Collections;
using System.Collections.Generic;
using IfacesEnumsStructsClasses;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 页面元素：an element of a MyHtmlDocument.
    /// </summary>
    public class MyHtmlElement
    {
        private IHTMLElement element;

        public MyHtmlElement(IHTMLElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// The browser's own element object.
        /// </summary>
        public IHTMLElement DomElement
        {
            get { return element; }
        }

        public string TagName
        {
            get { return element.tagName; }
        }

        public string Id
        {
            get { return element.id; }
        }

        public string InnerHtml
        {
            get { return element.innerHTML; }
            set { element.innerHTML = value; }
        }

        public string InnerText
        {
            get { return element.innerText; }
            set { element.innerText = value; }
        }

        public string OuterHtml
        {
            get { return element.outerHTML; }
        }

        /// <summary>
        /// The element's text, as innerText.
        /// </summary>
        public string OuterText
        {
            get { return element.innerText; }
        }

        /// <summary>
        /// The attribute's value as text; "" when the element does not have it. "class" is the
        /// element's class attribute.
        /// </summary>
        public string GetAttribute(string attributeName)
        {
            if (string.Equals(attributeName, "class", System.StringComparison.OrdinalIgnoreCase))
            {
                return element.className ?? string.Empty;
            }
            object value = element.getAttribute(attributeName, 0);
            return value == null ? string.Empty : value.ToString();
        }

        public void SetAttribute(string attributeName, string value)
        {
            element.setAttribute(attributeName, value, 0);
        }

        public void Click()
        {
            element.click();
        }

        /// <summary>
        /// The elements below this one with the tag ("*" for all), in page order.
        /// </summary>
        public IList<MyHtmlElement> GetElementsByTagName(string tagName)
        {
            IHTMLElement2 element2 = element as IHTMLElement2;
            if (element2 == null)
            {
                return new List<MyHtmlElement>();
            }
            return ToList(element2.getElementsByTagName(tagName));
        }

        /// <summary>
        /// The direct children.
        /// </summary>
        public IList<MyHtmlElement> Children
        {
            get { return ToList(element.children as IEnumerable); }
        }

        internal static IList<MyHtmlElement> ToList(IEnumerable elements)
        {
            List<MyHtmlElement> list = new List<MyHtmlElement>();
            if (elements == null)
            {
                return list;
            }
            foreach (object item in elements)
            {
                IHTMLElement e = item as IHTMLElement;
                if (e != null)
                {
                    list.Add(new MyHtmlElement(e));
                }
            }
            return list;
        }
    }
}
