/*
 * Declares a view contract over IViewBase, driven by an IMessagePresenter, that shows messages.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
                                                
namespace ViewContracts {
    internal interface IToolListView : Renrafen.ToolBox.Common.IViewBase {
        /// <summary>
        /// Takes the new and old messages as separate MessageView lists along with a title string.
        /// </summary>
        void ShowView(System.Collections.Generic.IList<MessageItems.MessageView> newMessages, System.Collections.Generic.IList<MessageItems.MessageView> oldMessages, string title);
        Presenters.IMessagePresenter Presenter { get; set; }
    }
}
