/*
 * A modal form asks the user either to locate a tool's startup executable or to choose online
 * installation, and reports which one happened. ShowViewUseDialog fills in the label texts and
 * visibility, stores the tool code, tool name and expected exe name in fields, shows the form
 * modally, and then returns CancelSetup and SelectedStartupFile through its out parameters. The
 * select button runs a file dialog that accepts a file only if its name matches ExeName, and it
 * saves the full path to user config under the tool code. The online button sets the flag and
 * closes. When online setup is not offered, the form shows the path saved earlier under that
 * config key as read-only text.
 */
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.Properties;

namespace Renrafen.ToolBox.Business.View
{
    public class SelectStartupFileView : XtraForm, ILoginPromptView, IViewBase
    {
        /// <summary>
        /// Both result fields start empty or false, so a form closed from the title bar reports
        /// neither a file nor online setup.
        /// </summary>
        public SelectStartupFileView()
        {
            this.SelectedStartupFile = string.Empty;
            this.CancelSetup = false;
            this.ExeName = string.Empty;
            this.ToolName = string.Empty;
            this.ToolCode = string.Empty;
            this.components = null;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectStartupFileView));
            LCenter = new LabelControl();
            BtnSelectFile = new SimpleButton();
            LOnline = new LabelControl();
            BtnOnline = new SimpleButton();
            LSetExe = new LabelControl();
            pictureBox_online = new PictureBox();
            pictureBox_cusize = new PictureBox();
            tb_startExc = new TextBox();
            lb_lastUseExc = new Label();
            ((ISupportInitialize)(this.pictureBox_online)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_cusize)).BeginInit();
            base.SuspendLayout();
            LCenter.Location = new Point(0x34, 0x27);
            LCenter.Name = "LCenter";
            LCenter.Size = new Size(0x90, 14);
            LCenter.TabIndex = 1;
            LCenter.Text = "下面的是您安装的应用中心,需要选择启动文件:";
            BtnSelectFile.Location = new Point(0xca, 0x20);
            BtnSelectFile.Name = "BtnSelectFile";
            BtnSelectFile.Size = new Size(0x54, 0x1b);
            BtnSelectFile.TabIndex = 5;
            BtnSelectFile.Text = "选择...";
            BtnSelectFile.Click += new EventHandler(this.CancelSelect);
            LOnline.Location = new Point(0x34, 120);
            LOnline.Name = "LOnline";
            LOnline.Size = new Size(0x90, 14);
            LOnline.TabIndex = 6;
            LOnline.Text = "下面的是没有安装的应用中心，您可以在线安装:";
            BtnOnline.Location = new Point(0xca, 0x73);
            BtnOnline.Name = "BtnOnline";
            BtnOnline.Size = new Size(0x54, 0x19);
            BtnOnline.TabIndex = 7;
            BtnOnline.Text = "在线安装";
            BtnOnline.Click += new EventHandler(this.SetupOnline);
            LSetExe.Appearance.ForeColor = Color.Gray;
            LSetExe.Appearance.Options.UseForeColor = true;
            LSetExe.Location = new Point(0x34, 0x41);
            LSetExe.Name = "LSetExe";
            LSetExe.Size = new Size(0x102, 14);
            LSetExe.TabIndex = 8;
            LSetExe.Text = "请设定中心启动exe文件: ";
            this.pictureBox_online.Image = Resources.GetOnlineInstallImage();
            this.pictureBox_online.Location = new Point(14, 110);
            this.pictureBox_online.Name = "pictureBox_online";
            this.pictureBox_online.Size = new Size(0x20, 0x20);
            this.pictureBox_online.TabIndex = 10;
            this.pictureBox_online.TabStop = false;
            this.pictureBox_cusize.Image = Resources.GetInstalledCenterImage();
            this.pictureBox_cusize.Location = new Point(14, 0x20);
            this.pictureBox_cusize.Name = "pictureBox_cusize";
            this.pictureBox_cusize.Size = new Size(0x20, 0x20);
            this.pictureBox_cusize.TabIndex = 9;
            this.pictureBox_cusize.TabStop = false;
            tb_startExc.Location = new Point(14, 120);
            tb_startExc.Multiline = true;
            tb_startExc.Name = "tb_startExc";
            tb_startExc.ReadOnly = true;
            tb_startExc.Size = new Size(0x12a, 0x3d);
            tb_startExc.TabIndex = 11;
            tb_startExc.Visible = false;
            lb_lastUseExc.AutoSize = true;
            lb_lastUseExc.Location = new Point(12, 0x67);
            lb_lastUseExc.Name = "lb_lastUseExc";
            lb_lastUseExc.Size = new Size(0x4f, 14);
            lb_lastUseExc.TabIndex = 12;
            lb_lastUseExc.Text = "上次的启动路径";
            lb_lastUseExc.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x144, 196);
            base.Controls.Add(this.lb_lastUseExc);
            base.Controls.Add(this.tb_startExc);
            base.Controls.Add(this.pictureBox_online);
            base.Controls.Add(this.pictureBox_cusize);
            base.Controls.Add(this.LSetExe);
            base.Controls.Add(this.BtnOnline);
            base.Controls.Add(this.LOnline);
            base.Controls.Add(this.BtnSelectFile);
            base.Controls.Add(this.LCenter);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SelectStartupFileView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SelectSartupFileView";
            base.Load += new EventHandler(this.AssignTopForm);
            ((ISupportInitialize)(this.pictureBox_online)).EndInit();
            ((ISupportInitialize)(this.pictureBox_cusize)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Load handler that clears the TopMost flag which ShowViewUseDialog sets just before
        /// ShowDialog.
        /// </summary>
        private void AssignTopForm(object sender, EventArgs e)
        {
            base.TopMost = false;
        }

        /// <summary>
        /// Wired to BtnSelectFile. The form closes only once Selectfiles has stored a path, so
        /// cancelling the file dialog leaves this form open.
        /// </summary>
        private void CancelSelect(object sender, EventArgs e)
        {
            Selectfiles();
            if (!string.IsNullOrEmpty(this.SelectedStartupFile))
            {
                base.Close();
            }
        }

        private void Selectfiles()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // Pre-fills the dialog with the expected exe name.
            dialog.FileName = this.ExeName;
            dialog.Title = "设定调用meal的exe文件路径";
            dialog.Filter = "应用启动文件(*.exe)|*.exe|所有文件(*.*)|*.*";
            dialog.ValidateNames = true;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            try
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the file-name part is compared. For example, a chosen path ending in
                    // Tool.EXE matches an ExeName of "tool.exe" whatever its folder or casing.
                    string str = Path.GetFileName(dialog.FileName);
                    if (this.ExeName.Equals(str, StringComparison.OrdinalIgnoreCase))
                    {
                        this.SelectedStartupFile = dialog.FileName;
                        // This config key is the one ShowViewUseDialog reads to show the last used
                        // path.
                        Tool.ToolServer.ConfigData.SetUserConfig("StartupPath", "StartupPath", this.ToolCode, this.SelectedStartupFile);
                    }
                    else
                    {
                        XtraMessageBox.Show(this.ToolName + "工具的启动文件名错误, 文件名必须为 \"" + this.ExeName + "\", 请重新选择!");
                        // Reopens the dialog after the error, and repeats until a matching file is
                        // picked or the dialog is cancelled.
                        Selectfiles();
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception from the dialog or the config write is shown as a message, and the
                // form stays open.
                XtraMessageBox.Show(exception.Message.ToString());
            }
        }

        private void SetupOnline(object sender, EventArgs e)
        {
            // Wired to BtnOnline.
            this.CancelSetup = true;
            base.Close();
        }

        public void ShowViewUseDialog(string toolCode, string toolName, string exeName, bool canSetupOnline, out bool needSetupOnline, out string startupFile)
        {
            this.Text = toolName + " 工具";
            this.LCenter.Text = "下面的是您安装的应用中心 " + toolName + "，需要选择启动文件:";
            // Positions the button 15 pixels past the label's right edge. With the designer size,
            // 52 + 144 + 15 gives 211.
            this.BtnSelectFile.Left = this.LCenter.Left + this.LCenter.Width + 15;
            this.LOnline.Text = "下面的是没有安装的应用中心 " + toolName + "，您可以在线安装:";
            this.BtnOnline.Left = this.LOnline.Left + this.LOnline.Width + 15;
            this.LSetExe.Text = "请设定中心启动exe文件 " + exeName;
            if (canSetupOnline)
            {
                this.LOnline.Visible = true;
                this.BtnOnline.Visible = true;
                this.pictureBox_online.Visible = true;

                lb_lastUseExc.Visible = false;
                tb_startExc.Visible = false;
            }
            else
            {
                this.LOnline.Visible = false;
                this.BtnOnline.Visible = false;
                this.pictureBox_online.Visible = false;


                // Reads the path that Selectfiles saved for this tool code.
                string exePath = Tool.ToolServer.ConfigData.GetUserConfig("StartupPath", "StartupPath", toolCode, string.Empty);
                if (!string.IsNullOrEmpty(exePath))
                {
                    lb_lastUseExc.Visible = true;
                    tb_startExc.Visible = true;
                    tb_startExc.Text = exePath;
                }
                else
                {
                    lb_lastUseExc.Visible = false;
                    tb_startExc.Visible = false;
                }
            }
            this.ExeName = exeName;
            this.ToolName = toolName;
            this.ToolCode = toolCode;
            needSetupOnline = false;
            startupFile = string.Empty;
            // TopMost is raised for the modal show and dropped again after it returns.
            base.TopMost = true;
            base.ShowDialog();
            base.TopMost = false;
            // Read only after ShowDialog returns, once a handler has closed the form.
            needSetupOnline = this.CancelSetup;
            startupFile = this.SelectedStartupFile;
        }

        private IContainer components;
        private LabelControl LCenter;
        private SimpleButton BtnSelectFile;
        private LabelControl LOnline;
        private SimpleButton BtnOnline;
        private LabelControl LSetExe;
        private PictureBox pictureBox_cusize;
        private PictureBox pictureBox_online;
        private TextBox tb_startExc;
        private Label lb_lastUseExc;
        private bool CancelSetup;
        private string ExeName;
        private string SelectedStartupFile;
        private string ToolCode;
        private string ToolName;
    }
}
