/*
 * Shows the tool suggestion view. When the tool is opened with arguments, it starts the suggestion
 * presenter with the first argument only. Any further arguments are ignored. The view is displayed
 * whether or not an argument was given.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using DownOrUpgradeTool;
using Renrafen.ToolBox.Common;
using ViewerTool;
using ToolSuggestion;
using Renrafen.CommonUtil;

namespace ViewerTool
{
    class ViewerToolPresenter: App.ToolMain.ViewerPresenterBase, IPresenterBase
    {
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> o)
        {
            o = null;
        }

        public void OnOpenTool(ToolViewBase o)
        {
            IToolSuggestPresenter presenter = ObjectGetter.GetPresenter<IToolSuggestPresenter>();
            if (o.Args != null && o.Args.Length > 0)
            {
                presenter.Start(o.Args[0]);
            }
            o.DisplayView(presenter.View);
        }

        public void OnCloseTool(out bool o)
        {
            o = false;
        }
    }
}
