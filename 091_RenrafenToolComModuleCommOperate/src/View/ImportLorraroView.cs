/*
 * First step of the import into the Lorraro tool: it either asks the user to install the tool or
 * lets them pick the tool's shop database and import it. ShowView switches between these two
 * states and mounts the control in the host view for Presenter.ToolCode. After installing, the
 * find button asks RenrafenData again whether setup is needed and repaints through ShowView.
 * Import checks that a path was entered, then hands the trimmed path and the batch checkbox to the
 * presenter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 导入易掌柜页面：未安装易掌柜时在线安装、自动查找；选择易掌柜的网店数据库后导入。
    /// </summary>
    public class ImportLorraroView : XtraUserControl, IImportLorraroView
    {
        private LabelControl lblSetup;
        private SimpleButton btnInstall;
        private SimpleButton btnFind;
        private LabelControl lblDb;
        private TextBox txtDbPath;
        private SimpleButton btnSelect;
        private CheckBox chkFenpi;
        private SimpleButton btnBefore;
        private SimpleButton btnImport;

        public ImportLorraroView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblSetup = new LabelControl();
            this.btnInstall = new SimpleButton();
            this.btnFind = new SimpleButton();
            this.lblDb = new LabelControl();
            this.txtDbPath = new TextBox();
            this.btnSelect = new SimpleButton();
            this.chkFenpi = new CheckBox();
            this.btnBefore = new SimpleButton();
            this.btnImport = new SimpleButton();
            this.SuspendLayout();

            this.lblSetup.Location = new Point(20, 15);
            this.lblSetup.Size = new Size(440, 40);
            this.btnInstall.Location = new Point(470, 15);
            this.btnInstall.Size = new Size(80, 24);
            this.btnInstall.Text = "在线安装";
            this.btnInstall.Click += new EventHandler(this.btnInstall_Click);
            this.btnFind.Location = new Point(560, 15);
            this.btnFind.Size = new Size(80, 24);
            this.btnFind.Text = "自动查找";
            this.btnFind.Click += new EventHandler(this.btnFind_Click);

            this.lblDb.Location = new Point(20, 67);
            this.lblDb.Size = new Size(110, 20);
            this.lblDb.Text = "易掌柜网店数据库：";
            this.txtDbPath.Location = new Point(130, 65);
            this.txtDbPath.Size = new Size(400, 22);
            this.btnSelect.Location = new Point(540, 64);
            this.btnSelect.Size = new Size(60, 24);
            this.btnSelect.Text = "浏览";
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);

            this.chkFenpi.Location = new Point(130, 97);
            this.chkFenpi.Size = new Size(300, 22);
            this.chkFenpi.Text = "分批导入";

            this.btnBefore.Location = new Point(390, 150);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnImport.Location = new Point(480, 150);
            this.btnImport.Size = new Size(80, 26);
            this.btnImport.Text = "导入";
            this.btnImport.Click += new EventHandler(this.btnImport_Click);

            this.Controls.Add(this.lblSetup);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.lblDb);
            this.Controls.Add(this.txtDbPath);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.chkFenpi);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnImport);
            this.Name = "ImportLorraroView";
            this.Size = new Size(660, 200);
            this.ResumeLayout(false);
        }

        #region IImportLorraroView 成员

        public IImportLorraroPresenter Presenter { get; set; }

        /// <summary>
        /// isNeedSetup 为 true 时（未安装，startFile 为空）提示在线安装并且不能导入
        /// </summary>
        public void ShowView(bool isNeedSetup, string startFile)
        {
            // When setup is needed, install and find are shown and import is disabled. Once the
            // tool is installed they are hidden and import is enabled, and any path already typed
            // is kept.
            this.lblSetup.Text = isNeedSetup ? "未安装易掌柜，请单击“在线安装”，安装完成后单击“自动查找”。" : "请选择易掌柜的网店数据库（易掌柜安装目录下 TOOL 文件夹中的数据库文件），然后单击“导入”。";
            this.btnInstall.Visible = isNeedSetup;
            this.btnFind.Visible = isNeedSetup;
            this.btnImport.Enabled = !isNeedSetup;
            ToolViewBase toolView = ToolInfo.GetToolView(this.Presenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void btnInstall_Click(object sender, EventArgs e)
        {
            RenrafenData.SetupTool("EZHANGGUI");
        }

        /// <summary>
        /// 自动查找：安装完成后显示为已安装
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            string startFile = string.Empty;
            // Each click queries again, so the page switches to the import state only after the
            // tool is reported as installed.
            bool isNeedSetup = RenrafenData.NeedSetupTool("EZHANGGUI", out startFile);
            ShowView(isNeedSetup, startFile);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "网店数据库|*.db;*.sdf|所有文件|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtDbPath.Text = dialog.FileName;
                }
            }
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            this.Presenter.OnBeforeStep();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // A path of only spaces counts as empty. The file's existence is not checked here; the
            // presenter receives whatever text remains after trimming.
            if (string.IsNullOrEmpty(this.txtDbPath.Text.Trim()))
            {
                XtraMessageBox.Show("请选择易掌柜的网店数据库", "提示信息");
                return;
            }
            this.Presenter.OnNext(this.txtDbPath.Text.Trim(), this.chkFenpi.Checked);
        }
    }
}
