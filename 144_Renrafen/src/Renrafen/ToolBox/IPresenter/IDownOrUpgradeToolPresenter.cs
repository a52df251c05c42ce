/*
 * Declares the tool download and upgrade flow on IPresenterBase: its view as a UserControl, a
 * check, a start call, an in-progress count, and a finish event.
 */
#region

using Renrafen.ApiClient.Upgrade;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IDownOrUpgradeToolPresenter : IPresenterBase
    {
        UserControl DownOrUpgradeToolView { get; }
        /// <summary>
        /// The out files list and startFile come back alongside the bool, in the shape
        /// DownloadOrUpgradeTool takes.
        /// </summary>
        bool NeedDownloadOrUpgrade(string toolCode, out IList<FileBean> files, out string startFile);
        bool InDownloadOrUpgrade(string toolCode);

        void DownloadOrUpgradeTool(string toolCode, string toolName, IList<FileBean> files);
        int DownloadOrUpgradeCount();
        event DownloadOrUpgradeFinishEventHandler DownloadOrUpgradeFinish;
    }
}
