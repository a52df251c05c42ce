/*
 * Final page of the wizard: it reports how many items were exported and lets the user open the
 * export folder, go back or restart. SetCompleteSummary resolves the export folder from the same
 * user setting the export page writes and caches it in _exportPath. The open-folder button then
 * uses that cached value, so SetCompleteSummary has to run before that button is clicked. The back
 * and restart buttons only hand off to the presenter.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
{
    /// <summary>
    /// 导出完成：导出的商品数和导出文件夹
    /// </summary>
    public class ExportPicCompleteView : XtraUserControl, IExportPicCompleteView, IViewBase
    {
        private LabelControl lblSummary;
        private SimpleButton btnOpenFolder;
        private SimpleButton btnBefore;
        private SimpleButton btnRestart;

        /// <summary>
        /// Empty until SetCompleteSummary runs. After that it is never empty, because an empty
        /// setting falls back to the default folder.
        /// </summary>
        private string _exportPath = string.Empty;

        public ExportPicCompleteView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblSummary = new LabelControl();
            this.btnOpenFolder = new SimpleButton();
            this.btnBefore = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblSummary.Location = new Point(20, 30);
            this.lblSummary.Size = new Size(620, 60);

            this.btnOpenFolder.Location = new Point(20, 110);
            this.btnOpenFolder.Size = new Size(120, 26);
            this.btnOpenFolder.Text = "打开导出文件夹";
            this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);
            this.btnBefore.Location = new Point(470, 110);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);
            this.btnRestart.Location = new Point(560, 110);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.AddRange(new Control[] { this.lblSummary, this.btnOpenFolder, this.btnBefore, this.btnRestart });
            this.Name = "ExportPicCompleteView";
            this.Size = new Size(660, 160);
            this.ResumeLayout(false);
        }

        #region IExportPicCompleteView 成员

        public IExportPicCompletePresenter Presenter { get; set; }

        /// <summary>
        /// 显示导出结果：共 SourceFileRecordCnt 个商品，成功导出 ExportSuccessCnt 个
        /// </summary>
        public void SetCompleteSummary(OperationData operationData)
        {
            string defaultPath = Path.Combine(AppConfig.CurrentDomainDirectory, "ExportPicture");
            // Reads the key AppConfig/<tool code>/ExportPath and defaults to the ExportPicture
            // folder under the application directory.
            _exportPath = ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "ExportPath", defaultPath);
            if (string.IsNullOrEmpty(_exportPath))
            {
                _exportPath = defaultPath;
            }
            this.lblSummary.Text = "导出完成：共" + operationData.SourceFileRecordCnt + "个商品，成功导出" + operationData.ExportSuccessCnt + "个商品的图片。"
                + Environment.NewLine + "导出文件夹：" + _exportPath;
        }

        public void ShowView()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            Presenter.OnOpenFolder();
            try
            {
                // Starting a folder path opens it in the shell. Any failure is only logged, not
                // shown to the user.
                Process.Start(_exportPath);
            }
            catch (Exception ex)
            {
                Log.WriteLog("打开导出文件夹" + _exportPath + "出错", ex);
            }
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            Presenter.OnBeforeStep();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            Presenter.OnReStart();
        }
    }
}
