using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadToTB.IPresenter
{
    /// <summary>
    /// 主程序相关Presenter接口：工具的初始化、打开和关闭。
    /// </summary>
    public interface IToolPresenter : IPresenterBase
    {
        /// <summary>
        /// 释放对象资源的前置方法。
        /// </summary>
        /// <param name="beforeAppExit">程序退出前调用标识，True：是；False：否。</param>
        /// <param name="cancelClose">中断程序退出操作标识，True：中断；False：继续。</param>
        /// <param name="toolView">主窗体对象。</param>
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);

        /// <summary>
        /// 打开工具的前置方法。
        /// </summary>
        void OnOpenTool();

        /// <summary>
        /// 工具初始化前置方法。
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">判断是否需要更新的基础数据类型列表。</param>
        /// <param name="toolView">主窗体对象。</param>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
    }
}
