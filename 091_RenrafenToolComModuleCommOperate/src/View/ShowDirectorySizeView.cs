/*
 * Warning dialog for a save folder that is short of space. The constructor measures free space on
 * the drive holding savePath and writes it, with the path, into the message. The open button
 * launches that folder through the shell.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 磁盘空间不足提示：保存图片的磁盘剩余空间不足时显示，可以打开该文件夹清理。
    /// </summary>
    public class ShowDirectorySizeView : XtraForm
    {
        private LabelControl lblMessage;
        private SimpleButton btnOpen;
        private SimpleButton btnClose;
        private string _savePath;

        public ShowDirectorySizeView(string savePath)
        {
            // Stored before anything else so btnOpen_Click opens the same path later.
            _savePath = savePath;
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            string free = string.Empty;
            try
            {
                // Root.Name yields the drive root, e.g. "D:\" for "D:\pics". Any failure here is
                // logged and free stays empty, so the message simply lacks the figure.
                DriveInfo drive = new DriveInfo(new DirectoryInfo(savePath).Root.Name);
                // Integer division twice gives whole megabytes, e.g. 524,288,000 bytes / 1024 /
                // 1024 = 500.
                free = (drive.AvailableFreeSpace / 1024 / 1024) + "M";
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            this.lblMessage.Text = "保存图片的磁盘剩余空间" + free + "，不足500M，请清理磁盘或另选保存的文件夹后再处理描述图片。"
                + Environment.NewLine + "保存位置：" + savePath;
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.btnOpen = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(20, 20);
            this.lblMessage.Size = new Size(380, 60);

            this.btnOpen.Location = new Point(220, 95);
            this.btnOpen.Size = new Size(80, 26);
            this.btnOpen.Text = "打开文件夹";
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);

            this.btnClose.Location = new Point(310, 95);
            this.btnClose.Size = new Size(80, 26);
            this.btnClose.Text = "关闭";
            this.btnClose.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(420, 140);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "磁盘空间不足";
            this.Name = "ShowDirectorySizeView";
            this.ResumeLayout(false);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // A folder path passed to Process.Start opens in the shell's file browser. A
                // failure is only logged, and the dialog stays open.
                Process.Start(_savePath);
            }
            catch (Exception ex)
            {
                Log.WriteLog("打开文件夹失败:" + _savePath, ex);
            }
        }
    }
}
