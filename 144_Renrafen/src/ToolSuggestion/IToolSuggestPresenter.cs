/*
 * Declares a presenter contract over IPresenterBase that exposes a UserControl view and is started
 * with a tool id.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
                                                
namespace ToolSuggestion {
    internal interface IToolSuggestPresenter : Renrafen.ToolBox.Common.IPresenterBase {
        System.Windows.Forms.UserControl View { get; }
        void Start(string toolId);
        void OnOpenTool(string toolId, string toolName);
        /// <summary>
        /// Takes the suggestion as a title and content string pair.
        /// </summary>
        void OnSuggest(string title, string content);
    }
}
