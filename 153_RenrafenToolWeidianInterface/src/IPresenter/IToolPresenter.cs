using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 主程序相关Presenter接口：工具的初始化、打开和关闭
    /// </summary>
    public interface IToolPresenter : IPresenterBase
    {
        /// <summary>
        /// 释放对象资源的前置方法
        /// </summary>
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);

        /// <summary>
        /// 打开工具的前置方法
        /// </summary>
        void OnOpenTool();

        /// <summary>
        /// 工具初始化前置方法
        /// </summary>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
    }
}
