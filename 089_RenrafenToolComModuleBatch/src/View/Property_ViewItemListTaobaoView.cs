/*
 * Builds a fixed-size, read-only grid with two columns, one for item names and one for category
 * names. Each ShowView call refills the grid with one row per item name and writes the same
 * category name into every row. It then opens the form as a modal dialog. An instance can be shown
 * again, because every call starts from an empty grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IView;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// Read-only dialog listing item names, with every row paired with the same category name.
    /// </summary>
    internal class Property_ViewItemListTaobaoView : DevExpress.XtraEditors.XtraForm, IProperty_ViewItemListTaobaoView, Renrafen.ToolBox.Common.IViewBase
    {
        private System.ComponentModel.IContainer components;
        private DataGridView dgv_productSort;
        private DataGridViewTextBoxColumn ProductName;
        private DataGridViewTextBoxColumn sortName;

        protected override void Dispose(bool disposing)
        {
            // The components container is never assigned in this class, so only base.Dispose does
            // any work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgv_productSort = new System.Windows.Forms.DataGridView();
            this.ProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_productSort)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_productSort
            // 
            this.dgv_productSort.AllowUserToAddRows = false;
            this.dgv_productSort.AllowUserToDeleteRows = false;
            this.dgv_productSort.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgv_productSort.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_productSort.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_productSort.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_productSort.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_productSort.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_productSort.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_productSort.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProductName,
            this.sortName});
            this.dgv_productSort.EnableHeadersVisualStyles = false;
            this.dgv_productSort.Location = new System.Drawing.Point(8, 9);
            this.dgv_productSort.Name = "dgv_productSort";
            this.dgv_productSort.ReadOnly = true;
            this.dgv_productSort.RowHeadersVisible = false;
            this.dgv_productSort.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgv_productSort.RowTemplate.Height = 23;
            this.dgv_productSort.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_productSort.Size = new System.Drawing.Size(613, 295);
            this.dgv_productSort.TabIndex = 2;
            // 
            // ProductName
            // 
            this.ProductName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ProductName.HeaderText = "商品名称";
            this.ProductName.Name = "ProductName";
            this.ProductName.ReadOnly = true;
            // 
            // sortName
            // 
            this.sortName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sortName.HeaderText = "类目名称";
            this.sortName.Name = "sortName";
            this.sortName.ReadOnly = true;
            // 
            // Property_ViewItemListTaobaoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 316);
            this.Controls.Add(this.dgv_productSort);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Property_ViewItemListTaobaoView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看商品和类目";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_productSort)).EndInit();
            this.ResumeLayout(false);

        }
        public Property_ViewItemListTaobaoView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Rows are cleared first. For a null or empty list the method returns without showing the
        /// dialog.
        /// </summary>
        public void ShowView(string sortName, IList<string> itemNameList)
        {
            this.dgv_productSort.Rows.Clear();
            if (itemNameList == null || itemNameList.Count <= 0)
            {
                return;
            }
            
            int Index = 0;
            DataGridViewRow dr = null;
            foreach (string task in itemNameList)
            {
                // Rows.Add() appends one empty row and returns its index. With three names the
                // indexes run 0, 1, 2, and each one fetches the row just added.
                Index = this.dgv_productSort.Rows.Add();
                dr = this.dgv_productSort.Rows[Index];
                // Cells are looked up by the column Name set in InitializeComponent, so renaming a
                // column breaks these lines.
                dr.Cells["sortName"].Value = sortName;
                dr.Cells["ProductName"].Value = task;
            }

            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            // Clearing the selection stops the first row from opening highlighted.
            dgv_productSort.ClearSelection();
            // ShowDialog blocks the caller until the user closes the form, so ShowView returns
            // only after the dialog is dismissed.
            this.ShowDialog(); 
        }
    }
}
