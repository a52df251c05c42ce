/*
 * Presenter hooks for a tool viewer: init hands back ToolBaseDataTypeEnum values through an out
 * list, open takes the ToolViewBase, and close answers through an out bool.
 */
namespace App.ToolMain
{
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;

    internal interface ViewerPresenterBase : IPresenterBase
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> p0);
        void OnOpenTool(ToolViewBase p0);
        void OnCloseTool(out bool p0);
    }
}
