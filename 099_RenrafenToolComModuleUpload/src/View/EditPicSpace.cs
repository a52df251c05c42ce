/*
 * Edits the per-user picture-category setting and the auto-clear-on-failed-upload flag for one
 * tool. ShowView fills the drop-down with the shop's categories from the presenter, restores both
 * saved values from user config, and then opens the form modally. OK writes both values back and
 * Close discards them. Every config key sits under section "AppConfig" and the upper-cased
 * presenter ToolCode, so UploadPresenter must be assigned before ShowView or either button handler
 * runs.
 */
namespace Renrafen.Tool.ComModule.Upload.View
{
    using DevExpress.XtraEditors;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.Upload.IPresenter;
    using Renrafen.Tool.ComModule.Upload.IView;
    using Renrafen.Tool.ComModule.Upload.ViewEntity;
    using Renrafen.ToolBox.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    ///  图片存放分类设置
    /// </summary>
    public class EditPicSpace : XtraForm, IEditPicSpace, IViewBase  
    {
        private IContainer components ;
        private Label label1;
        private CheckBox chkAutoClear;
        private DevExpress.XtraEditors.SimpleButton btnRefreshPicSpace;
        private ComboBox cobPicCategories;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        public INewUploadResultPresenter UploadPresenter { get; set; }

        public EditPicSpace()
        {
            InitializeComponent();
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both values are stored as strings through DataConvert, and ShowView reads them back
            // with the same keys.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", UploadPresenter.ToolCode.ToUpper(), "AutoClearFailPic", DataConvert.ToString(chkAutoClear.Checked));
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", UploadPresenter.ToolCode.ToUpper(), "PicCategory", DataConvert.ToString(cobPicCategories.SelectedValue));
            Close();
        }

        private void btnRefreshPicSpace_Click(object sender, EventArgs e)
        {
            InitialShopPicSpace();
        }

        private void InitialShopPicSpace()
        {
            try
            {
                // With no saved ShopId the default "" makes Convert.ToInt32 throw FormatException.
                // The catch then logs and shows the message, and the drop-down keeps whatever it
                // already held.
                int shopId = Convert.ToInt32(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", this.UploadPresenter.ToolCode.ToUpper(), "ShopId", ""));
                PicSpaceInfoViewEntity picSpaceInfo = this.UploadPresenter.GetPicCategoryInfo(shopId);
                // The list is rebound only when the presenter returns at least one category.
                // Otherwise the previous items stay.
                if (picSpaceInfo != null && picSpaceInfo.PicCategories != null && picSpaceInfo.PicCategories.Count > 0)
                {
                    // Members are set before DataSource so each bound item shows its Name and
                    // SelectedValue yields its Value, the value btnOK_Click saves.
                    this.cobPicCategories.DisplayMember = "Name";
                    this.cobPicCategories.ValueMember = "Value";
                    this.cobPicCategories.DataSource = picSpaceInfo.PicCategories;
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 显示页面
        /// </summary>
        public void ShowView()
        {
            InitialShopPicSpace();
            // The saved category is applied only after InitialShopPicSpace has bound the items,
            // because SelectedValue can only pick a value among the bound items.
            cobPicCategories.SelectedValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", UploadPresenter.ToolCode.ToUpper(), "PicCategory", "");
            // When no value is saved, the default string of true keeps the box checked, the same
            // as its designer state.
            chkAutoClear.Checked = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", UploadPresenter.ToolCode.ToUpper(), "AutoClearFailPic", DataConvert.ToString(true)));

            ShowDialog();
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
            this.label1 = new System.Windows.Forms.Label();
            this.chkAutoClear = new System.Windows.Forms.CheckBox();
            this.btnRefreshPicSpace = new DevExpress.XtraEditors.SimpleButton();
            this.cobPicCategories = new System.Windows.Forms.ComboBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "图片存放分类";
            // 
            // chkAutoClear
            // 
            this.chkAutoClear.Checked = true;
            this.chkAutoClear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoClear.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkAutoClear.ForeColor = System.Drawing.Color.Black;
            this.chkAutoClear.Location = new System.Drawing.Point(113, 59);
            this.chkAutoClear.Name = "chkAutoClear";
            this.chkAutoClear.Size = new System.Drawing.Size(226, 18);
            this.chkAutoClear.TabIndex = 16;
            this.chkAutoClear.Text = "图片上传失败时自动清除失败图片";
            this.chkAutoClear.UseVisualStyleBackColor = true;
            // 
            // btnRefreshPicSpace
            // 
            this.btnRefreshPicSpace.Location = new System.Drawing.Point(344, 31);
            this.btnRefreshPicSpace.Name = "btnRefreshPicSpace";
            this.btnRefreshPicSpace.Size = new System.Drawing.Size(62, 23);
            this.btnRefreshPicSpace.TabIndex = 15;
            this.btnRefreshPicSpace.Text = "刷新";
            this.btnRefreshPicSpace.Click += new System.EventHandler(this.btnRefreshPicSpace_Click);
            // 
            // cobPicCategories
            // 
            this.cobPicCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobPicCategories.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cobPicCategories.FormattingEnabled = true;
            this.cobPicCategories.Location = new System.Drawing.Point(112, 31);
            this.cobPicCategories.Name = "cobPicCategories";
            this.cobPicCategories.Size = new System.Drawing.Size(227, 22);
            this.cobPicCategories.TabIndex = 14;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.Location = new System.Drawing.Point(123, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.Location = new System.Drawing.Point(221, 116);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 19;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // EditPicSpace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 151);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.chkAutoClear);
            this.Controls.Add(this.btnRefreshPicSpace);
            this.Controls.Add(this.cobPicCategories);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPicSpace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图片存放分类设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
