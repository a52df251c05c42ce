using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ToAlibaba.IPresenter
{
    /// <summary>
    /// 工具的入口：壳在页签中初始化、打开和关闭工具时调用
    /// </summary>
    public interface IToolPresenter : IPresenterBase
    {
        /// <summary>
        /// 工具初始化：升级工具数据库，返回需要更新的基础数据类型
        /// </summary>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);

        /// <summary>
        /// 启动工具
        /// </summary>
        void OnOpenTool();

        /// <summary>
        /// 关闭工具
        /// </summary>
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
    }
}
