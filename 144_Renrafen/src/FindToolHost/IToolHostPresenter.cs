/*
 * Declares a presenter contract over IPresenterBase that a tool host calls when a tool is
 * initialised, opened and closed.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
                                                
namespace FindToolHost {
    internal interface IToolHostPresenter : Renrafen.ToolBox.Common.IPresenterBase {
        /// <summary>
        /// Hands back the tool's data types through an out list instead of a return value.
        /// </summary>
        void OnInitialTool(out System.Collections.Generic.IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> dataTypes);
        void OnOpenTool(Renrafen.ToolBox.Tool.ToolViewBase toolView);
        /// <summary>
        /// The close handler reports back only through the out cancel flag.
        /// </summary>
        void OnCloseTool(out bool cancel);
    }
}
