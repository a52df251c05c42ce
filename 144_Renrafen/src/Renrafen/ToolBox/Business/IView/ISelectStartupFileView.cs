/*
 * View contract for one dialog: the caller passes tool details and reads the online-setup choice
 * and the startup file path back through out parameters.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IView
{
    interface ISelectStartupFileView : IViewBase
    {
        #region 更改虚拟资源启动文件路径
        /// <summary>
        /// 更改虚拟资源启动文件路径
        /// </summary>
        void ShowViewUseDialog(string toolCode, string toolName, string exeName, bool canSetupOnline, out bool needSetupOnline, out string startupFile);
        #endregion
    }
}
