/*
 * A modal dialog for editing the text to be added to the head or foot of a description. InitView
 * records which end is being edited, sets the title, fills the memo, and then blocks in
 * ShowDialog. The OK button hands the key and the edited text to the presenter, and the Cancel
 * button notifies it. The form closes only through CloseView or through Cancel's DialogResult. The
 * presenter must be assigned before either button is clicked.
 */
using System;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 拍拍：编辑要添加到描述首部/尾部的内容
    /// </summary>
    internal class Description_EditForAddPaipaiView : XtraForm, IDescription_EditForAddPaipaiView
    {
        private System.ComponentModel.IContainer components = null;
        private MemoEdit rtxtText;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        /// <summary>
        /// "head" 或 "foot"
        /// </summary>
        private string _key;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rtxtText = new DevExpress.XtraEditors.MemoEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // rtxtText
            // 
            this.rtxtText.Location = new System.Drawing.Point(12, 12);
            this.rtxtText.Name = "rtxtText";
            this.rtxtText.Size = new System.Drawing.Size(560, 300);
            this.rtxtText.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(416, 322);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(497, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Description_EditForAddPaipaiView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 355);
            this.Controls.Add(this.rtxtText);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Description_EditForAddPaipaiView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑内容";
            this.ResumeLayout(false);
        }

        public Description_EditForAddPaipaiView()
        {
            InitializeComponent();
        }

        public IDescriptionPaipaiPresenter DescriptionPaipaiPresenter { get; set; }

        /// <summary>
        /// 显示要编辑的内容
        /// </summary>
        /// <param name="text">内容</param>
        /// <param name="key">"head"：首部；"foot"：尾部</param>
        public void InitView(string text, string key)
        {
            // Kept because btnOK_Click passes it back to the presenter. Any value other than
            // "head" gets the foot title.
            _key = key;
            this.Text = key == "head" ? "编辑首部内容" : "编辑尾部内容";
            this.rtxtText.Text = text;
            this.Icon = ToolServer.ToolBoxIcon;
            // ShowDialog blocks, so InitView returns only after the form closes.
            this.ShowDialog();
        }

        public void CloseView()
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK has no DialogResult, so the dialog stays open after this call until CloseView
            // is called.
            this.DescriptionPaipaiPresenter.OnBtnOKClickForEditForAddView(_key, this.rtxtText.Text);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel's DialogResult.Cancel closes the modal form after this handler returns.
            // Escape also comes here, because btnCancel is the CancelButton.
            this.DescriptionPaipaiPresenter.OnBtnCancelClickForEditForAddView();
        }
    }
}
