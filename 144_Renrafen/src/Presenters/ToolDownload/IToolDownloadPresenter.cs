/*
 * Presenter contract for downloading or upgrading tools: check whether a tool needs it, start it,
 * ask whether it is running and how many are running, and be told through DownloadOrUpgradeFinish
 * when one ends.
 */
using Renrafen.ToolBox.Common;

namespace Presenters.ToolDownload
{
    /// <summary>
    /// The contract of DownloadPresenter, as its callers use it.
    /// </summary>
    internal interface IToolDownloadPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        System.Windows.Forms.UserControl DownOrUpgradeToolView { get; }
        /// <summary>
        /// When it returns true, files and version are what DownloadOrUpgradeTool expects next.
        /// </summary>
        bool NeedDownloadOrUpgrade(string toolCode, out System.Collections.Generic.IList<Renrafen.ApiClient.Upgrade.FileBean> files, out string version);
        void DownloadOrUpgradeTool(string toolCode, string version, System.Collections.Generic.IList<Renrafen.ApiClient.Upgrade.FileBean> files);
        bool InDownloadOrUpgrade(string toolCode);
        int DownloadOrUpgradeCount();
        event Renrafen.ToolBox.IPresenter.DownloadOrUpgradeFinishEventHandler DownloadOrUpgradeFinish;
    }
}
