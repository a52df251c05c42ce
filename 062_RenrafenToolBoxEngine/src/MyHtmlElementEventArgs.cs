using System;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// An event about one element of the page (a click, the context menu).
    /// </summary>
    public class MyHtmlElementEventArgs : EventArgs
    {
        public MyHtmlElementEventArgs(MyHtmlElement element)
        {
            this.Element = element;
        }

        public MyHtmlElement Element { get; private set; }
    }
}
