using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ShopCopy.IPresenter
{
    /// <summary>
    /// 工具的初始化、打开和关闭
    /// </summary>
    public interface IToolPresenter : IPresenterBase
    {
        /// <summary>
        /// 工具关闭前调用
        /// </summary>
        /// <param name="beforeAppExit">是否应用程序退出前调用</param>
        /// <param name="cancelClose">是否取消关闭</param>
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);

        /// <summary>
        /// 工具打开时调用
        /// </summary>
        void OnOpenTool();

        /// <summary>
        /// 工具初始化
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需更新的基本数据类型列表</param>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
    }
}
