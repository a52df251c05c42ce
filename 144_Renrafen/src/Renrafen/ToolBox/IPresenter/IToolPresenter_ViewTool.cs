/*
 * Declares the view-tool lifecycle hooks: OnInitialTool reports the base data types to update
 * through an out list, and OnCloseTool can cancel closing through cancelClose.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IToolPresenter_ViewTool : IPresenterBase
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList);
        void OnOpenTool(ToolViewBase toolView);

        void OnCloseTool(out bool cancelClose);
    }
}
