using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 主程序相关Presenter接口：工具的初始化、打开和关闭。
    /// </summary>
    public interface IToolPresenter : IPresenterBase
    {
        /// <summary>
        /// 关闭工具前调用；cancelClose 为 True 时中断关闭。
        /// </summary>
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);

        /// <summary>
        /// 打开工具
        /// </summary>
        void OnOpenTool();

        /// <summary>
        /// 初始化工具：升级工具数据库，返回需要更新的基础数据类型。
        /// </summary>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
    }
}
