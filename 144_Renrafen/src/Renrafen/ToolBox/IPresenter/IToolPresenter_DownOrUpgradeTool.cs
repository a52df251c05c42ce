/*
 * Declares tool lifecycle hooks on IPresenterBase. Setup reports the base data types to update
 * through an out list. Close takes an app-exit flag and the view, and can cancel through
 * cancelClose.
 */
#region

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IToolPresenter_DownOrUpgradeTool : IPresenterBase
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList);
        void OnOpenTool(ToolViewBase toolView);
        void OnCloseTool(bool beforeAppExit, ToolViewBase toolView,  out bool cancelClose);
    }
}
