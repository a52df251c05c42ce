// Stand-in for csExWB's IfacesEnumsStructsClasses (its MSHTML interop interfaces and enums): only the
// names the code uses. The stand-in browser implements the document interfaces over HtmlAgilityPack.
using System.Collections;

namespace IfacesEnumsStructsClasses
{
    /// <summary>
    /// Text zoom of the browser (the stand-in renders nothing, so it is only kept).
    /// </summary>
    public enum TextSizeWB
    {
        Medium = 2,
        MEDIUM = 2
    }

    /// <summary>
    /// What a double click does in the browser.
    /// </summary>
    public enum DOCHOSTUIDBLCLK
    {
        DEFAULT = 0
    }

    /// <summary>
    /// A loaded HTML document.
    /// </summary>
    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }
        string title { get; }
        string url { get; }
        IHTMLElementCollection all { get; }
        IHTMLElementCollection links { get; }
        IHTMLElementCollection images { get; }
        IHTMLWindow2 parentWindow { get; }
    }

    /// <summary>
    /// Look-ups on a loaded HTML document.
    /// </summary>
    public interface IHTMLDocument3
    {
        IHTMLElement getElementById(string v);
        IHTMLElementCollection getElementsByTagName(string v);
    }

    /// <summary>
    /// An element of a loaded document.
    /// </summary>
    public interface IHTMLElement
    {
        string innerHTML { get; set; }
        string innerText { get; set; }
        string outerHTML { get; }
        string tagName { get; }
        string id { get; set; }
        string className { get; set; }
        IHTMLElement parentElement { get; }
        object children { get; }
        object all { get; }
        object document { get; }
        object getAttribute(string strAttributeName, int lFlags);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
        bool removeAttribute(string strAttributeName, int lFlags);
        void click();
    }

    /// <summary>
    /// Look-ups below an element.
    /// </summary>
    public interface IHTMLElement2
    {
        IHTMLElementCollection getElementsByTagName(string v);
    }

    /// <summary>
    /// An input element of a loaded document.
    /// </summary>
    public interface IHTMLInputElement
    {
        string type { get; set; }
        string value { get; set; }
        string name { get; set; }
    }

    /// <summary>
    /// A list of elements.
    /// </summary>
    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }
        object item(object name, object index);
    }

    /// <summary>
    /// The window of a loaded document.
    /// </summary>
    public interface IHTMLWindow2
    {
        void scrollTo(int x, int y);
        object execScript(string code, string language);
    }
}
