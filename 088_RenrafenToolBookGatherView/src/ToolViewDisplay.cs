/*
 * Finds the tool view registered under CommonData.ToolCode and shows the given control inside it;
 * if no tool view is found, the call does nothing.
 */
using System.Windows.Forms;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 在工具页签中显示页面
    /// </summary>
    internal static class ToolViewDisplay
    {
        public static void Display(UserControl view)
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(view);
            }
        }
    }
}
