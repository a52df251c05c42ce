/*
 * Wizard window that drives the repair: a welcome page, an optional download page, and a finish
 * page, all hosted in pnlMain. On load, it ends other copies of this program and sets the title
 * and upgrade domain from the configuration. Next runs the file check. If the check finds work, it
 * offers to close a running main program, then starts the download. Progress and finish events
 * arrive on the UI thread through lblCopyRight. The caption "完成" on btnNextStep marks the finished
 * state: it changes what Next does and suppresses the exit prompt. When _isRepair is set, closing
 * the form starts the tool's main program.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using Renrafen.ApiClient.Upgrade;
using Renrafen.AutoRepair.Upgrade;
using Renrafen.CommonUtil;

namespace Renrafen.AutoRepair
{
    public class FrmDown : System.Windows.Forms.Form
    {
        public System.Windows.Forms.Button btnNextStep;
        public System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlMain;
        private System.ComponentModel.Container components = null;
        private UclWelComePanel uclWelcome;
        private UclUpdateFinish uclFinish;
        private UclDownFilePanel uclDownFile;
        private Label lblCopyRight;
        //是否修复成功，用于关闭此窗体时标记是否应该执行工具主程序
        private bool _isRepair = false;

        public FrmDown()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDown));
            this.btnNextStep = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblCopyRight = new System.Windows.Forms.Label();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnNextStep 
            // 
            this.btnNextStep.Location = new System.Drawing.Point(432, 440);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(72, 23);
            this.btnNextStep.TabIndex = 1;
            this.btnNextStep.Text = "下一步";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // btnCancel 
            // 
            this.btnCancel.Location = new System.Drawing.Point(520, 440);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取  消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlMain 
            // 
            this.pnlMain.Location = new System.Drawing.Point(136, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(488, 416);
            this.pnlMain.TabIndex = 4;
            // 
            // lblCopyRight 
            // 
            this.lblCopyRight.AutoSize = true;
            this.lblCopyRight.Location = new System.Drawing.Point(12, 443);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new System.Drawing.Size(167, 12);
            this.lblCopyRight.TabIndex = 5;
            this.lblCopyRight.Text = "示例工作室 @ 2025";
            // 
            // pnlLeft 
            // 
            this.pnlLeft.BackColor = System.Drawing.SystemColors.Highlight;
            this.pnlLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLeft.BackgroundImage")));
            this.pnlLeft.ForeColor = System.Drawing.SystemColors.Highlight;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(133, 414);
            this.pnlLeft.TabIndex = 3;
            // 
            // FrmDown 
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(616, 473);
            this.Controls.Add(this.lblCopyRight);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNextStep);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(632, 512);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(632, 512);
            this.Name = "FrmDown";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示例工具箱修复";
            this.Closed += new System.EventHandler(this.FrmDown_Closed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDown_FormClosing);
            this.Load += new System.EventHandler(this.FrmDown_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Strips a trailing .exe because GetProcessesByName expects names without the extension.
        /// For example, Tool.EXE becomes Tool. Only the first matching process is returned.
        /// </summary>
        private Process GetMainExeProcess(string appName)
        {
            if (appName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                appName = appName.Substring(0, appName.Length - 4);
            }
            System.Diagnostics.Process[] allProcess = System.Diagnostics.Process.GetProcessesByName(appName);
            foreach (System.Diagnostics.Process process in allProcess)
            {
                if (process.ProcessName.ToLower() == appName.ToLower())
                {
                    return process;
                }
            }
            return null;
        }

        /// <summary>
        /// Kills every process that shares this program's name, except the current one, which is
        /// excluded by Id.
        /// </summary>
        private void KillOtherRuningApp()
        {
            System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            System.Diagnostics.Process[] allProcess = System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);
            foreach (System.Diagnostics.Process process in allProcess)
            {
                if (process.ProcessName.ToLower() == currentProcess.ProcessName.ToLower()
                    && process.Id != currentProcess.Id)
                {
                    process.Kill();
                }
            }
        }

        private void FrmDown_Load(object sender, System.EventArgs e)
        {
            //结束当前应用程序的其他实例
            KillOtherRuningApp();
            //加载自定义控件到Panel中
            LoadUserControl();
            // The tool name sets both the window title and the welcome text. The upgrade domain is
            // assigned to UpgradeService before any check runs.
            string toolName = AppConfig.GetConfig("AppConfig", "Basic", "ToolName");
            this.Text = "【" + toolName + "】修复工具";
            //显示欢迎信息
            this.uclWelcome.InitialView(toolName);
            //获取下载修复站点地址
            UpgradeService.Domain = AppConfig.GetConfig("AppConfig", "Basic", "UpgradeDomain");
        }

        #region 根据是否更升级来动态加载控件
        /// <summary>
        /// Welcome and finish pages are created up front and toggled with Show and Hide. The
        /// download page is created later, only when a download starts.
        /// </summary>
        private void LoadUserControl()
        {
            this.uclWelcome = new UclWelComePanel();
            this.pnlMain.Controls.Add(this.uclWelcome);
            this.uclWelcome.Anchor = (
                (AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right;
            this.uclWelcome.Show();

            this.uclFinish = new UclUpdateFinish();
            this.pnlMain.Controls.Add(this.uclFinish);
            this.uclFinish.Anchor = (
                (AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right;
            this.uclFinish.Hide();
        }
        #endregion

        /// <summary>
        /// Once the caption is "完成", Next simply closes the form; otherwise it runs the check and
        /// chooses the next page.
        /// </summary>
        private void btnNextStep_Click(object sender, System.EventArgs e)
        {
            string msg = null;
            try
            {
                if (this.btnNextStep.Text == "完成")
                {
                    this.Close();
                    return;
                }
                if (this.IsDisposed)
                {
                    return;
                }

                DownOrUpgradeToolService downService = new DownOrUpgradeToolService();
                IList<FileBean> files = null;
                string startFile = string.Empty;

                // This call blocks while the progress-bar window runs the check.
                bool needDownloadOrUpdate = downService.NeedDownloadOrUpdate(out files, out startFile);
                this.btnNextStep.Enabled = false;
                if (needDownloadOrUpdate)//如果需要下载修复文件，则显示更新内容
                {
                    #region 检测安装目录是否有程序正在执行
                    //获取工具主程序全路径
                    startFile = GetGetToolStartFile();
                    // The start path comes from the configuration, not from the check result. The
                    // running-process test happens only when that file exists.
                    if (File.Exists(startFile))
                    {
                        FileInfo fi = new FileInfo(startFile);

                        Process process = GetMainExeProcess(fi.Name);
                        if (process != null)
                        {
                            string mainExeName = AppConfig.GetConfig("AppConfig", "Basic", "ToolName");
                            DialogResult dialogRet = MessageBox.Show("应用程序【" + mainExeName + "】正在执行，修复前需要关闭应用程序。" + Environment.NewLine
                                + "您确认要关闭并修复应用程序吗？", "修复提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            // Declining leaves the files untouched and shows a failure page. Next
                            // stays disabled here, so the window is closed with Cancel, which no
                            // longer prompts.
                            if (dialogRet == DialogResult.Cancel)
                            {
                                this.uclWelcome.Hide();
                                this.uclFinish.Show();
                                msg = "修复过程未完成，请关闭主应用程序后重试修复!";
                                this.uclFinish.ShowUclFinish(false, msg, null, Color.Red);
                                this.btnNextStep.Text = "完成";

                                return;
                            }
                            else if (dialogRet == DialogResult.OK && !process.HasExited)
                            {
                                // HasExited is checked first, because the process may have ended
                                // while the dialog was open.
                                process.Kill();
                            }
                        }
                    }
                    #endregion


                    this.uclWelcome.Hide();
                    this.btnNextStep.Enabled = false;
                    // Added to pnlMain without the anchors the other two pages get.
                    this.uclDownFile = new UclDownFilePanel();
                    this.pnlMain.Controls.Add(this.uclDownFile);
                    this.uclDownFile.Show();

                    downService.DownOrUpgradeProgressChanged += new DownOrUpgradeProgressChangedEventHandler(downService_DownOrUpgradeProgressChanged);
                    downService.DownOrUpgradeFinish += new DownOrUpgradeFinishEventHandler(downService_DownOrUpgradeFinish);
                    // lblCopyRight was created on the UI thread, so the service marshals both
                    // events back to that thread.
                    downService.StartDownOrUpdate(files, this.lblCopyRight);
                }
                else
                {
                    this.uclWelcome.Hide();
                    this.uclFinish.Show();
                    // Nothing to fetch still counts as repaired, so closing the form launches the
                    // main program.
                    this._isRepair = true;
                    msg = "系统文件已经是最新的不需要进行修复！";
                    this.uclFinish.ShowUclFinish(false, msg, null, Color.Black);
                    this.btnNextStep.Text = "完成";
                    this.btnNextStep.Enabled = true;
                }
            }
            catch (Exception err)
            {
                // Any exception during the check or setup lands on a failure page with the
                // finished caption, so the form can close without a prompt.
                this.uclWelcome.Hide();
                this.uclFinish.Show();
                msg = "程序修复失败！修复过程中出现异常！";
                this.uclFinish.ShowUclFinish(false, msg, null, Color.Red);
                this.btnNextStep.Text = "完成";
                this.btnNextStep.Enabled = true;
                Log.WriteLog(err);
            }
        }

        /// <summary>
        /// Runs on the UI thread via the service's Invoke. Only success sets _isRepair, and Cancel
        /// is disabled so the user leaves through the finished Next button.
        /// </summary>
        private void downService_DownOrUpgradeFinish(bool suc, string toolCode, string toolName)
        {
            this.uclDownFile.Hide();
            this.uclFinish.Show();
            string msg = "";
            if (suc)
            {
                this._isRepair = true;
                msg = "修复成功";
                this.uclFinish.ShowUclFinish(true, msg, null, Color.Black);
            }
            else
            {
                msg = "修复失败";
                this.uclFinish.ShowUclFinish(false, msg, null, Color.Red);
            }
            this.btnCancel.Enabled = false;
            this.btnNextStep.Text = "完成";
            this.btnNextStep.Enabled = true;
        }

        private void downService_DownOrUpgradeProgressChanged(string toolCode, int maxValue, int curValue, string taskInfo, string curProgressInfo)
        {
            // Guards against events arriving before uclDownFile exists. The task text is not
            // displayed.
            if (this.uclDownFile != null)
            {
                this.uclDownFile.SetProgressInfo(maxValue, curValue, curProgressInfo);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The configured executable name is appended to the parent folder computed by
        /// GetToolStartPath.
        /// </summary>
        private string GetGetToolStartFile()
        {
            return GetToolStartPath()
                + AppConfig.GetConfig("AppConfig", "Basic", "ToolExe");
        }
        /// <summary>
        /// Returns the parent of the application directory with a trailing separator. For example,
        /// C:\Box\Repair\ is trimmed to C:\Box\Repair, cut at the last separator to C:\Box, and
        /// returned as C:\Box\.
        /// </summary>
        private string GetToolStartPath()
        {
            string curPath = AppConfig.CurrentDomainDirectory;
            if (!string.IsNullOrEmpty(curPath))
            {
                if (curPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    curPath = curPath.TrimEnd(Path.DirectorySeparatorChar);
                }
                // With no separator, or one only at index 0, the path is kept as it is. A null or
                // empty directory is returned unchanged.
                if (curPath.LastIndexOf(Path.DirectorySeparatorChar) > 0)
                {
                    curPath = curPath.Substring(0, curPath.LastIndexOf(Path.DirectorySeparatorChar));
                }
                if (!curPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    curPath += Path.DirectorySeparatorChar.ToString();
                }
            }

            return curPath;
        }

        /// <summary>
        /// Silently does nothing when the executable is missing. Launch failures are logged and
        /// shown in a message box.
        /// </summary>
        private void Exec()
        {
            try
            {
                string file = GetGetToolStartFile();
                if (!System.IO.File.Exists(file))
                {
                    return;
                }

                System.Diagnostics.ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = file;
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception err)
            {
                string toolName = AppConfig.GetConfig("AppConfig", "Basic", "ToolName");
                Log.ErrorHandler("启动 " + toolName + " 失败", err);
                MessageBox.Show("启动 " + toolName + " 失败,错误信息为:" + err.Message);
            }
        }

        /// <summary>
        /// Closed fires after FormClosing has allowed the close, so the main program starts only
        /// after the wizard has really gone.
        /// </summary>
        private void FrmDown_Closed(object sender, System.EventArgs e)
        {
            if (this._isRepair)
            {
                Exec();
            }
        }

        private void FrmDown_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The exit prompt appears only while the work is unfinished. Choosing anything other
            // than OK cancels the close.
            if (this.btnNextStep.Text != "完成")
            {
                if (MessageBox.Show("修复还未完成，您确认要现在退出修复程序吗？", "退出提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
