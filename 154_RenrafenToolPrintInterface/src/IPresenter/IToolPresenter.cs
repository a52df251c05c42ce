using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Print.IPresenter
{
    /// <summary>
    /// 工具Presenter：工具的初始化、打开和关闭
    /// </summary>
    public interface IToolPresenter
    {
        /// <summary>
        /// 工具启动时调用：升级工具数据库，登记工具信息
        /// </summary>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);

        /// <summary>
        /// 开始执行工具动作
        /// </summary>
        void OnOpenTool();

        /// <summary>
        /// 提示用户是否要关闭
        /// </summary>
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
    }
}
