/*
 * Tracks tool downloads and upgrades, keeping a dictionary of the tool codes in progress so that
 * each code runs at most once at a time. The constructor makes itself the view's presenter and
 * subscribes to the update service's progress and finish events. Progress is passed straight to
 * the view. A finish removes the code from the dictionary and then re-raises the finish event to
 * this presenter's own listeners. NeedDownloadOrUpgrade supplies the file list and version that
 * DownloadOrUpgradeTool takes to record the code, add a progress bar and start the service work.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IPresenter;
using App.DownloadProgress;
using Renrafen.ApiClient.Upgrade;
using Services.ToolUpdate;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Common;
using Presenters.ToolDownload;
using Renrafen.CommonUtil;

namespace App.DownloadPresenters
{
    class DownloadPresenter : IToolDownloadPresenter, IPresenterBase
    {
        private IToolUpdateService updateService;
        private IDownloadView downloadView;
        /// <summary>
        /// Maps each tool code to the version requested for it; an entry lives from the start call
        /// until the service reports that code finished.
        /// </summary>
        private Dictionary<string, string> activeDownloads;

        public DownloadPresenter(IToolUpdateService service, IDownloadView view)
        {
            activeDownloads = null;

            activeDownloads = new Dictionary<string, string>();

            downloadView = view;
            downloadView.Presenter = this;

            updateService = service;
            // These service events drive all later state changes; without the finish handler the
            // dictionary would never shrink and the code could never be started again.
            updateService.DownOrUpgradeFinish += new DownOrUpgradeFinishEventHandler(OnDownOrUpgradeFinish);
            updateService.DownOrUpgradeProgressChanged += new DownOrUpgradeProgressChangedEventHandler(OnDownOrUpgradeProgressChanged);
        }

        private void OnDownOrUpgradeProgressChanged(string toolCode, int value, int maximum, string detail, string status)
        {
            // Status and detail are passed in the order the view method takes them, which is the
            // reverse of the order the event delivers them.
            downloadView.SetDownOrUpgradeProgress(toolCode, value, maximum, status, detail);
        }

        private void OnDownOrUpgradeFinish(bool success, string toolCode, string message)
        {
            // The entry is removed before listeners are told, so InDownloadOrUpgrade and
            // DownloadOrUpgradeCount already show the finished state inside their handlers; a
            // finish for an untracked code just skips the removal.
            if (activeDownloads.ContainsKey(toolCode))
            {
                activeDownloads.Remove(toolCode);
            }

            // With no subscribers the event field is null, so raising it unguarded would throw.
            if (this.DownloadOrUpgradeFinish != null)
            {
                this.DownloadOrUpgradeFinish(success, toolCode, message);
            }
        }

        public System.Windows.Forms.UserControl DownOrUpgradeToolView
        {
            // Returns null if the view is not a UserControl.
            get { return downloadView as System.Windows.Forms.UserControl; }
        }

        public bool NeedDownloadOrUpgrade(string toolCode, out IList<FileBean> files, out string version)
        {
            // Out parameters must be assigned on every path; if the service throws, the error is
            // logged, false is returned, and files and version keep whatever was last written to
            // them.
            files = null;
            version = string.Empty;

            try
            {
                files = new List<FileBean>();

                return updateService.NeedDownloadOrUpdate(toolCode, out files, out version);
            }
            catch (Exception ex)
            {
                Log.WriteLog(Resources2.StringTable.GetText2(21936), ex);
            }

            return false;
        }

        public void DownloadOrUpgradeTool(string toolCode, string version, IList<FileBean> files)
        {
            // A second request for a code already in progress is ignored without notice.
            if (!activeDownloads.ContainsKey(toolCode))
            {
                // Recorded before the service starts, so a finish raised during StartDownOrUpdate
                // still finds the entry to remove.
                activeDownloads[toolCode] = version;

                string caption = GetProgressCaption(toolCode, version);

                // The bar is added before the work starts, so the first progress events have a bar
                // to update.
                downloadView.AddDownOrUpgradeProgressBar(toolCode, version, caption);

                updateService.StartDownOrUpdate(toolCode, version, files);
            }
        }

        public bool InDownloadOrUpgrade(string toolCode)
        {
            return activeDownloads.ContainsKey(toolCode);
        }

        public int DownloadOrUpgradeCount()
        {
            return activeDownloads.Count;
        }

        public event DownloadOrUpgradeFinishEventHandler DownloadOrUpgradeFinish;

        /// <summary>
        /// Chooses one of four captions from two facts, whether a version was requested and whether
        /// the service holds a version record for the tool; with version "2.1" and an existing
        /// record, the result is the shared prefix text, then "2.1", then the existing-record
        /// suffix text.
        /// </summary>
        private string GetProgressCaption(string toolCode, string version)
        {
            string caption = null;

            Renrafen.ToolBox.DbEntity.Tool_version toolVersion = updateService.GetToolVer(toolCode);

            if (string.IsNullOrEmpty(version) && toolVersion == null)
            {
                caption = Resources2.StringTable.GetText2(21974);
            }
            else if (string.IsNullOrEmpty(version) && toolVersion != null)
            {
                caption = Resources2.StringTable.GetText2(22012);
            }
            else if (!string.IsNullOrEmpty(version) && toolVersion == null)
            {
                caption = Resources2.StringTable.GetText2(22050) + version + Resources2.StringTable.GetText2(22064);
            }
            else
            {
                caption = Resources2.StringTable.GetText2(22050) + version + Resources2.StringTable.GetText2(22088);
            }

            return caption;
        }
    }
}
