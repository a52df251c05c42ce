/*
 * Declares the main presenter. Start takes a tool code and two flags. OpenTool takes a code, a
 * caption and arguments. The rest are On handlers called by the view; only
 * OnOpenFindToolBySortType and OnEixt take an argument.
 */
using Renrafen.ToolBox.Common;

namespace App.Main.Presentation
{
    /// <summary>
    /// The contract of MainPresenter, as its callers use it.
    /// </summary>
    internal interface IMainPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        void Start(string toolCode, bool clearToolCache, bool keepAutoOpen);
        void OpenTool(string code, string caption, string[] args);
        void OnSet();
        void OnAbout();
        /// <summary>
        /// OnEixt takes a confirm flag and returns an int rather than a bool.
        /// </summary>
        int OnEixt(bool confirm);
        void OnAllToolPageClosed();
        void OnOpenStartPage();
        void OnOpenFindToolBySortType(Renrafen.ToolBox.ViewEntity.ToolSortTypeEnum sortType);
        void OnOpenFindTool();
        void OnOpenShopSet();
        void OnOpenTraining();
        void OnChangeSkin();
        void OnViewMsg();
        void OnHelp();
        void OnAsk();
        void OnOrderToolBox();
        void OnLinkToRenrafen();
    }
}
