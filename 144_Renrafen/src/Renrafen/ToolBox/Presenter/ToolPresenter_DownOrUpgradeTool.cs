/*
 * Hooks the download/upgrade tool into the tool box. Opening shows the view of the presenter
 * obtained from ObjectGetter, and closing detaches every child control of the tool view. No base
 * data is marked for update, and closing is never cancelled.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;

namespace Renrafen.ToolBox.Presenter
{
    internal class ToolPresenter_DownOrUpgradeTool : IToolPresenter_DownOrUpgradeTool, IPresenterBase
    {
        #region IToolPresenter_DownOrUpgradeTool 成员

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            // Null here means this tool asks for no base data types to be refreshed on start.
            needUpdateBaseDataTypeList = null;
        }

        public void OnOpenTool(ToolViewBase toolView)
        {
            IDownOrUpgradeToolPresenter downOrUpgradeToolPresenter = ObjectGetter.GetPresenter<IDownOrUpgradeToolPresenter>();
            toolView.DisplayView(downOrUpgradeToolPresenter.DownOrUpgradeToolView);
        }

        // cancelClose表示是否取消关闭
        public void OnCloseTool(bool beforeAppExit, ToolViewBase toolView, out bool cancelClose)
        {
            cancelClose = false;
            if (toolView != null && !beforeAppExit)
            {
                // Controls are copied first because removing from toolView.Controls while indexing
                // it would skip items.
                IList<Control> controls = new List<Control>();
                for (int i = 0; i < toolView.Controls.Count; i++)
                {
                    controls.Add(toolView.Controls[i]);
                }
                foreach (Control control in controls)
                {
                    toolView.Controls.Remove(control);
                    control.Parent = null;
                    // Download/upgrade views also drop all their progress bars once detached; on
                    // app exit nothing is removed at all.
                    if (control is IDownOrUpgradeToolView)
                    {
                        IDownOrUpgradeToolView downOrUpgradeToolView = control as IDownOrUpgradeToolView;
                        if (downOrUpgradeToolView != null)
                            downOrUpgradeToolView.RemoveAllProgressBar();
                    }
                }
            }
        }

        #endregion
    }
}
