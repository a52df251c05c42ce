/*
 * The last step of the export. It shows the count of successful and failed downloads and the
 * output file names stored in the DownloadSet user settings. It also offers buttons to view either
 * kind of detail, open the export folder or start again. ShowView may be called from a worker
 * thread; it re-runs itself on the UI thread before touching controls and then asks
 * ToolViewDisplay to display the control. Both presenters are fetched lazily and kept.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 完成：下载成功、失败的图书数，导出的文件，查看明细，重新开始
    /// </summary>
    public class ExportFinishView : XtraUserControl, IExportFinishView, IViewBase
    {
        /// <summary>
        /// Delegate used to move ShowView onto the UI thread.
        /// </summary>
        private delegate void ShowViewDel();

        private LabelControl lblSummary;
        private IExportFinishPresenter _exportFinishPresenter;
        private IExportDetailPresenter _exportDetailPresenter;

        public ExportFinishView()
        {
            this.lblSummary = new LabelControl { Location = new Point(20, 20), Size = new Size(620, 120), Name = "lblSummary" };
            this.lblSummary.AutoSize = false;
            SimpleButton btnSuccess = new SimpleButton { Location = new Point(20, 150), Size = new Size(110, 26), Text = "查看成功明细" };
            // 1 and 0 select the success and the failure records, the same values ShowView counts.
            btnSuccess.Click += delegate { ExportDetailPresenter.OnShow(1); };
            SimpleButton btnFail = new SimpleButton { Location = new Point(140, 150), Size = new Size(110, 26), Text = "查看失败明细" };
            btnFail.Click += delegate { ExportDetailPresenter.OnShow(0); };
            SimpleButton btnOpen = new SimpleButton { Location = new Point(260, 150), Size = new Size(110, 26), Text = "打开导出文件夹" };
            btnOpen.Click += new EventHandler(this.btnOpen_Click);
            SimpleButton btnRestart = new SimpleButton { Location = new Point(560, 150), Size = new Size(80, 26), Text = "重新开始" };
            // Restarting is left entirely to the finish presenter.
            btnRestart.Click += delegate { ExportFinishPresenter.OnReStart(); };
            this.Controls.AddRange(new Control[] { this.lblSummary, btnSuccess, btnFail, btnOpen, btnRestart });
            this.Name = "ExportFinishView";
            this.Size = new Size(660, 200);
        }

        private IExportFinishPresenter ExportFinishPresenter
        {
            get
            {
                if (_exportFinishPresenter == null)
                {
                    _exportFinishPresenter = ObjectGetter.GetPresenter<IExportFinishPresenter>();
                }
                return _exportFinishPresenter;
            }
        }

        private IExportDetailPresenter ExportDetailPresenter
        {
            get
            {
                if (_exportDetailPresenter == null)
                {
                    _exportDetailPresenter = ObjectGetter.GetPresenter<IExportDetailPresenter>();
                }
                return _exportDetailPresenter;
            }
        }

        public void ShowView()
        {
            // Invoke waits for the UI thread, so a worker that calls ShowView returns only after
            // the summary has been built and shown.
            if (this.InvokeRequired)
            {
                this.Invoke(new ShowViewDel(ShowView));
                return;
            }
            // Each count loads a full record list and takes only its length.
            int successCount = ExportDetailPresenter.getList(1).Count;
            int failCount = ExportDetailPresenter.getList(0).Count;
            string summary = "完成：成功下载" + successCount + "本图书，失败" + failCount + "本。";
            // Each pair is a setting key and the caption for its line; a key whose stored value is
            // empty adds nothing to the summary.
            foreach (string[] file in new[] { new[] { "TaobaofileName", "淘宝助理数据包" }, new[] { "PaipaifileName", "拍拍助理数据包" }, new[] { "AmazonfileName", "亚马逊上传文件" }, new[] { "FailFileName", "失败记录" } })
            {
                string fileName = ToolServer.ConfigData.GetUserConfig("AppConfig", "DownloadSet", file[0], "");
                if (!string.IsNullOrEmpty(fileName))
                {
                    summary += Environment.NewLine + file[1] + "：" + fileName;
                }
            }
            this.lblSummary.Text = summary;
            ToolViewDisplay.Display(this);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // The folder comes from the DownloadSet/filePath user setting, with an empty string
            // when it is not set.
            string path = ToolServer.ConfigData.GetUserConfig("AppConfig", "DownloadSet", "filePath", "");
            try
            {
                // Process.Start opens the path through the shell; an empty or missing path throws,
                // and the catch below only logs it, so the click then has no visible effect.
                Process.Start(path);
            }
            catch (Exception ex)
            {
                Log.WriteLog("打开导出文件夹" + path + "出错", ex);
            }
        }
    }
}
