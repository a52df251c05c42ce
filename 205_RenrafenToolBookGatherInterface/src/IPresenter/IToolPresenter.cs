/*
 * Lifecycle hooks a tool presenter exposes to its host: initialise, open and close, with the
 * ToolViewBase passed where the hook needs it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.IPresenter
{
    /// <summary>
    /// 展示器：ToolPresenter
    /// </summary>
    public interface IToolPresenter : IPresenterBase
    {
        /// <summary>
        /// cancelClose is an out parameter, so every implementation must assign it before
        /// returning.
        /// </summary>
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);

        /// <summary>
        /// Implementations must assign needUpdateBaseDataTypeList on every path, since it is an out
        /// parameter.
        /// </summary>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);

        void OnOpenTool();
    }
}
