/*
 * Export page: lets the user pick the export folder, then starts the export through the presenter.
 * The folder text is loaded from the user setting AppConfig/<tool code>/ExportPath when the page
 * is shown. It is written back only when an export click gets past folder creation, and that saved
 * value is the one the completion page later reads. Back goes straight to the presenter. Restart
 * asks for confirmation first because, as its prompt says, it clears the fetched items and
 * pictures.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
{
    /// <summary>
    /// 导出图片：选择导出文件夹（保存在用户设置 AppConfig/&lt;工具编码&gt;/ExportPath），导出
    /// </summary>
    public class ExportPictureView : XtraUserControl, IExportPictureView, IViewBase
    {
        private LabelControl lblInfo;
        private LabelControl lblPath;
        private TextEdit txtPath;
        private SimpleButton btnBrowse;
        private SimpleButton btnBefore;
        private SimpleButton btnRestart;
        private SimpleButton btnExport;

        public ExportPictureView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.lblPath = new LabelControl();
            this.txtPath = new TextEdit();
            this.btnBrowse = new SimpleButton();
            this.btnBefore = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.btnExport = new SimpleButton();
            this.SuspendLayout();

            this.lblInfo.Location = new Point(20, 20);
            this.lblInfo.Size = new Size(620, 40);
            this.lblInfo.Text = "每个商品的图片导出到导出文件夹下的一个文件夹，按主图、描述图、手机描述图、颜色图分开存放；" + Environment.NewLine
                + "尺寸过滤掉的图片不导出。";

            this.lblPath.AutoSize = true;
            this.lblPath.Location = new Point(20, 78);
            this.lblPath.Text = "导出文件夹";
            this.txtPath.Location = new Point(100, 75);
            this.txtPath.Size = new Size(440, 21);
            this.btnBrowse.Location = new Point(550, 73);
            this.btnBrowse.Size = new Size(90, 25);
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);

            this.btnBefore.Location = new Point(360, 130);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);
            this.btnRestart.Location = new Point(450, 130);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);
            this.btnExport.Location = new Point(540, 130);
            this.btnExport.Size = new Size(100, 26);
            this.btnExport.Text = "导出图片";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);

            this.Controls.AddRange(new Control[] { this.lblInfo, this.lblPath, this.txtPath, this.btnBrowse, this.btnBefore, this.btnRestart, this.btnExport });
            this.Name = "ExportPictureView";
            this.Size = new Size(660, 180);
            this.ResumeLayout(false);
        }

        #region IExportPictureView 成员

        public IExportPicturePresenter exportPicturePresenter { get; set; }

        public void ShowView()
        {
            string defaultPath = Path.Combine(AppConfig.CurrentDomainDirectory, "ExportPicture");
            string exportPath = ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "ExportPath", defaultPath);
            // An empty stored value falls back to the ExportPicture folder under the application
            // directory, so the box is never blank when the page is shown.
            this.txtPath.Text = string.IsNullOrEmpty(exportPath) ? defaultPath : exportPath;
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The dialog opens at the current text, so browsing starts from the folder already
                // chosen. Cancel leaves the text unchanged.
                dialog.SelectedPath = this.txtPath.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtPath.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            exportPicturePresenter.OnBeforeStep();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("重新开始将清空抓到的商品和图片，确定吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                exportPicturePresenter.OnRestart();
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            string exportPath = this.txtPath.Text.Trim();
            if (string.IsNullOrEmpty(exportPath))
            {
                XtraMessageBox.Show("请选择导出文件夹", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // Creates the folder and any missing parents, and an existing folder is not an
                // error. If creation throws, the export stops before the setting is saved.
                Directory.CreateDirectory(exportPath);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                XtraMessageBox.Show("无法创建导出文件夹：" + exportPath, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Saved before exporting, so the completion page shows this same folder.
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "ExportPath", exportPath);
            exportPicturePresenter.ExportPicture();
        }
    }
}
