/*
 * Lets the user change the prices of products and their variants in a checkbox grid, then hands
 * the whole grid back to IPriceAlibabaPresenter. IntialView lays out each product as a header row
 * followed by its variant rows. The formula and fixed-price buttons rewrite EditedValue on ticked
 * variant rows, and the reset button copies CurrentValue back onto every row. The two radio
 * buttons decide which of those input groups is usable. Saving asks for confirmation, then reads
 * the grid top to bottom and regroups it into product entities for OnSave.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SM = Renrafen.Tool.ComModule.Batch.ViewEntity;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// Each product is one header row with empty quantity cells, followed directly by one row per
    /// variant. An empty EditedValue is what marks a header row, and the edit and save handlers
    /// rely on that.
    /// </summary>
    internal class PriceAlibabaView : XtraForm, IView.IPriceAlibabaView
    {

        public PriceAlibabaView()
        {
            InitializeComponent();
            InitialColumns();
            // Selects "加" so that SelectedItem is never null when the formula button is clicked.
            cmbFormula.SelectedIndex = 0;
            // Setting Checked raises CheckedChanged, which applies the initial enabled state of
            // the two input groups.
            rdUseFormula.Checked = true;
        }

        private void InitialColumns()
        {
            // Drops any columns set up earlier so that cell lookups by name match these six.
            dgv.Columns.Clear();
            // Toggled only by dgv_CellMouseClick, since the grid itself is read-only. Every row
            // starts ticked.
            dgv.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "IsChecked", HeaderText = "", Width = 22 });
            // Hidden, but read back on save to identify the product and variant.
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "ItemId", HeaderText = "产品Id", ReadOnly = true, Visible = false });
            // Set only on variant rows, so header rows carry no KeyId.
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "KeyId", HeaderText = "销售属性Id", ReadOnly = true, Visible = false });
            // Fill makes this column take the width left over by the fixed 100-pixel columns.
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "ShowName", HeaderText = "产品标题", Width = 100, ReadOnly = true, SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "CurrentValue", HeaderText = "原价格", Width = 100, ReadOnly = true, SortMode = DataGridViewColumnSortMode.NotSortable });
            // Read-only, so it changes only through the formula, set and reset buttons.
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "EditedValue", HeaderText = "现价格", Width = 100, ReadOnly = true, SortMode = DataGridViewColumnSortMode.NotSortable });
        }

        /// <summary>
        /// Must be assigned before Save is confirmed, because btnSave_Click calls OnSave on it.
        /// </summary>
        public IPriceAlibabaPresenter PriceAlibabaPresenter { get; set; }

        /// <summary>
        /// Rows are appended without clearing, so calling this twice lists every product twice.
        /// Header rows leave CurrentValue and EditedValue unset to keep them distinguishable from
        /// variants.
        /// </summary>
        public void IntialView(IList<SM.AlibabaViewEntity> sourceViewEntityList)
        {
            int iRow;
            DataGridViewRow dr;
            // A null list throws here. A product with two variants adds three rows, and a product
            // with no variants adds only its header row.
            foreach (var item in sourceViewEntityList)
            {
                iRow = dgv.Rows.Add();
                dr = dgv.Rows[iRow];
                dr.Cells["ItemId"].Value = item.ItemId;
                dr.Cells["IsChecked"].Value = true;
                dr.Cells["ShowName"].Value = item.ItemName;
                if (item.NeedEditEntityList != null && item.NeedEditEntityList.Count > 0)
                {
                    foreach (var editItem in item.NeedEditEntityList)
                    {
                        iRow = dgv.Rows.Add();
                        dr = dgv.Rows[iRow];
                        dr.Cells["IsChecked"].Value = true;
                        dr.Cells["ItemId"].Value = item.ItemId;
                        dr.Cells["ShowName"].Value = editItem.ShowName;
                        // Right-aligning the variant names sets them apart visually from the
                        // left-aligned product titles above them.
                        dr.Cells["ShowName"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dr.Cells["KeyId"].Value = editItem.KeyId;
                        dr.Cells["CurrentValue"].Value = editItem.CurrentValue;
                        // A variant whose EditedValue is null would be treated as a header row by
                        // the edit and save handlers.
                        dr.Cells["EditedValue"].Value = editItem.EditedValue;
                    }
                }
            }
        }

        /// <summary>
        /// ShowDialog blocks until the form closes, so the caller resumes only after save, cancel
        /// or CloseView.
        /// </summary>
        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.ShowDialog();
        }

        /// <summary>
        /// Ignores the Checked value and always enables the formula group while disabling the
        /// fixed-price group.
        /// </summary>
        private void rdUseFormula_CheckedChanged(object sender, EventArgs e)
        {
            txtUseNewNum.Enabled = false;
            btnUseNewNumOk.Enabled = false;
            cmbFormula.Enabled = true;
            txtFormula.Enabled = true;
            btnFormulaOK.Enabled = true;
        }

        /// <summary>
        /// Mirror of the handler above. It always enables the fixed-price group and disables the
        /// formula group.
        /// </summary>
        private void rdUseNewNum_CheckedChanged(object sender, EventArgs e)
        {
            txtUseNewNum.Enabled = true;
            btnUseNewNumOk.Enabled = true;
            cmbFormula.Enabled = false;
            txtFormula.Enabled = false;
            btnFormulaOK.Enabled = false;
        }

        /// <summary>
        /// Shared by both text boxes. KeyDown sets it and the following KeyPress for the same key
        /// reads it, so only digits and Backspace are typed. Pasted text is not filtered.
        /// </summary>
        private bool nonNumberEntered = false;
        /// <summary>
        /// Top-row and keypad digits, Backspace, period and keypad decimal pass through. A letter
        /// such as A sets the flag, so its KeyPress is swallowed. Arrow keys and Delete raise no
        /// KeyPress, so they keep working.
        /// </summary>
        private void txtFormula_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
            {
                if (e.KeyCode != Keys.Back && e.KeyCode != Keys.OemPeriod && e.KeyCode != Keys.Decimal)
                {
                    nonNumberEntered = true;
                }
            }
        }

        /// <summary>
        /// Setting Handled stops the character from reaching the text box.
        /// </summary>
        private void txtFormula_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumberEntered)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The same key rule as txtFormula_KeyDown, written to the shared flag.
        /// </summary>
        private void txtUseNewNum_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
            {
                if (e.KeyCode != Keys.Back && e.KeyCode != Keys.OemPeriod && e.KeyCode != Keys.Decimal)
                {
                    nonNumberEntered = true;
                }
            }
        }

        /// <summary>
        /// Drops the character when the preceding KeyDown flagged it.
        /// </summary>
        private void txtUseNewNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumberEntered)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Undoes every formula and fixed-price change at once, because the original price stays
        /// untouched in CurrentValue.
        /// </summary>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            DataGridViewRow dr = null;
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                dr = dgv.Rows[i];
                // Applies to every row whether ticked or not. Header rows copy null onto null and
                // stay header rows.
                dr.Cells["EditedValue"].Value = dr.Cells["CurrentValue"].Value;
            }
        }

        private void btnFormulaOK_Click(object sender, EventArgs e)
        {
            // Any operator other than "加" subtracts.
            bool isAdd = false;
            // The amount is read once and applied to each row. The change builds on the current
            // EditedValue rather than CurrentValue, so adding 2 twice to a price of 10 gives 14.
            var sourceNum = DataConvert.ToDecimal(txtFormula.Text);
            if ("加".Equals(cmbFormula.SelectedItem))
            {
                isAdd = true;
            }
            else if ("减".Equals(cmbFormula.SelectedItem))
            {
                isAdd = false;
            }
            foreach (DataGridViewRow dr in dgv.Rows)
            {
                // Only ticked variant rows change. Header rows are skipped even when ticked,
                // because their EditedValue is null.
                if (dr.Cells["EditedValue"].Value != null && DataConvert.ToBoolean(dr.Cells["IsChecked"].Value))
                {
                    if (isAdd)
                    {
                        dr.Cells["EditedValue"].Value = DataConvert.ToDecimal(dr.Cells["EditedValue"].Value) + sourceNum;
                    }
                    else
                    {
                        // Subtraction floors at zero. For example, 5 minus 3 gives 2, while 5
                        // minus 8 gives 0 rather than -3.
                        dr.Cells["EditedValue"].Value = (DataConvert.ToDecimal(dr.Cells["EditedValue"].Value) - sourceNum) <= 0 ? 0 : DataConvert.ToDecimal(dr.Cells["EditedValue"].Value) - sourceNum;
                    }
                }
            }
        }

        private void btnUseNewNumOk_Click(object sender, EventArgs e)
        {
            // Every ticked variant gets the same value, stored as a decimal. For example, entering
            // 9.9 sets all of them to 9.9 regardless of their old prices.
            var sourceNum = DataConvert.ToDecimal(txtUseNewNum.Text);
            foreach (DataGridViewRow dr in dgv.Rows)
            {
                if (dr.Cells["EditedValue"].Value != null && DataConvert.ToBoolean(dr.Cells["IsChecked"].Value))
                {
                    dr.Cells["EditedValue"].Value = sourceNum;
                }
            }
        }

        /// <summary>
        /// The grid is read-only, so ticks are toggled here by hand. Ticking a header row does not
        /// tick its variants.
        /// </summary>
        private void dgv_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A click on the column header has RowIndex -1, and a click on the row header has
            // ColumnIndex -1. Neither toggles anything.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            if (dgv.Columns[e.ColumnIndex].Name.Equals("IsChecked"))
            {
                DataGridViewCheckBoxCell dgvcb = dgv.Rows[e.RowIndex].Cells["IsChecked"] as DataGridViewCheckBoxCell;
                // A null value counts as unticked, so the first click ticks it.
                dgvcb.Value = !DataConvert.ToBoolean(dgvcb.Value);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Cancel leaves the grid unchanged and sends nothing to the presenter.
            var dr = XtraMessageBox.Show("您确定要批量修改价格吗？", "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr.Equals(DialogResult.OK))
            {
                IList<SM.AlibabaViewEntity> sourceList = new List<SM.AlibabaViewEntity>();
                SM.AlibabaViewEntity sourceEntity = null;
                // Row 0 must be a header row, since sourceEntity starts null and a variant row
                // reads its ItemId.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    DataGridViewRow dr1 = dgv.Rows[i];
                    // Variant rows are grouped under the most recent header row. Sorting or
                    // reordering rows would attach variants to the wrong product, so the quantity
                    // columns are not sortable.
                    if (dr1.Cells["EditedValue"].Value == null)
                    {
                        // The rows H1, V1a, V1b, H2 give two entities, the first with two variants
                        // and the second with none.
                        sourceEntity = new SM.AlibabaViewEntity();
                        sourceEntity.ItemId = DataConvert.ToInt(dr1.Cells["ItemId"].Value);
                        sourceEntity.ItemName = DataConvert.ToString(dr1.Cells["ShowName"].Value);
                        sourceEntity.NeedEditEntityList = new List<SM.NeedEditEntity>();
                        sourceList.Add(sourceEntity);
                    }
                    else
                    {
                        SM.NeedEditEntity needEntity = new SM.NeedEditEntity();
                        // A variant is kept only if its ItemId matches the current header's. A row
                        // under a different product's header is dropped from the save.
                        if (DataConvert.ToInt(dr1.Cells["ItemId"].Value) == sourceEntity.ItemId)
                        {
                            needEntity.CurrentValue = DataConvert.ToString(dr1.Cells["CurrentValue"].Value);
                            // Quantities travel as strings, while ids are converted to int.
                            needEntity.EditedValue = DataConvert.ToString(dr1.Cells["EditedValue"].Value);
                            needEntity.KeyId = DataConvert.ToInt(dr1.Cells["KeyId"].Value);
                            needEntity.ShowName = DataConvert.ToString(dr1.Cells["ShowName"].Value);
                            sourceEntity.NeedEditEntityList.Add(needEntity);
                        }
                    }
                }
                // Every product and every variant is passed on, ticked or not and changed or not.
                // Tick state is not included.
                PriceAlibabaPresenter.OnSave(sourceList);
            }
        }

        /// <summary>
        /// Closes the dialog and ends the ShowDialog call made in ShowView.
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// Only shows the message. Closing the dialog is left to CloseView.
        /// </summary>
        public void ShowChangeResult(string errorInfo)
        {
            lblError.Text = errorInfo;
        }

        #region 控件初始化
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RenrafenDataGridViewWithCheckBox dgv;
        private SimpleButton btnSave;
        private SimpleButton btnReSet;
        /// <summary>
        /// Has no Click handler. Its Cancel DialogResult closes the modal form without reaching the
        /// presenter.
        /// </summary>
        private SimpleButton btnCancel;
        private RadioButton rdUseFormula;
        private RadioButton rdUseNewNum;
        private ComboBox cmbFormula;
        private TextBox txtFormula;
        private TextBox txtUseNewNum;
        private SimpleButton btnFormulaOK;
        private SimpleButton btnUseNewNumOk;
        /// <summary>
        /// Written only by ShowChangeResult, in red and anchored to the bottom-left corner.
        /// </summary>
        private LabelControl lblError;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgv = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.rdUseFormula = new System.Windows.Forms.RadioButton();
            this.rdUseNewNum = new System.Windows.Forms.RadioButton();
            this.cmbFormula = new System.Windows.Forms.ComboBox();
            this.txtFormula = new System.Windows.Forms.TextBox();
            this.txtUseNewNum = new System.Windows.Forms.TextBox();
            this.btnFormulaOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnUseNewNumOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgv.CheckBoxColumnVisible = true;
            this.dgv.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.DispalyTotalInfo = true;
            this.dgv.Location = new System.Drawing.Point(12, 12);
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersWidth = 65;
            this.dgv.RowTemplate.Height = 18;
            this.dgv.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(599, 328);
            this.dgv.TabIndex = 0;
            this.dgv.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_CellMouseClick);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(557, 457);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(54, 23);
            this.btnSave.TabIndex = 17;
            this.btnSave.Text = "应用";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(409, 457);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(60, 23);
            this.btnReSet.TabIndex = 18;
            this.btnReSet.Text = "还原";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(493, 457);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 23);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "取消";
            // 
            // rdUseFormula
            // 
            this.rdUseFormula.AutoSize = true;
            this.rdUseFormula.Location = new System.Drawing.Point(21, 365);
            this.rdUseFormula.Name = "rdUseFormula";
            this.rdUseFormula.Size = new System.Drawing.Size(85, 18);
            this.rdUseFormula.TabIndex = 20;
            this.rdUseFormula.TabStop = true;
            this.rdUseFormula.Text = "使用新公式";
            this.rdUseFormula.UseVisualStyleBackColor = true;
            this.rdUseFormula.CheckedChanged += new System.EventHandler(this.rdUseFormula_CheckedChanged);
            // 
            // rdUseNewNum
            // 
            this.rdUseNewNum.AutoSize = true;
            this.rdUseNewNum.Location = new System.Drawing.Point(21, 402);
            this.rdUseNewNum.Name = "rdUseNewNum";
            this.rdUseNewNum.Size = new System.Drawing.Size(85, 18);
            this.rdUseNewNum.TabIndex = 21;
            this.rdUseNewNum.TabStop = true;
            this.rdUseNewNum.Text = "赋予新价格";
            this.rdUseNewNum.UseVisualStyleBackColor = true;
            this.rdUseNewNum.CheckedChanged += new System.EventHandler(this.rdUseNewNum_CheckedChanged);
            // 
            // cmbFormula
            // 
            this.cmbFormula.FormattingEnabled = true;
            this.cmbFormula.Items.AddRange(new object[] {
            "加",
            "减"});
            this.cmbFormula.Location = new System.Drawing.Point(117, 365);
            this.cmbFormula.Name = "cmbFormula";
            this.cmbFormula.Size = new System.Drawing.Size(70, 20);
            this.cmbFormula.TabIndex = 22;
            // 
            // txtFormula
            // 
            this.txtFormula.Location = new System.Drawing.Point(205, 364);
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.Size = new System.Drawing.Size(100, 21);
            this.txtFormula.TabIndex = 23;
            this.txtFormula.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFormula_KeyDown);
            this.txtFormula.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFormula_KeyPress);
            // 
            // txtUseNewNum
            // 
            this.txtUseNewNum.Location = new System.Drawing.Point(117, 402);
            this.txtUseNewNum.Name = "txtUseNewNum";
            this.txtUseNewNum.Size = new System.Drawing.Size(188, 21);
            this.txtUseNewNum.TabIndex = 24;
            this.txtUseNewNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUseNewNum_KeyDown);
            this.txtUseNewNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUseNewNum_KeyPress);
            // 
            // btnFormulaOK
            // 
            this.btnFormulaOK.Location = new System.Drawing.Point(324, 365);
            this.btnFormulaOK.Name = "btnFormulaOK";
            this.btnFormulaOK.Size = new System.Drawing.Size(61, 23);
            this.btnFormulaOK.TabIndex = 25;
            this.btnFormulaOK.Text = "确定";
            this.btnFormulaOK.Click += new System.EventHandler(this.btnFormulaOK_Click);
            // 
            // btnUseNewNumOk
            // 
            this.btnUseNewNumOk.Location = new System.Drawing.Point(324, 402);
            this.btnUseNewNumOk.Name = "btnUseNewNumOk";
            this.btnUseNewNumOk.Size = new System.Drawing.Size(61, 23);
            this.btnUseNewNumOk.TabIndex = 26;
            this.btnUseNewNumOk.Text = "确定";
            this.btnUseNewNumOk.Click += new System.EventHandler(this.btnUseNewNumOk_Click);
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(27, 438);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 14);
            this.lblError.TabIndex = 27;
            // 
            // PriceAlibabaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 492);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnUseNewNumOk);
            this.Controls.Add(this.btnFormulaOK);
            this.Controls.Add(this.txtUseNewNum);
            this.Controls.Add(this.txtFormula);
            this.Controls.Add(this.cmbFormula);
            this.Controls.Add(this.rdUseNewNum);
            this.Controls.Add(this.rdUseFormula);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dgv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PriceAlibabaView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改-价格";
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

    }
}
