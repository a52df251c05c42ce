using System;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 工具打开按钮：与 LaunchPanels.LaunchPanel 是同一个控件（下载/打开按钮），这里用工具面板所用的名字。
    /// </summary>
    internal class OpenToolButton : LaunchPanels.LaunchPanel
    {
        /// <summary>
        /// 下载或打开按钮被点击
        /// </summary>
        public event EventHandler OpenToolClick
        {
            add { this.Activated += value; }
            remove { this.Activated -= value; }
        }

        /// <summary>
        /// 按工具是否已下载设置按钮
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="toolName">工具名称</param>
        /// <param name="toolType">工具类型</param>
        /// <param name="exeName">工具可执行程序名称</param>
        public void InitialCtl(string toolCode, string toolName, int toolType, string exeName)
        {
            this.Configure(toolCode, toolName, toolType, exeName);
        }
    }
}
