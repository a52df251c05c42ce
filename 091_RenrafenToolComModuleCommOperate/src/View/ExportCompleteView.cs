/*
 * Shows the result of an export and offers follow-up actions on it: opening the folder, saving
 * product links to a text file and zipping the package with its pictures. The presenter drives it
 * through SetCompleteSummary, SetDefaultShow and ShowView, and the buttons call back into the
 * presenter. The OperationData kept from SetCompleteSummary is what the zip button works from.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 导出完成页面：导出结果、打开文件夹、导出商品链接、打包成压缩文件。
    /// </summary>
    public class ExportCompleteView : XtraUserControl, IExportCompleteView
    {
        private LabelControl lblSummary;
        private LabelControl lblFile;
        private SimpleButton btnOpenFolder;
        private SimpleButton btnExportLink;
        private SimpleButton btnZip;
        private SimpleButton btnBefore;
        private SimpleButton btnRestart;
        private OperationData _lastStep;

        public ExportCompleteView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblSummary = new LabelControl();
            this.lblFile = new LabelControl();
            this.btnOpenFolder = new SimpleButton();
            this.btnExportLink = new SimpleButton();
            this.btnZip = new SimpleButton();
            this.btnBefore = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblSummary.Location = new Point(20, 20);
            this.lblSummary.Size = new Size(600, 20);
            this.lblSummary.Text = "导出完成。";

            this.lblFile.Location = new Point(20, 50);
            this.lblFile.Size = new Size(600, 20);

            this.btnOpenFolder.Location = new Point(20, 90);
            this.btnOpenFolder.Size = new Size(100, 26);
            this.btnOpenFolder.Text = "打开文件夹";
            this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);

            this.btnExportLink.Location = new Point(130, 90);
            this.btnExportLink.Size = new Size(100, 26);
            this.btnExportLink.Text = "导出商品链接";
            this.btnExportLink.Click += new EventHandler(this.btnExportLink_Click);

            this.btnZip.Location = new Point(240, 90);
            this.btnZip.Size = new Size(100, 26);
            this.btnZip.Text = "打包数据包";
            this.btnZip.Click += new EventHandler(this.btnZip_Click);

            this.btnBefore.Location = new Point(390, 160);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnRestart.Location = new Point(480, 160);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.btnExportLink);
            this.Controls.Add(this.btnZip);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnRestart);
            this.Name = "ExportCompleteView";
            this.Size = new Size(660, 210);
            this.ResumeLayout(false);
        }

        #region IExportCompleteView 成员

        public IExportCompletePresenter Presenter { get; set; }

        public void ShowView()
        {
            // Requires Presenter to be set; without a tool view for its ToolCode nothing is shown.
            ToolViewBase toolView = ToolInfo.GetToolView(this.Presenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void OpenFolder(string path)
        {
            try
            {
                // Process.Start opens the path with the shell; any failure is only logged and is
                // not shown to the user.
                Process.Start(path);
            }
            catch (Exception ex)
            {
                Log.WriteLog("打开文件夹失败:" + path, ex);
            }
        }

        public bool ShowConfirm(string message)
        {
            // True only when the user answers Yes.
            return XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        /// <summary>
        /// 导出的条数与文件
        /// </summary>
        public void SetCompleteSummary(OperationData lastStep)
        {
            // Stored even when null, so a later zip click does nothing; with null, the labels keep
            // their previous text.
            _lastStep = lastStep;
            if (lastStep == null)
            {
                return;
            }
            this.lblSummary.Text = string.Format("导出完成：共{0}条商品，成功导出{1}条。", lastStep.SourceFileRecordCnt, lastStep.ExportSuccessCnt);
            this.lblFile.Text = "数据包：" + lastStep.FilePath;
        }

        /// <summary>
        /// 阿里巴巴的数据包不打包
        /// </summary>
        public void SetDefaultShow(int action)
        {
            // The zip button is shown for every action except ExportAlibaba.
            this.btnZip.Visible = action != (int)ChooseActionEnum.ExportAlibaba;
        }

        #endregion

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            this.Presenter.OnOpenFolder();
        }

        private void btnExportLink_Click(object sender, EventArgs e)
        {
            List<LinkInfo> links = this.Presenter.GetLinkInfos();
            // Null and empty lists both end with a message; a cancelled dialog exports nothing.
            if (links == null || links.Count == 0)
            {
                XtraMessageBox.Show("没有可以导出的商品链接", "提示信息");
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "文本文件|*.txt";
                dialog.FileName = "商品链接.txt";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.Presenter.ExportDetailUrl(dialog.FileName, links);
                }
            }
        }

        /// <summary>
        /// 把数据包文件和图片文件夹放进同名的文件夹并压缩
        /// </summary>
        private void btnZip_Click(object sender, EventArgs e)
        {
            // Without a stored step or file path there is nothing to pack.
            if (_lastStep == null || string.IsNullOrEmpty(_lastStep.FilePath))
            {
                return;
            }
            string filePath = _lastStep.FilePath;
            // E.g. D:\out\items.csv gives the folder D:\out\items, the file name items.csv and the
            // archive D:\out\items.zip, all of which are passed with the picture path to the
            // presenter's Zip.
            string folderName = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath));
            this.Presenter.Zip(folderName, filePath, folderName, _lastStep.PhotoPath, folderName, Path.GetFileName(filePath), folderName + ".zip");
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            this.Presenter.OnBeforeStep();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            this.Presenter.OnReStart();
        }
    }
}
