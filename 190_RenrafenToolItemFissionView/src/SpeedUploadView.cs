/*
 * Builds the item fission page in code and hands every user action to the presenter. Getting an
 * item by URL and importing a package are synchronous presenter calls made under a wait cursor.
 * Export saves the brand lines, asks for a target file, starts the export and switches the page
 * into exporting mode. ShowCurrentProgress and ExportCompleted are the calls made back during and
 * at the end of the export. Stop, reached from the button or from the host through IStop, asks the
 * presenter to stop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ItemFission.Common;
using Renrafen.Tool.ItemFission.IPresenter;
using Renrafen.Tool.ItemFission.IView;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ItemFission.View
{
    /// <summary>
    /// 极速上传（宝贝裂变）页面：取得宝贝，填写品牌，生成数据包
    /// </summary>
    public class SpeedUploadView : XtraUserControl, ISpeedUploadView, IStop
    {
        private TextBox txtUrl;
        private SimpleButton btnDownload;
        private SimpleButton btnImport;
        private Label lblItemName;
        private Label lblItemInfo;
        private TextBox txtBrands;
        private SimpleButton btnExport;
        private SimpleButton btnStop;
        private RenrafenProgressBar progressBar;

        public SpeedUploadView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Places the controls at fixed pixel positions. The stop button starts disabled and the
        /// progress bar hidden, which is the same state that SetExporting(false) sets.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtUrl = new TextBox();
            this.btnDownload = new SimpleButton();
            this.btnImport = new SimpleButton();
            this.lblItemName = new Label();
            this.lblItemInfo = new Label();
            this.txtBrands = new TextBox();
            this.btnExport = new SimpleButton();
            this.btnStop = new SimpleButton();
            this.progressBar = new RenrafenProgressBar();
            this.SuspendLayout();

            this.Controls.Add(NewLabel("宝贝地址：", 10, 14));
            this.txtUrl.Location = new Point(80, 10);
            this.txtUrl.Size = new Size(400, 22);

            this.btnDownload.Location = new Point(490, 9);
            this.btnDownload.Size = new Size(80, 24);
            this.btnDownload.Text = "获取宝贝";
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);

            this.btnImport.Location = new Point(580, 9);
            this.btnImport.Size = new Size(130, 24);
            this.btnImport.Text = "导入淘宝助理数据包";
            this.btnImport.Click += new EventHandler(this.btnImport_Click);

            this.Controls.Add(NewLabel("当前宝贝：", 10, 46));
            this.lblItemName.Location = new Point(80, 46);
            this.lblItemName.Size = new Size(630, 18);

            this.lblItemInfo.Location = new Point(80, 68);
            this.lblItemInfo.Size = new Size(630, 18);

            this.Controls.Add(NewLabel("品牌（每行一个）：", 10, 98));
            this.txtBrands.Location = new Point(10, 118);
            this.txtBrands.Size = new Size(300, 220);
            this.txtBrands.Multiline = true;
            this.txtBrands.ScrollBars = ScrollBars.Vertical;
            this.txtBrands.AcceptsReturn = true;

            this.btnExport.Location = new Point(330, 118);
            this.btnExport.Size = new Size(100, 26);
            this.btnExport.Text = "生成数据包";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);

            this.btnStop.Location = new Point(440, 118);
            this.btnStop.Size = new Size(80, 26);
            this.btnStop.Text = "停止";
            this.btnStop.Enabled = false;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);

            this.progressBar.Location = new Point(330, 160);
            this.progressBar.Size = new Size(380, 62);
            this.progressBar.Visible = false;

            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.lblItemName);
            this.Controls.Add(this.lblItemInfo);
            this.Controls.Add(this.txtBrands);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.progressBar);
            this.Name = "SpeedUploadView";
            this.Size = new Size(730, 360);
            this.ResumeLayout(false);
        }

        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Text = text;
            return label;
        }

        #region ISpeedUploadView 成员

        public ISpeedUploadPresenter Presenter { get; set; }

        /// <summary>
        /// Docks this page into the host view found by CommonData.ToolCode when there is one, then
        /// fills the item labels and the brand box.
        /// </summary>
        public void ShowView(Sp_item item, string sysSortName, IList<string> brands)
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
            // A null item means nothing has been fetched or imported yet, so the labels show a
            // hint instead of item details.
            if (item == null)
            {
                this.lblItemName.Text = "（还没有宝贝：请输入宝贝地址获取宝贝，或导入淘宝助理数据包）";
                this.lblItemInfo.Text = string.Empty;
            }
            else
            {
                this.lblItemName.Text = item.Name;
                this.lblItemInfo.Text = "价格：" + item.Price.ToString("0.00") + "    数量：" + item.Nums + "    类目：" + sysSortName;
            }
            // brands must not be null, because it is copied into the string[] that TextBox.Lines
            // takes; an empty list clears the box.
            this.txtBrands.Lines = new List<string>(brands).ToArray();
        }

        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            this.progressBar.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        public void ExportCompleted(int exportCount, string fileName, string errorInfo)
        {
            // Leaves exporting mode before anything else, so the buttons come back even when the
            // export failed.
            SetExporting(false);
            // Any non-empty errorInfo counts as failure and suppresses the success message,
            // whatever exportCount is.
            if (!string.IsNullOrEmpty(errorInfo))
            {
                XtraMessageBox.Show(errorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            XtraMessageBox.Show("已生成" + exportCount + "个宝贝的数据包：" + fileName, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region IStop 成员

        /// <summary>
        /// Also the IStop entry point, so a host can stop the export without the button. When no
        /// presenter is set, it does nothing.
        /// </summary>
        public void Stop()
        {
            if (Presenter != null)
            {
                Presenter.StopExport();
            }
        }

        #endregion

        /// <summary>
        /// Single switch for exporting mode. When true, only Stop is enabled and the progress bar
        /// is visible; false reverses all five settings.
        /// </summary>
        private void SetExporting(bool exporting)
        {
            this.btnDownload.Enabled = !exporting;
            this.btnImport.Enabled = !exporting;
            this.btnExport.Enabled = !exporting;
            this.btnStop.Enabled = exporting;
            this.progressBar.Visible = exporting;
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            string errorInfo;
            Cursor = Cursors.WaitCursor;
            // Blocks the UI thread until the presenter returns. Presenter must already be set,
            // because, unlike Stop, these handlers call it without a null check.
            bool suc = Presenter.DownloadItem(this.txtUrl.Text, out errorInfo);
            Cursor = Cursors.Default;
            if (!suc)
            {
                XtraMessageBox.Show(errorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Lets the user pick a CSV package and imports it synchronously; cancelling the dialog
        /// imports nothing.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "淘宝助理数据包(*.csv)|*.csv|所有文件(*.*)|*.*";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string errorInfo;
                Cursor = Cursors.WaitCursor;
                bool suc = Presenter.ImportPackage(dialog.FileName, out errorInfo);
                Cursor = Cursors.Default;
                if (!suc)
                {
                    XtraMessageBox.Show(errorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// The brands are saved before the file dialog opens, so they are kept even when the user
        /// cancels.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            Presenter.SaveBrands(this.txtBrands.Lines);
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "淘宝助理数据包(*.csv)|*.csv";
                // The suggested name ends with the current time as yyyyMMddHHmm, so exports made
                // in different minutes get different names.
                dialog.FileName = "宝贝裂变" + DateTime.Now.ToString("yyyyMMddHHmm") + ".csv";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string errorInfo;
                // When the start fails, the page stays out of exporting mode and only shows the
                // reason.
                if (!Presenter.StartExport(dialog.FileName, out errorInfo))
                {
                    XtraMessageBox.Show(errorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Starts the bar with this task text and the values 1 and 0; each
                // ShowCurrentProgress call later passes its own maximum.
                this.progressBar.Initial("正在生成裂变宝贝数据包，请稍候...", 1, 0);
                SetExporting(true);
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Stop();
        }
    }
}
