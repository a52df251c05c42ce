/*
 * View contract for the Alibaba description tab: it holds its presenter and HTML text and can be
 * filled from given content.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IView
{
    interface IAlibabaDescView : IViewBase
    {
        /// <summary>
        /// 子页面Presenter属性
        /// </summary>
        IPresenter.IAlibabaDescPresenter AlibabaDescPresenter { get; set; }

        /// <summary>
        /// body中的Html
        /// </summary>
        string BodyHtml { get; set; }

        void InitAlibabaContent(string content);

        /// <summary>
        /// Kept apart from BodyHtml, so the view holds two HTML strings.
        /// </summary>
        string Html { get; set; }

        /// <summary>
        /// Takes no arguments, so it works from what the view already holds.
        /// </summary>
        void FillDetails();
    }
}
