/*
 * Hosts the download and upgrade view as a tool. Opening displays the view held by the tool
 * download presenter. A close that is not forced detaches every child control from the tool view
 * and clears all progress bars of any child that is a download view. A forced close, or a null
 * view, skips that cleanup.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Presenters.ToolDownload;
using App.DownloadProgress;

namespace DownOrUpgradeTool
{
    class DownOrUpgradeToolPresenter : Presenters.ToolOpen.IToolOpenPresenter, IPresenterBase
    {
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> o)
        {
            // A null list means this tool asks for no base data types when it starts.
            o = null;
        }

        public void OnOpenTool(ToolViewBase o)
        {
            IToolDownloadPresenter presenter = ObjectGetter.GetPresenter<IToolDownloadPresenter>();
            o.DisplayView(presenter.DownOrUpgradeToolView);
        }

        public void OnCloseTool(bool isForce, ToolViewBase view, out bool o)
        {
            // The out flag is false on every path, including the cleanup path below.
            o = false;
            if (view != null && !isForce)
            {
                // The children are copied first because removing them from view.Controls while
                // indexing it would shift later controls down and skip some of them.
                IList<Control> controls = new List<Control>();
                for (int i = 0; i < view.Controls.Count; i++)
                {
                    controls.Add(view.Controls[i]);
                }
                foreach (Control control in controls)
                {
                    view.Controls.Remove(control);
                    control.Parent = null;
                    IDownloadView downloadView = control as IDownloadView;
                    if (downloadView != null)
                    {
                        downloadView.RemoveAllProgressBar();
                    }
                }
            }
        }
    }
}
