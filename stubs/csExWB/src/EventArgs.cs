// Stand-in for csExWB's event arguments and handlers of the cEXWB control.
using System;

namespace csExWB
{
    public delegate void DocumentCompleteEventHandler(object sender, DocumentCompleteEventArgs e);

    public delegate void NavigateComplete2EventHandler(object sender, NavigateComplete2EventArgs e);

    public delegate void NewWindow3EventHandler(object sender, NewWindow3EventArgs e);

    public delegate void StatusTextChangeEventHandler(object sender, StatusTextChangeEventArgs e);

    /// <summary>
    /// 页面加载完成
    /// </summary>
    public class DocumentCompleteEventArgs : EventArgs
    {
        public DocumentCompleteEventArgs(object browser, string url, bool istoplevel)
        {
            this.browser = browser;
            this.url = url;
            this.istoplevel = istoplevel;
        }

        public object browser;
        public string url;
        public bool istoplevel;
    }

    /// <summary>
    /// 导航完成
    /// </summary>
    public class NavigateComplete2EventArgs : EventArgs
    {
        public NavigateComplete2EventArgs(object browser, string url, bool istoplevel)
        {
            this.browser = browser;
            this.url = url;
            this.istoplevel = istoplevel;
        }

        public object browser;
        public string url;
        public bool istoplevel;
    }

    /// <summary>
    /// 打开新窗口
    /// </summary>
    public class NewWindow3EventArgs : EventArgs
    {
        public NewWindow3EventArgs(string url, string urlContext)
        {
            this.url = url;
            this.urlContext = urlContext;
        }

        public bool Cancel;
        public string url;
        public string urlContext;
    }

    /// <summary>
    /// 状态栏文字改变
    /// </summary>
    public class StatusTextChangeEventArgs : EventArgs
    {
        public StatusTextChangeEventArgs(string text)
        {
            this.text = text;
        }

        public string text;
    }
}
