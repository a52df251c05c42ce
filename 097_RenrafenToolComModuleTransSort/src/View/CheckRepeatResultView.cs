/*
 * Shows the duplicate items in a fixed-size, centred, read-only grid, one row per item with name
 * then code, and leaves the user's choice in DialogResult. ShowResult fills the grid and then
 * blocks in ShowDialog. The two button handlers set OK or Cancel and close the form, so the caller
 * reads DialogResult after ShowResult returns.
 */
namespace Renrafen.Tool.ComModule.TransSort.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Renrafen.Tool.ComModule.TransSort.ViewEntity;
    using Renrafen.ToolBox.Tool;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Modal dialog that lists the items found already in the target shop and asks whether to take
    /// them out of the conversion. DialogResult is OK only when the user confirms.
    /// </summary>
    public class CheckRepeatResultView : XtraForm
    {
        private IContainer components;
        private Label lblInfo;
        private DataGridView grdRepeatItem;
        private DataGridViewTextBoxColumn colItemName;
        private DataGridViewTextBoxColumn colItemCode;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public CheckRepeatResultView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 显示重复的商品，等待用户确认
        /// </summary>
        /// <param name="repeatItemList">店铺中已存在的商品</param>
        internal void ShowResult(IList<CheckRepeatSpitemViewEntity> repeatItemList)
        {
            // With nothing to show, the dialog is not opened and the result is Cancel.
            if (repeatItemList == null || repeatItemList.Count <= 0)
            {
                base.DialogResult = DialogResult.Cancel;
                base.Close();
                return;
            }
            this.lblInfo.Text = "以下" + repeatItemList.Count + "条商品在目标店铺中已存在，是否从本次转换中删除？";
            // Rows are cleared first so that a second call on the same instance does not add to
            // the rows from an earlier list.
            this.grdRepeatItem.Rows.Clear();
            foreach (CheckRepeatSpitemViewEntity entity in repeatItemList)
            {
                // Values go in column order, ItemName into colItemName and ItemCode into
                // colItemCode; three entities give three rows.
                this.grdRepeatItem.Rows.Add(entity.ItemName, entity.ItemCode);
            }
            // The return value is ignored; the outcome stays in DialogResult, which btnOk_Click or
            // btnCancel_Click sets before closing.
            base.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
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
            this.components = new Container();
            this.lblInfo = new Label();
            this.grdRepeatItem = new DataGridView();
            this.colItemName = new DataGridViewTextBoxColumn();
            this.colItemCode = new DataGridViewTextBoxColumn();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            ((ISupportInitialize)this.grdRepeatItem).BeginInit();
            base.SuspendLayout();
            this.lblInfo.Location = new Point(12, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(0x1a0, 0x18);
            this.lblInfo.TabIndex = 0;
            this.grdRepeatItem.AllowUserToAddRows = false;
            this.grdRepeatItem.AllowUserToDeleteRows = false;
            this.grdRepeatItem.ReadOnly = true;
            this.grdRepeatItem.RowHeadersVisible = false;
            this.grdRepeatItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grdRepeatItem.Columns.AddRange(new DataGridViewColumn[] { this.colItemName, this.colItemCode });
            this.grdRepeatItem.Location = new Point(12, 0x24);
            this.grdRepeatItem.Name = "grdRepeatItem";
            this.grdRepeatItem.Size = new Size(0x1a0, 0xc8);
            this.grdRepeatItem.TabIndex = 1;
            this.colItemName.HeaderText = "商品名称";
            this.colItemName.Name = "colItemName";
            this.colItemName.FillWeight = 200f;
            this.colItemCode.HeaderText = "商家编码";
            this.colItemCode.Name = "colItemCode";
            this.btnOk.Location = new Point(0xd4, 0xf6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x58, 0x22);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "删除";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(0x138, 0xf6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x58, 0x22);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "保留";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1b8, 0x124);
            base.Controls.Add(this.lblInfo);
            base.Controls.Add(this.grdRepeatItem);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "CheckRepeatResultView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "重复商品";
            ((ISupportInitialize)this.grdRepeatItem).EndInit();
            base.ResumeLayout(false);
        }
    }
}
