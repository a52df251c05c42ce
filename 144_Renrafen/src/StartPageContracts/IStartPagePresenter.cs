/*
 * Declares a presenter contract over IPresenterBase for the start page. It exposes its
 * UserControl, an initialisation call, and handlers for frequently used tools, tool clicks, more
 * tools and web links.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
                                                
namespace StartPageContracts {
    internal interface IStartPagePresenter : Renrafen.ToolBox.Common.IPresenterBase {
        System.Windows.Forms.UserControl StartPageView { get; }
        void InitialStartPageView();
        /// <summary>
        /// Moves and deletes name a tool by id, adding takes only an int position, and editing
        /// takes both.
        /// </summary>
        void OnOftenToolsMoveRight(string toolId);
        void OnOftenToolsMoveLeft(string toolId);
        void OnOftenToolsAdd(int position);
        void OnOftenToolsDel(string toolId);
        void OnOftenToolsEdit(string toolId, int position);
        void OnToolsClick(string toolId, string toolName);
        /// <summary>
        /// Passes the sort type as a ToolSortTypeEnum value.
        /// </summary>
        void OnMoreTools(Renrafen.ToolBox.ViewEntity.ToolSortTypeEnum sortType);
        void OnOpenWebUrl(string url);
    }
}
