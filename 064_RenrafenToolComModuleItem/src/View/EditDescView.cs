/*
 * A modal dialog that frames a description view supplied by the presenter and routes its three
 * buttons back to that presenter. LoadView must run before ShowView so the view is already in the
 * panel when the dialog blocks. OK and Cancel set DialogResult, which closes the modal form once
 * the click handler returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// 编辑描述
    /// </summary>
    public class EditDescView : XtraForm, IEditDescView
    {
        private System.ComponentModel.IContainer components;

        private SimpleButton btnRemovePics;

        private SimpleButton btnCancel;

        private SimpleButton btnOK;

        private PanelControl palDesc;

        public EditDescView()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the icon loaded from resources there.
            this.Icon = ToolServer.ToolBoxIcon;
        }
        private void btnRemovePics_Click(object sender, EventArgs e)
        {
            EditDescPresenter.OnRemovePics();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set before OnOK runs, so the form closes after the presenter
            // returns.
            DialogResult = DialogResult.OK;
            EditDescPresenter.OnOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #region 属性

        /// <summary>
        /// 宝贝描述Presenter
        /// </summary>
        public IEditDescPresenter EditDescPresenter { get; set; }

        #endregion 属性

        #region IEditDescView接口

        /// <summary>
        /// 加载宝贝详情界面
        /// </summary>
        /// <param name="descView">宝贝详情界面</param>
        public void LoadView(UserControl descView)
        {
            descView.Dock = DockStyle.Fill;
            // Docking fills the panel, which is anchored on all four sides and so resizes with the
            // form.
            this.palDesc.Controls.Add(descView);
        }

        /// <summary>
        /// 显示视图
        /// </summary>
        public void ShowView()
        {
            // Blocks until the dialog closes.
            this.ShowDialog();
        }

        #endregion IEditDescView接口

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDescView));
            this.btnRemovePics = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.palDesc = new PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.palDesc)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemovePics
            // 
            this.btnRemovePics.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRemovePics.Location = new Point(549, 518);
            this.btnRemovePics.Name = "btnRemovePics";
            this.btnRemovePics.Size = new Size(100, 23);
            this.btnRemovePics.TabIndex = 6;
            this.btnRemovePics.Text = "清除无效图片";
            this.btnRemovePics.Click += new EventHandler(this.btnRemovePics_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(736, 518);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(655, 518);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // palDesc
            // 
            this.palDesc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.palDesc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palDesc.Location = new Point(1, 1);
            this.palDesc.Name = "palDesc";
            this.palDesc.Size = new Size(811, 512);
            this.palDesc.TabIndex = 9;
            // 
            // EditDescView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(806, 540);
            this.Controls.Add(this.palDesc);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnRemovePics);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "EditDescView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "编辑描述";
            ((System.ComponentModel.ISupportInitialize)(this.palDesc)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
