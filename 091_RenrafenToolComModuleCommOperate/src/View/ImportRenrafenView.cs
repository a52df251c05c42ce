/*
 * A DevExpress user control that asks the user for a program's start executable, checks that a
 * DB\nsdata.sdf database sits beside it, and passes that database path to the presenter. ShowView
 * receives whether setup is needed and a start-file path. It switches between the install row and
 * the found-path row, sizes and centres the path box, stores the path, and asks the tool view for
 * the presenter's tool code to display the control. The file dialog or auto search can replace the
 * path later, and auto search calls ShowView again. Presenter must be assigned before ShowView or
 * the next and back buttons run, since all three dereference it.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 更新甩手掌柜数据
    /// </summary>
    public class ImportRenrafenView : DevExpress.XtraEditors.XtraUserControl, Renrafen.Tool.ComModule.CommOperate.IView.IImportRenrafenView
    {
        public ImportRenrafenView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 甩手掌柜启动文件路径
        /// </summary>
        private string _startupFile = string.Empty;
        /// <summary>
        /// 甩手掌柜启动文件名
        /// </summary>
        private string _exeName = "NetShopClient.exe";
        /// <summary>
        /// 初始化显示
        /// </summary>
        /// <param name="isNeedSetup"></param>
        /// <param name="startFile"></param>
        public void ShowView(bool isNeedSetup, string startFile)
        {
            // When setup is needed, the install row, arrow and auto-search button show and the "no
            // change needed" label hides; otherwise the reverse.
            panel1.Visible = isNeedSetup;
            pictureBox3.Visible = isNeedSetup;
            btnSelect.Visible = isNeedSetup;
            label2.Visible = !isNeedSetup;
            if (!isNeedSetup)
            {
                // Moves panel2 into the freed space under panel1. With the designer values (panel1
                // at y 21, height 41), panel2 goes to y 62.
                panel2.Location = new Point(panel1.Location.X, panel1.Location.Y + panel1.Size.Height);
            }
            Graphics g = System.Drawing.Graphics.FromHwnd(renrafenInstallPathText.Handle);
            Font font = renrafenInstallPathText.Font;
            // A null path is measured as empty text. Only the measurement uses the trimmed text,
            // while the stored path keeps any spaces.
            SizeF sizef = g.MeasureString((startFile ?? string.Empty).Trim(), font);
            // The box only grows, and only for text between 450 pixels wide and panel2's width
            // (600). A 520-pixel path sets the width to 520, while a 300-pixel path keeps the
            // designer's 449.
            if (DataConvert.ToInt(sizef.Width) > 450 && DataConvert.ToInt(sizef.Width) < this.panel2.Width)
            {
                renrafenInstallPathText.Width = DataConvert.ToInt(sizef.Width);
            }
            // Centres the box in panel2, so a width of 600 with a 449-wide box gives Left = 300 -
            // 224 = 76.
            renrafenInstallPathText.Left = panel2.Width / 2 - renrafenInstallPathText.Width / 2;
            this._startupFile = startFile;
            renrafenInstallPathText.Text = _startupFile;
            ToolViewBase toolView = ToolInfo.GetToolView(this.Presenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }
        /// <summary>
        /// 获取或设置 IImportRenrafenPresenter
        /// </summary>
        public IImportRenrafenPresenter Presenter
        {
            get;
            set;
        }
        private void btnSelectPath_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        private void OpenFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = _exeName;
            ofd.Title = "选择文件(Open)";
            ofd.Filter = "Exe文件(*.exe)|*.exe";
            ofd.ValidateNames = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            try
            {
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string fileName = System.IO.Path.GetFileName(ofd.FileName);
                    // Only the file name is compared, ignoring case, so the file may come from any
                    // folder.
                    if (this._exeName.Equals(fileName, System.StringComparison.OrdinalIgnoreCase))
                    {
                        this._startupFile = ofd.FileName;
                        renrafenInstallPathText.Text = _startupFile;
                    }
                    else
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("甩手掌柜的启动文件是" + _exeName + "，当前选择的文件不正确，请重新选择！");
                        // Reopens the dialog until a file with the right name is chosen or the
                        // user cancels; cancelling keeps the previous path.
                        OpenFile();
                    }
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message.ToString());
            }
        }

        private void btnImportRenrafen_Click(object sender, EventArgs e)
        {
            // A null or empty path stops here, before Path.GetDirectoryName is reached.
            if (string.IsNullOrEmpty(_startupFile))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择甩手掌柜启动文件", "提示");
                return;
            }
            // The database is DB\nsdata.sdf beside the start file: "C:\NS\NetShopClient.exe" gives
            // "C:\NS\DB\nsdata.sdf".
            string filePath = Path.Combine(Path.Combine(Path.GetDirectoryName(_startupFile), "DB"), "nsdata.sdf");
            // The executable's name is not checked again here; only the presence of the database
            // file decides.
            if (!System.IO.File.Exists(filePath))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择正确的甩手掌柜启动文件，名称为NetShopClient.exe！", "提示");
                return;
            }
            this.Presenter.OnNext(filePath);
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            string toolCode = "NETSHOP_NEW";
            // Uses the same fixed tool code as the auto search in btnSelect_Click.
            RenrafenData.SetupTool(toolCode);
        }

        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            this.Presenter.OnBeforeStep();
        }

        /// <summary>
        /// 自动查找启动文件
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            string startFile = string.Empty;
            string toolCode = "NETSHOP_NEW";
            // NeedSetupTool gives both the setup flag and the found start file. ShowView then lays
            // the view out again, and moving panel2 repeatedly puts it in the same place each
            // time.
            bool isNeedSetup = RenrafenData.NeedSetupTool(toolCode, out startFile);
            ShowView(isNeedSetup, startFile);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a header split at 42 pixels and a lower split whose fixed bottom panel holds the
        /// back and next buttons. A group box holds the install row (panel1) and the path row
        /// (panel2).
        /// </summary>
        private void InitializeComponent()
        {
            messageLable = new DevExpress.XtraEditors.LabelControl();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            splitContainer2 = new System.Windows.Forms.SplitContainer();
            groupBox1 = new System.Windows.Forms.GroupBox();
            pictureBox3 = new System.Windows.Forms.PictureBox();
            panel2 = new System.Windows.Forms.Panel();
            btnSelectPath = new DevExpress.XtraEditors.SimpleButton();
            renrafenInstallPathText = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            label2 = new System.Windows.Forms.Label();
            btnSelect = new DevExpress.XtraEditors.SimpleButton();
            panel1 = new System.Windows.Forms.Panel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            label1 = new System.Windows.Forms.Label();
            btnInstall = new DevExpress.XtraEditors.SimpleButton();
            btnBeforeStep = new DevExpress.XtraEditors.SimpleButton();
            btnImportRenrafen = new DevExpress.XtraEditors.SimpleButton();
            pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit1.Properties)).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // messageLable
            // 
            messageLable.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            messageLable.Appearance.Options.UseFont = true;
            messageLable.Location = new System.Drawing.Point(23, 14);
            messageLable.Name = "messageLable";
            messageLable.Size = new System.Drawing.Size(143, 12);
            messageLable.TabIndex = 0;
            messageLable.Text = "选择甩手掌柜的启动文件";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(pictureEdit1);
            splitContainer1.Panel1.Controls.Add(messageLable);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            splitContainer1.Size = new System.Drawing.Size(950, 600);
            splitContainer1.SplitterDistance = 42;
            splitContainer1.TabIndex = 4;
            // 
            // pictureEdit1
            // 
            pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            pictureEdit1.Location = new System.Drawing.Point(0, 41);
            pictureEdit1.Name = "pictureEdit1";
            pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit1.Properties.ShowMenu = false;
            pictureEdit1.Size = new System.Drawing.Size(950, 1);
            pictureEdit1.TabIndex = 6;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer2.IsSplitterFixed = true;
            splitContainer2.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(groupBox1);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(btnBeforeStep);
            splitContainer2.Panel2.Controls.Add(btnImportRenrafen);
            splitContainer2.Panel2.Controls.Add(pictureEdit2);
            splitContainer2.Size = new System.Drawing.Size(950, 554);
            splitContainer2.SplitterDistance = 504;
            splitContainer2.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            groupBox1.Controls.Add(pictureBox3);
            groupBox1.Controls.Add(panel2);
            groupBox1.Controls.Add(panel1);
            groupBox1.Location = new System.Drawing.Point(138, 103);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(654, 262);
            groupBox1.TabIndex = 18;
            groupBox1.TabStop = false;
            // 
            // pictureBox3
            // 
            pictureBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            pictureBox3.Image = Renrafen.Tool.ComModule.CommOperate.Properties.Resources.指示箭头;
            pictureBox3.Location = new System.Drawing.Point(392, 63);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(60, 60);
            pictureBox3.TabIndex = 10;
            pictureBox3.TabStop = false;
            // 
            // panel2
            // 
            panel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            panel2.Controls.Add(btnSelectPath);
            panel2.Controls.Add(renrafenInstallPathText);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(pictureBox2);
            panel2.Controls.Add(label2);
            panel2.Controls.Add(btnSelect);
            panel2.Location = new System.Drawing.Point(25, 127);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(600, 100);
            panel2.TabIndex = 9;
            // 
            // btnSelectPath
            // 
            btnSelectPath.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnSelectPath.Location = new System.Drawing.Point(292, 10);
            btnSelectPath.Name = "btnSelectPath";
            btnSelectPath.Size = new System.Drawing.Size(96, 27);
            btnSelectPath.TabIndex = 4;
            btnSelectPath.Text = "选择启动文件";
            btnSelectPath.Click += new System.EventHandler(btnSelectPath_Click);
            // 
            // renrafenInstallPathText
            // 
            renrafenInstallPathText.Anchor = System.Windows.Forms.AnchorStyles.Top;
            renrafenInstallPathText.Enabled = false;
            renrafenInstallPathText.Location = new System.Drawing.Point(81, 62);
            renrafenInstallPathText.Name = "renrafenInstallPathText";
            renrafenInstallPathText.Size = new System.Drawing.Size(449, 21);
            renrafenInstallPathText.TabIndex = 1;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = System.Drawing.Color.DimGray;
            label4.Location = new System.Drawing.Point(150, 44);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(265, 14);
            label4.TabIndex = 8;
            label4.Text = "注：请选择安装目录下的文件NetShopClient.exe";
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label3.AutoSize = true;
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Location = new System.Drawing.Point(147, 18);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(139, 14);
            label3.TabIndex = 5;
            label3.Text = "已安装甩手掌柜，请单击";
            // 
            // pictureBox2
            // 
            pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            pictureBox2.Image = Renrafen.Tool.ComModule.CommOperate.Properties.Resources.已安装;
            pictureBox2.Location = new System.Drawing.Point(110, 9);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(32, 32);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 7;
            pictureBox2.TabStop = false;
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label2.AutoSize = true;
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(394, 18);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(101, 14);
            label2.TabIndex = 5;
            label2.Text = "(默认不需要更改)";
            // 
            // btnSelect
            // 
            btnSelect.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnSelect.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnSelect.Appearance.ForeColor = System.Drawing.Color.Black;
            btnSelect.Appearance.Options.UseFont = true;
            btnSelect.Appearance.Options.UseForeColor = true;
            btnSelect.ImageIndex = 0;
            btnSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSelect.Location = new System.Drawing.Point(397, 10);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new System.Drawing.Size(96, 27);
            btnSelect.TabIndex = 6;
            btnSelect.Text = "自动查找";
            btnSelect.Click += new System.EventHandler(btnSelect_Click);
            // 
            // panel1
            // 
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(btnInstall);
            panel1.Location = new System.Drawing.Point(25, 21);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(600, 41);
            panel1.TabIndex = 9;
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            pictureBox1.Image = Renrafen.Tool.ComModule.CommOperate.Properties.Resources.unistall;
            pictureBox1.Location = new System.Drawing.Point(109, 4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(32, 32);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 7;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(147, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(139, 14);
            label1.TabIndex = 5;
            label1.Text = "未安装甩手掌柜，请单击";
            // 
            // btnInstall
            // 
            btnInstall.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnInstall.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnInstall.Appearance.ForeColor = System.Drawing.Color.Black;
            btnInstall.Appearance.Options.UseFont = true;
            btnInstall.Appearance.Options.UseForeColor = true;
            btnInstall.ImageIndex = 0;
            btnInstall.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnInstall.Location = new System.Drawing.Point(292, 9);
            btnInstall.Name = "btnInstall";
            btnInstall.Size = new System.Drawing.Size(96, 27);
            btnInstall.TabIndex = 6;
            btnInstall.Text = "在线安装";
            btnInstall.Click += new System.EventHandler(btnInstall_Click);
            // 
            // btnBeforeStep
            // 
            btnBeforeStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnBeforeStep.Location = new System.Drawing.Point(385, 12);
            btnBeforeStep.Name = "btnBeforeStep";
            btnBeforeStep.Size = new System.Drawing.Size(75, 23);
            btnBeforeStep.TabIndex = 8;
            btnBeforeStep.Text = "上一步";
            btnBeforeStep.Click += new System.EventHandler(btnBeforeStep_Click);
            // 
            // btnImportRenrafen
            // 
            btnImportRenrafen.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnImportRenrafen.Location = new System.Drawing.Point(490, 12);
            btnImportRenrafen.Name = "btnImportRenrafen";
            btnImportRenrafen.Size = new System.Drawing.Size(75, 23);
            btnImportRenrafen.TabIndex = 7;
            btnImportRenrafen.Text = "下一步";
            btnImportRenrafen.Click += new System.EventHandler(btnImportRenrafen_Click);
            // 
            // pictureEdit2
            // 
            pictureEdit2.Dock = System.Windows.Forms.DockStyle.Top;
            pictureEdit2.Location = new System.Drawing.Point(0, 0);
            pictureEdit2.Name = "pictureEdit2";
            pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit2.Properties.ShowMenu = false;
            pictureEdit2.Size = new System.Drawing.Size(950, 1);
            pictureEdit2.TabIndex = 6;
            // 
            // ImportRenrafenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(splitContainer1);
            this.Name = "ImportRenrafenView";
            this.Size = new System.Drawing.Size(950, 600);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureEdit1.Properties)).EndInit();
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit2.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl messageLable;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.SimpleButton btnBeforeStep;
        private DevExpress.XtraEditors.SimpleButton btnImportRenrafen;
        private DevExpress.XtraEditors.SimpleButton btnSelectPath;
        /// <summary>
        /// The designer disables this box, so only the dialog and auto search change its text.
        /// </summary>
        private System.Windows.Forms.TextBox renrafenInstallPathText;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnInstall;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton btnSelect;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label1;
    }
}
