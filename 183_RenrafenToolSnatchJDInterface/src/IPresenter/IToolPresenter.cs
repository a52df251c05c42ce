using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchJD.IPresenter
{
    /// <summary>
    /// 主程序相关Presenter接口：工具的初始化、打开和关闭。
    /// </summary>
    public interface IToolPresenter : IPresenterBase
    {
        /// <summary>
        /// 关闭工具前调用（可中断关闭）。
        /// </summary>
        /// <param name="beforeAppExit">程序退出前调用标识</param>
        /// <param name="cancelClose">中断关闭标识</param>
        /// <param name="toolView">工具主视图</param>
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);

        /// <summary>
        /// 打开工具。
        /// </summary>
        void OnOpenTool();

        /// <summary>
        /// 初始化工具：升级工具数据库，返回需要更新的基础数据类型。
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需要更新的基础数据类型列表</param>
        /// <param name="toolView">工具主视图</param>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
    }
}
