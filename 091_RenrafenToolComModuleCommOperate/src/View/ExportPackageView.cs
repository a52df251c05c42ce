/*
 * Collects the package file, the picture folder, the format-5 flag and the mobile-description
 * picture option, then passes them to the presenter on Export. ShowView fills in the defaults and
 * puts the control in the tool window. When the picture option is hidden or left at its first
 * entry, no picture handling is requested.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 导出数据包页面：数据包文件、图片文件夹、是否淘宝助理5格式、手机描述与主图的图片处理。
    /// </summary>
    public class ExportPackageView : XtraUserControl, IExportPackageView
    {
        private LabelControl lblFile;
        private TextBox txtFile;
        private SimpleButton btnFile;
        private LabelControl lblPhoto;
        private TextBox txtPhoto;
        private SimpleButton btnPhoto;
        private CheckBox chkTaobao5;
        private ComboBox cbPicOpeType;
        private SimpleButton btnExport;
        private SimpleButton btnBefore;
        private SimpleButton btnRestart;

        public ExportPackageView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblFile = new LabelControl();
            this.txtFile = new TextBox();
            this.btnFile = new SimpleButton();
            this.lblPhoto = new LabelControl();
            this.txtPhoto = new TextBox();
            this.btnPhoto = new SimpleButton();
            this.chkTaobao5 = new CheckBox();
            this.cbPicOpeType = new ComboBox();
            this.btnExport = new SimpleButton();
            this.btnBefore = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblFile.Location = new Point(20, 22);
            this.lblFile.Size = new Size(90, 20);
            this.lblFile.Text = "数据包文件：";
            this.txtFile.Location = new Point(110, 20);
            this.txtFile.Size = new Size(400, 22);
            this.btnFile.Location = new Point(520, 19);
            this.btnFile.Size = new Size(60, 24);
            this.btnFile.Text = "浏览";
            this.btnFile.Click += new EventHandler(this.btnFile_Click);

            this.lblPhoto.Location = new Point(20, 57);
            this.lblPhoto.Size = new Size(90, 20);
            this.lblPhoto.Text = "图片文件夹：";
            this.txtPhoto.Location = new Point(110, 55);
            this.txtPhoto.Size = new Size(400, 22);
            this.btnPhoto.Location = new Point(520, 54);
            this.btnPhoto.Size = new Size(60, 24);
            this.btnPhoto.Text = "浏览";
            this.btnPhoto.Click += new EventHandler(this.btnPhoto_Click);

            this.chkTaobao5.Location = new Point(110, 90);
            this.chkTaobao5.Size = new Size(300, 22);
            this.chkTaobao5.Text = "导出淘宝助理5格式（含水印图片）";

            this.cbPicOpeType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPicOpeType.Location = new Point(110, 122);
            this.cbPicOpeType.Size = new Size(250, 22);
            this.cbPicOpeType.Items.AddRange(new object[] { "不处理手机描述图片", "手机描述图片作为主图", "主图作为手机描述图片" });
            this.cbPicOpeType.SelectedIndex = 0;

            this.btnExport.Location = new Point(300, 180);
            this.btnExport.Size = new Size(80, 26);
            this.btnExport.Text = "导出";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);

            this.btnBefore.Location = new Point(390, 180);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnRestart.Location = new Point(480, 180);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.lblPhoto);
            this.Controls.Add(this.txtPhoto);
            this.Controls.Add(this.btnPhoto);
            this.Controls.Add(this.chkTaobao5);
            this.Controls.Add(this.cbPicOpeType);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnRestart);
            this.Name = "ExportPackageView";
            this.Size = new Size(660, 230);
            this.ResumeLayout(false);
        }

        #region IExportPackageView 成员

        public IExportPackagePresenter Presenter { get; set; }

        /// <summary>
        /// 显示导出页面：fileName 为默认的数据包文件，图片放在它旁边的同名文件夹
        /// </summary>
        public void ShowView(int action, string defaultPath, string fileName, bool hasWaterPic, bool hasCreateMobileDesc)
        {
            this.txtFile.Text = fileName;
            // The picture folder defaults to a folder beside the file named after it, e.g.
            // D:\out\items.csv gives D:\out\items; with no file name, defaultPath is used, and ??
            // guards against a null directory name, such as for a root path.
            this.txtPhoto.Text = string.IsNullOrEmpty(fileName) ? defaultPath
                : Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty, Path.GetFileNameWithoutExtension(fileName));
            this.chkTaobao5.Checked = hasWaterPic;
            this.cbPicOpeType.SelectedIndex = 0;
            // The picture option is reset to its first entry and hidden unless mobile descriptions
            // can be created, and either way PicOpeType becomes 0.
            this.cbPicOpeType.Visible = hasCreateMobileDesc;
            ToolViewBase toolView = ToolInfo.GetToolView(this.Presenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        /// <summary>
        /// 图片处理方式：0 不处理，2 手机描述图片作为主图，3 主图作为手机描述图片
        /// </summary>
        private int PicOpeType
        {
            get
            {
                // Maps the list index to a code: index 0 or a hidden list gives 0, index 1 gives 2
                // and index 2 gives 3.
                if (!this.cbPicOpeType.Visible || this.cbPicOpeType.SelectedIndex <= 0)
                {
                    return 0;
                }
                return this.cbPicOpeType.SelectedIndex + 1;
            }
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSV文件|*.csv";
                // Starts the dialog from the current text, so an existing choice is kept when the
                // dialog is cancelled.
                dialog.FileName = this.txtFile.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtFile.Text = dialog.FileName;
                }
            }
        }

        private void btnPhoto_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = this.txtPhoto.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtPhoto.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Only the file is checked; an empty picture folder is passed on as it is.
            if (string.IsNullOrEmpty(this.txtFile.Text.Trim()))
            {
                XtraMessageBox.Show("请选择数据包文件", "提示信息");
                return;
            }
            // Picture moving is requested before the export, and the same code is then passed to
            // OnExport as well.
            if (this.PicOpeType > 0)
            {
                this.Presenter.OnPictureMove(this.PicOpeType);
            }
            this.Presenter.OnExport(this.txtFile.Text.Trim(), this.txtPhoto.Text.Trim(), this.chkTaobao5.Checked, this.PicOpeType);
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
