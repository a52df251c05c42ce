/*
 * Presenter contract for the tool's lifecycle. Initialising reports the base data types that need
 * updating, and closing can set cancelClose to stop the close, with beforeAppExit telling whether
 * the application is exiting.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SupplyOfGoods.IPresenter
{
    /// <summary>
    /// 工具的初始化、打开和关闭
    /// </summary>
    public interface IToolPresenter : IPresenterBase
    {
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);

        void OnOpenTool();

        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
    }
}
