/*
 * View contract, exposed as a WinForms UserControl, that adds, updates and removes download or
 * upgrade progress bars; Presenter links it to the tool download presenter.
 */
namespace App.DownloadProgress
{
    using System.Windows.Forms;
    using Renrafen.ToolBox.Common;

    internal interface IDownloadView : IViewBase
    {
        Presenters.ToolDownload.IToolDownloadPresenter Presenter { get; set; }
        UserControl ToUserControl();
        void AddDownOrUpgradeProgressBar(string p0, string p1, string p2);
        void RemoveAllProgressBar();
        void RemoveProgressBar(string p0);
        /// <summary>
        /// Has the same parameter shape as DownOrUpgradeProgressChangedEventHandler, so this method
        /// can be attached to that delegate as is.
        /// </summary>
        void SetDownOrUpgradeProgress(string p0, int p1, int p2, string p3, string p4);
    }
}
