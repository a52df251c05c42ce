/*
 * Connects the tool's lifecycle to the presenters. Initialisation passes the tool code and main
 * view to CommonData and returns an empty list of base data types. Opening starts the query
 * presenter. Closing stops whichever of the two item views is shown, disposes it and never cancels
 * the close.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ItemQuery.Common;
using Renrafen.Tool.ItemQuery.IPresenter;
using Renrafen.Tool.ItemQuery.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ItemQuery.Presenter
{
    /// <summary>
    /// 主程序相关Presenter。
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        /// <summary>
        /// 释放对象资源的前置方法。
        /// </summary>
        /// <param name="beforeAppExit">程序退出前调用标识，True：是；False：否。</param>
        /// <param name="cancelClose">中断程序退出操作标识，一般在向用户确认关闭提示时使用，True：中断，退出程序终止；False：继续。</param>
        /// <param name="toolView">主窗体对象。</param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            // The current view can be the query view or the order-detail view; whichever one it is
            // gets its Stop call before disposal.
            UserControl view = toolView.GetCurrentDisplayView();
            if (view is IDisplayItemQueryView)
            {
                IDisplayItemQueryView displayItemQueryView = view as IDisplayItemQueryView;
                displayItemQueryView.Stop();
            }
            else if (view is IDisplayItemOrderInfoView)
            {
                IDisplayItemOrderInfoView displayItemOrderInfoView = view as IDisplayItemOrderInfoView;
                displayItemOrderInfoView.Stop();
            }
            view.Dispose();
        }

        /// <summary>
        /// 打开工具的前置方法。
        /// </summary>
        public void OnOpenTool()
        {
            IDisplayItemQueryPresenter queryItemOrderPresenter = ObjectGetter.GetPresenter<IDisplayItemQueryPresenter>();
            queryItemOrderPresenter.Start();
        }

        /// <summary>
        /// 工具初始化前置方法。
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">判断是否需要更新的基础数据类型列表。</param>
        /// <param name="toolView">主窗体对象。</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // An empty list leaves no base data type marked for update.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            CommonData.Initial(toolView.Code, toolView);
        }
    }
}
