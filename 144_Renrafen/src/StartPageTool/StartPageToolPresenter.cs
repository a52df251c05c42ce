/*
 * Shows the start page as a tool. Opening fetches the start page presenter and initialises its
 * view before displaying it. Initialisation happens on every open, not only the first. Closing
 * only reports false.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using DownOrUpgradeTool;
using Renrafen.ToolBox.Common;
using StartPageTool;
using StartPageContracts;

namespace StartPageTool
{
    class StartPageToolPresenter : ToolHost.IToolHostPresenter, IPresenterBase
    {
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> o)
        {
            o = null;
        }

        public void OnOpenTool(ToolViewBase o)
        {
            IStartPagePresenter presenter = ObjectGetter.GetPresenter<IStartPagePresenter>();
            presenter.InitialStartPageView();
            o.DisplayView(presenter.StartPageView);
        }

        public void OnCloseTool(out bool o)
        {
            o = false;
        }
    }
}
