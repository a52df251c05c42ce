/*
 * Declares the main window's presenter on IPresenterBase. Start takes a default tool code and two
 * flags. It is followed by parameterless handlers for menu and page actions, plus OpenTool with
 * string arguments and an exit call.
 */
#region

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IMainPresenter : IPresenterBase
    {
        void Start(string defaultToolCode, bool resetup, bool autoContinueExcDefaultTool);
        void OnAllToolPageClosed();
        void OnOpenStartPage();
        void OnOpenFindTool();
        void OnOrderToolBox();
        void OnLinkToRenrafen();

        void OnOpenFindToolBySortType(ToolSortTypeEnum toolSortType );
        void OnOpenShopSet();
        void OnOpenTraining();
        void OpenTool(string toolCode, string toolName, string[] args);
        /// <summary>
        /// Returns an int, the same return type as IExitAppPresenter.Start.
        /// </summary>
        int OnEixt(bool useCanSelect);
        void OnSet();
        void OnAbout();
        void OnChangeSkin();
        void OnViewMsg();
        void OnHelp();
        void OnAsk();
    }
}
