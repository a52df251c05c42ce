/*
 * A modal dialog showing an item's current name in a label and its proposed new name in an
 * editable box. OK and Cancel close the form only through their DialogResult values, with Enter
 * and Escape mapped to them. After ShowDialog returns, the caller can read the edited name from
 * EditName.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 自动改名：手工编辑一个商品的新名称
    /// </summary>
    public class EditNameView : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private LabelControl lblItemName;
        private TextEdit txtEditName;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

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
            this.lblItemName = new DevExpress.XtraEditors.LabelControl();
            this.txtEditName = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblItemName
            // 
            this.lblItemName.Location = new System.Drawing.Point(12, 15);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(460, 14);
            this.lblItemName.TabIndex = 0;
            // 
            // txtEditName
            // 
            this.txtEditName.Location = new System.Drawing.Point(12, 40);
            this.txtEditName.Name = "txtEditName";
            this.txtEditName.Size = new System.Drawing.Size(460, 21);
            this.txtEditName.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(316, 74);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 74);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // EditNameView
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 107);
            this.Controls.Add(this.lblItemName);
            this.Controls.Add(this.txtEditName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditNameView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑商品名称";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 显示商品的原名称和要编辑的新名称
        /// </summary>
        public EditNameView(string itemName, string editName)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.lblItemName.Text = itemName;
            this.txtEditName.Text = editName;
        }

        /// <summary>
        /// 编辑后的名称
        /// </summary>
        public string EditName
        {
            // Surrounding whitespace is dropped, so "  abc " yields "abc" and an all-blank entry
            // yields an empty string.
            get { return this.txtEditName.Text.Trim(); }
        }
    }
}
