/*
 * Opens the tool search view. It reads an optional first argument as a number and casts it to a
 * sort type. It initialises the search view with that sort type and then displays it. If there is
 * no argument, or the argument cannot be converted, the sort type stays None.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using DownOrUpgradeTool;
using Renrafen.ToolBox.Common;
using FindTool;
using App.ToolFinding;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;

namespace FindTool
{
    class FindToolPresenter: FindToolHost.IToolHostPresenter, IPresenterBase
    {
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> o)
        {
            o = null;
        }

        public void OnOpenTool(ToolViewBase o)
        {
            FindToolViewPresenter presenter = ObjectGetter.GetPresenter<FindToolViewPresenter>();
            ToolSortTypeEnum token = ToolSortTypeEnum.None;
            if (o.Args != null && o.Args.Length > 0)
            {
                // A conversion failure is swallowed and the sort type stays None. A number outside
                // the enum's defined values still casts without error; for example, "3" becomes
                // (ToolSortTypeEnum)3.
                try
                {
                    int tyoe = DataConvert.ToInt(o.Args[0]);
                    token = (ToolSortTypeEnum)tyoe;
                }
                catch { }
            }
            presenter.InitialFindToolView(token);
            o.DisplayView(presenter.FindToolView);
        }

        public void OnCloseTool(out bool o)
        {
            o = false;
        }
    }
}
