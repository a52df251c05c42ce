/*
 * Lets the user pick a CSV package and its photo folder, then hands both paths to the presenter.
 * Choosing a file calls OnCheckFile. The presenter replies through ShowSysList with the package
 * format, the target systems and a photo folder, and ShowSysList fills the label, combo box and
 * photo text box. BindShopList fills the shop combo box and shows it only when there is at least
 * one shop. Next sends the file path and the trimmed photo path to OnNextStep. ShowView places the
 * page in the tool view named by ToolCode, which defaults to CommonData.ToolCode but can be set by
 * another tool that shares this page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.TransPackage.Common;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.TransPackage.View
{
    /// <summary>
    /// 选择数据包：淘宝或阿里的CSV数据包和它的图片文件夹，显示数据包格式和可转换的系统
    /// </summary>
    public class SelectPackageView : XtraUserControl, ISelectPackageView
    {
        private LabelControl lblFile;
        /// <summary>
        /// Read-only, so the path can only come from the file dialog.
        /// </summary>
        private TextBox txtFile;
        private SimpleButton btnFile;
        private LabelControl lblPhoto;
        /// <summary>
        /// Editable, so the user may type a folder as well as browse for one.
        /// </summary>
        private TextBox txtPhoto;
        private SimpleButton btnPhoto;
        private LabelControl lblSys;
        private LabelControl lblAimSys;
        private ComboBox cmbAimSys;
        /// <summary>
        /// Hidden until BindShopList binds at least one shop.
        /// </summary>
        private ComboBox cmbShop;
        private SimpleButton btnNext;

        public SelectPackageView()
        {
            InitializeComponent();
            // Takes the code set through CommonData.Initial. A sharing tool can overwrite it after
            // construction.
            this.ToolCode = CommonData.ToolCode;
        }

        private void InitializeComponent()
        {
            this.lblFile = new LabelControl();
            this.txtFile = new TextBox();
            this.btnFile = new SimpleButton();
            this.lblPhoto = new LabelControl();
            this.txtPhoto = new TextBox();
            this.btnPhoto = new SimpleButton();
            this.lblSys = new LabelControl();
            this.lblAimSys = new LabelControl();
            this.cmbAimSys = new ComboBox();
            this.cmbShop = new ComboBox();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblFile.Location = new Point(20, 24);
            this.lblFile.Size = new Size(90, 20);
            this.lblFile.Text = "数据包文件：";
            this.txtFile.Location = new Point(110, 22);
            this.txtFile.Size = new Size(430, 22);
            this.txtFile.ReadOnly = true;
            this.btnFile.Location = new Point(550, 20);
            this.btnFile.Size = new Size(80, 26);
            this.btnFile.Text = "选择...";
            this.btnFile.Click += new EventHandler(this.btnFile_Click);

            this.lblPhoto.Location = new Point(20, 60);
            this.lblPhoto.Size = new Size(90, 20);
            this.lblPhoto.Text = "图片文件夹：";
            this.txtPhoto.Location = new Point(110, 58);
            this.txtPhoto.Size = new Size(430, 22);
            this.btnPhoto.Location = new Point(550, 56);
            this.btnPhoto.Size = new Size(80, 26);
            this.btnPhoto.Text = "选择...";
            this.btnPhoto.Click += new EventHandler(this.btnPhoto_Click);

            this.lblSys.Location = new Point(20, 96);
            this.lblSys.Size = new Size(610, 20);
            this.lblSys.Text = "数据包格式：";

            this.lblAimSys.Location = new Point(20, 128);
            this.lblAimSys.Size = new Size(90, 20);
            this.lblAimSys.Text = "可转换为：";
            this.cmbAimSys.Location = new Point(110, 126);
            this.cmbAimSys.Size = new Size(200, 22);
            this.cmbAimSys.DropDownStyle = ComboBoxStyle.DropDownList;

            this.cmbShop.Location = new Point(330, 126);
            this.cmbShop.Size = new Size(210, 22);
            this.cmbShop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbShop.Visible = false;

            this.btnNext.Location = new Point(550, 170);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.lblPhoto);
            this.Controls.Add(this.txtPhoto);
            this.Controls.Add(this.btnPhoto);
            this.Controls.Add(this.lblSys);
            this.Controls.Add(this.lblAimSys);
            this.Controls.Add(this.cmbAimSys);
            this.Controls.Add(this.cmbShop);
            this.Controls.Add(this.btnNext);
            this.Name = "SelectPackageView";
            this.Size = new Size(660, 210);
            this.ResumeLayout(false);
        }

        #region ISelectPackageView 成员

        public ISelectPackagePresenter Presenter { get; set; }

        /// <summary>
        /// 显示本页面的工具：默认是转包工具，共用本页面的工具（上传到淘宝）设为它自己的编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        public void ShowView()
        {
            // If no view is registered under ToolCode, nothing is shown and no error is raised.
            ToolViewBase toolView = ToolInfo.GetToolView(this.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 绑定店铺列表
        /// </summary>
        public void BindShopList(IList<BeanWithImg> list)
        {
            // Clearing first keeps a repeat call from adding the shops twice.
            this.cmbShop.Items.Clear();
            foreach (BeanWithImg bean in list)
            {
                this.cmbShop.Items.Add(bean);
            }
            // An empty list hides the combo box again.
            this.cmbShop.Visible = this.cmbShop.Items.Count > 0;
        }

        public void ShowMessage(string msg)
        {
            XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public bool ShowConfirm(string msg)
        {
            // Only OK returns true; Cancel or closing the box returns false.
            return XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        /// <summary>
        /// 显示数据包格式、可转换的系统和图片文件夹
        /// </summary>
        public void ShowSysList(SysEnum sysEnum, IList<Sys_sysInfo> sysList, string photoFolder)
        {
            // Taobao and Alibaba get display names, and any other SysEnum value shows its member
            // name.
            this.lblSys.Text = "数据包格式：" + (sysEnum == SysEnum.Taobao ? "淘宝数据包" : sysEnum == SysEnum.Alibaba ? "阿里数据包" : sysEnum.ToString());
            this.cmbAimSys.Items.Clear();
            foreach (Sys_sysInfo info in sysList)
            {
                // Each target system shows its Name and carries its Id as a string.
                this.cmbAimSys.Items.Add(new Bean(info.Name, info.Id.ToString()));
            }
            // The first target is preselected. With an empty list nothing is selected.
            if (this.cmbAimSys.Items.Count > 0)
            {
                this.cmbAimSys.SelectedIndex = 0;
            }
            // The folder from the presenter overwrites whatever the user typed.
            this.txtPhoto.Text = photoFolder;
        }

        #endregion

        private void btnFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "CSV数据包(*.csv)|*.csv";
                // On cancel the old path stays and OnCheckFile is not called.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                this.txtFile.Text = dialog.FileName;
            }
            SysEnum sysEnum;
            // The presenter checks the newly chosen file.
            Presenter.OnCheckFile(this.txtFile.Text, out sysEnum);
        }

        private void btnPhoto_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The dialog starts in the current folder only when that folder exists; otherwise
                // it uses its default.
                if (Directory.Exists(this.txtPhoto.Text))
                {
                    dialog.SelectedPath = this.txtPhoto.Text;
                }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtPhoto.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Only the photo path is trimmed, because the file path always comes from the dialog.
            Presenter.OnNextStep(this.txtFile.Text, this.txtPhoto.Text.Trim());
        }
    }
}
