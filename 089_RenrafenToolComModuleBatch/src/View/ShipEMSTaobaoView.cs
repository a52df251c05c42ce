/*
 * Runs a modal dialog for batch-changing an EMS postage value on a list of items, either to a
 * fixed new price or by an operator and operand applied to each item. The view holds no pricing
 * logic: preview, reset and save send the grid's bound list and the raw input text to the
 * presenter in ShipEMSTaobaoPresenter, which answers by calling back RrefreshList, ShowError or
 * the message-box methods. That presenter must be set before InitView, because the dialog's events
 * dereference it. Typed full-width characters are converted to half-width as they are entered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;

namespace Renrafen.Tool.ComModule.Batch.View
{
    internal class ShipEMSTaobaoView : XtraForm, IShipEMSTaobaoView, IViewBase
    {
        private IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        private DevExpress.XtraEditors.LabelControl lblGridInfo;
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.PanelControl palBatchEdit;
        private System.Windows.Forms.DataGridView dgvItems;
        private DevExpress.XtraEditors.LabelControl lblNumsMessage;
        private DevExpress.XtraTab.XtraTabControl tabEdit;
        private DevExpress.XtraTab.XtraTabPage tabPageEdit;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DevExpress.XtraEditors.TextEdit txtOpeRand;
        private System.Windows.Forms.ComboBox cbxSign;
        private System.Windows.Forms.RadioButton rdoExpression;
        private DevExpress.XtraEditors.TextEdit txtNewPrice;
        private System.Windows.Forms.RadioButton rdoNewPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn currentValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn editedValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;

        /// <summary>
        /// Every button and radio handler calls through this, so a null presenter throws on the
        /// first user action.
        /// </summary>
        public IShipEMSTaobaoPresenter ShipEMSTaobaoPresenter { get; set; }

        public ShipEMSTaobaoView()
        {
            InitializeComponent();
        }

        public void InitView(string promptMsg)
        {
            //设定控件Icon
            this.Icon = ToolServer.ToolBoxIcon;
            this.lblNumsMessage.Text = promptMsg;
            // Blocks the caller until the dialog closes.
            this.ShowDialog();
        }

        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // Binding an empty list first makes the grid rebuild its rows, so passing the same
            // list instance again still shows updated values.
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = list;

            foreach (DataGridViewRow item in this.dgvItems.Rows)
            {
                // Reads the EditState column that the grid generates from the bound items'
                // properties.
                EditStateEnum state = (EditStateEnum)item.Cells["EditState"].Value;
                // A state outside these three cases keeps the row's previous colour.
                switch (state)
                {
                    case EditStateEnum.None: item.DefaultCellStyle.ForeColor = Color.Black;
                        break;
                    case EditStateEnum.Success: item.DefaultCellStyle.ForeColor = Color.Blue;
                        break;
                    case EditStateEnum.Fail: item.DefaultCellStyle.ForeColor = Color.Red;
                        break;
                }
            }

            // Generated columns return visible on each rebind, so they are hidden again after
            // every refresh.
            this.dgvItems.Columns["EditState"].Visible = false;
            this.dgvItems.Columns["itemId"].Visible = false;
            this.dgvItems.Columns["ShopId"].Visible = false;
        }

        public void ShowError(string errorMsg)
        {
            this.lblError.Text = errorMsg;
        }

        public void SetControlsValue()
        {
            this.txtNewPrice.Text = string.Empty;
            // Index 0 is "+".
            this.cbxSign.SelectedIndex = 0;
            this.txtOpeRand.Text = string.Empty;
        }

        /// <summary>
        /// Enables exactly one input mode: true enables the new-price box only, false enables only
        /// the sign and operand.
        /// </summary>
        public void SetControlsEnable(bool isNewPriceEnable)
        {
            this.txtNewPrice.Enabled = false;
            this.cbxSign.Enabled = false;
            this.txtOpeRand.Enabled = false;
            if (isNewPriceEnable)
            {
                this.txtNewPrice.Enabled = true;
            }
            else
            {
                this.cbxSign.Enabled = true;
                this.txtOpeRand.Enabled = true;
            }
        }

        public void CloseView()
        {
            this.Close();
        }

        public void ShowMsgBox(string msg)
        { 
            XtraMessageBox.Show(msg);
        }

        public DialogResult ShowBesureMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public DialogResult ShowChooseMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.YesNo);
        }

        #region -------- Events --------

        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.ShowError(string.Empty);
            // Null before the first RrefreshList, since the grid has no list bound yet.
            IList<BatchItemViewEntity> list = dgvItems.DataSource as IList<BatchItemViewEntity>;
            // The radio choice selects which presenter overload is called: one new-price string,
            // or the sign text plus operand text.
            if (this.rdoNewPrice.Checked)
            {
                this.ShipEMSTaobaoPresenter.OnBtnPreviewClick(list, this.txtNewPrice.Text);
            }
            else
            {
                this.ShipEMSTaobaoPresenter.OnBtnPreviewClick(list, this.cbxSign.Text, this.txtOpeRand.Text);
            }
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            IList<BatchItemViewEntity> list = dgvItems.DataSource as IList<BatchItemViewEntity>;
            this.ShipEMSTaobaoPresenter.OnBtnResetClick(list);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.ShowError(string.Empty);
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            if (this.rdoNewPrice.Checked)
            {                
                this.ShipEMSTaobaoPresenter.OnBtnSaveClick(list, this.txtNewPrice.Text);
            }
            else
            {
                this.ShipEMSTaobaoPresenter.OnBtnSaveClick(list, this.cbxSign.Text, this.txtOpeRand.Text);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.CloseView();
        }

        private void rdoNewPrice_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when this button is checked and when it is unchecked, so
            // one switch between the radios raises calls from both handlers.
            this.ShipEMSTaobaoPresenter.OnShipEMSChange("2");
          
        }

        private void rdoExpression_CheckedChanged(object sender, EventArgs e)
        {
            this.ShipEMSTaobaoPresenter.OnShipEMSChange("1");
        }

        #endregion

        private void txtNewPrice_EditValueChanged(object sender, EventArgs e)
        {
            string instr = this.ToDBC(this.txtNewPrice.Text);

            // Assigning Text raises EditValueChanged again, but the second pass finds nothing to
            // convert, so the loop ends after one round.
            if (instr != this.txtNewPrice.Text)
            {
                this.txtNewPrice.Text = instr;
            }
        }

        #region 输入转半角
        /// <summary>
        /// Maps the ideographic space (12288) to a plain space and full-width characters 65281 to
        /// 65374 down by 65248 to ASCII 33 to 126; for example, a full-width '１' (65297) becomes
        /// '1' (49). All other characters pass through unchanged.
        /// </summary>
        private string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    // Skips the range test, since 32 needs no further mapping.
                    continue;
                }
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        #endregion

        /// <summary>
        /// Same normalisation as the new-price box, so operators and digits typed in full-width
        /// form reach the presenter as ASCII.
        /// </summary>
        private void txtOpeRand_EditValueChanged(object sender, EventArgs e)
        {
            string instr = this.ToDBC(this.txtOpeRand.Text);

            if (instr != this.txtOpeRand.Text)
            {
                this.txtOpeRand.Text = instr;
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The dialog starts in new-price mode, with the sign and operand disabled, matching
        /// SetControlsEnable(true). CheckedChanged is attached after Checked is set, so no
        /// presenter call happens during construction. Enter triggers Save and Escape triggers
        /// Cancel through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();           
            this.lblGridInfo = new DevExpress.XtraEditors.LabelControl();
            this.palBatchEdit = new DevExpress.XtraEditors.PanelControl();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.currentValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.editedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNumsMessage = new DevExpress.XtraEditors.LabelControl();
            this.tabEdit = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageEdit = new DevExpress.XtraTab.XtraTabPage();
            this.txtOpeRand = new DevExpress.XtraEditors.TextEdit();
            this.cbxSign = new System.Windows.Forms.ComboBox();
            this.rdoExpression = new System.Windows.Forms.RadioButton();
            this.txtNewPrice = new DevExpress.XtraEditors.TextEdit();
            this.rdoNewPrice = new System.Windows.Forms.RadioButton();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageEdit.SuspendLayout();            
            ((System.ComponentModel.ISupportInitialize)(this.txtOpeRand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPrice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(538, 462);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(448, 462);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(360, 462);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 3;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(272, 462);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // lblGridInfo
            // 
            this.lblGridInfo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblGridInfo.Appearance.Options.UseForeColor = true;
            this.lblGridInfo.Location = new System.Drawing.Point(15, 151);
            this.lblGridInfo.Name = "lblGridInfo";
            this.lblGridInfo.Size = new System.Drawing.Size(0, 14);
            this.lblGridInfo.TabIndex = 4;
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.palBatchEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palBatchEdit.Controls.Add(this.dgvItems);
            this.palBatchEdit.Controls.Add(this.lblNumsMessage);
            this.palBatchEdit.Controls.Add(this.tabEdit);
            this.palBatchEdit.Location = new System.Drawing.Point(12, 13);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(607, 441);
            this.palBatchEdit.TabIndex = 5;
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItems.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.itemName,
            this.currentValue,
            this.editedValue,
            this.itemId});
            this.dgvItems.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvItems.Location = new System.Drawing.Point(3, 16);
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.RowTemplate.Height = 18;
            this.dgvItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Size = new System.Drawing.Size(595, 130);
            this.dgvItems.TabIndex = 0;
            // 
            // itemName
            // 
            this.itemName.DataPropertyName = "itemName";
            this.itemName.HeaderText = "商品名称";
            this.itemName.Name = "itemName";
            this.itemName.ReadOnly = true;
            // 
            // currentValue
            // 
            this.currentValue.DataPropertyName = "currentValue";
            this.currentValue.HeaderText = "当前值";
            this.currentValue.Name = "currentValue";
            this.currentValue.ReadOnly = true;
            // 
            // editedValue
            // 
            this.editedValue.DataPropertyName = "editedValue";
            this.editedValue.HeaderText = "修改后值";
            this.editedValue.Name = "editedValue";
            this.editedValue.ReadOnly = true;
            // 
            // itemId
            // 
            this.itemId.DataPropertyName = "itemId";
            this.itemId.HeaderText = "商品编号";
            this.itemId.Name = "itemId";
            this.itemId.ReadOnly = true;
            this.itemId.Visible = false;
            // 
            // lblNumsMessage
            // 
            this.lblNumsMessage.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblNumsMessage.Appearance.Options.UseForeColor = true;
            this.lblNumsMessage.Location = new System.Drawing.Point(1, 170);
            this.lblNumsMessage.Name = "lblNumsMessage";
            this.lblNumsMessage.Size = new System.Drawing.Size(0, 14);
            this.lblNumsMessage.TabIndex = 9;
            // 
            // tabEdit
            // 
            this.tabEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabEdit.Location = new System.Drawing.Point(1, 196);
            this.tabEdit.Name = "tabEdit";
            this.tabEdit.SelectedTabPage = this.tabPageEdit;
            this.tabEdit.Size = new System.Drawing.Size(605, 244);
            this.tabEdit.TabIndex = 1;
            this.tabEdit.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageEdit});
            // 
            // tabPageEdit
            // 
            this.tabPageEdit.Controls.Add(this.txtOpeRand);
            this.tabPageEdit.Controls.Add(this.cbxSign);
            this.tabPageEdit.Controls.Add(this.rdoExpression);
            this.tabPageEdit.Controls.Add(this.txtNewPrice);
            this.tabPageEdit.Controls.Add(this.rdoNewPrice);
            this.tabPageEdit.Controls.Add(this.lblError);
            this.tabPageEdit.Name = "tabPageEdit";
            this.tabPageEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEdit.Size = new System.Drawing.Size(596, 212);
            this.tabPageEdit.Text = "EMS邮费";
            // 
            // txtOpeRand
            // 
            this.txtOpeRand.Enabled = false;
            this.txtOpeRand.Location = new System.Drawing.Point(138, 56);
            this.txtOpeRand.Name = "txtOpeRand";
            this.txtOpeRand.Size = new System.Drawing.Size(55, 21);
            this.txtOpeRand.TabIndex = 10;
            this.txtOpeRand.EditValueChanged += new System.EventHandler(this.txtOpeRand_EditValueChanged);
            // 
            // cbxSign
            // 
            this.cbxSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSign.Enabled = false;
            this.cbxSign.FormattingEnabled = true;
            this.cbxSign.Items.AddRange(new object[] {
            "+",
            "-",
            "*",
            "/"});
            this.cbxSign.Location = new System.Drawing.Point(93, 56);
            this.cbxSign.Name = "cbxSign";
            this.cbxSign.Size = new System.Drawing.Size(39, 20);
            this.cbxSign.TabIndex = 9;
            // 
            // rdoExpression
            // 
            this.rdoExpression.AutoSize = true;
            this.rdoExpression.Location = new System.Drawing.Point(16, 57);
            this.rdoExpression.Name = "rdoExpression";
            this.rdoExpression.Size = new System.Drawing.Size(73, 18);
            this.rdoExpression.TabIndex = 8;
            this.rdoExpression.Text = "使用公式";
            this.rdoExpression.UseVisualStyleBackColor = true;
            this.rdoExpression.CheckedChanged += new System.EventHandler(this.rdoExpression_CheckedChanged);
            // 
            // txtNewPrice
            // 
            this.txtNewPrice.Location = new System.Drawing.Point(93, 16);
            this.txtNewPrice.Name = "txtNewPrice";
            this.txtNewPrice.Size = new System.Drawing.Size(100, 21);
            this.txtNewPrice.TabIndex = 7;
            this.txtNewPrice.EditValueChanged += new System.EventHandler(this.txtNewPrice_EditValueChanged);
            // 
            // rdoNewPrice
            // 
            this.rdoNewPrice.AutoSize = true;
            this.rdoNewPrice.Checked = true;
            this.rdoNewPrice.Location = new System.Drawing.Point(16, 17);
            this.rdoNewPrice.Name = "rdoNewPrice";
            this.rdoNewPrice.Size = new System.Drawing.Size(73, 18);
            this.rdoNewPrice.TabIndex = 6;
            this.rdoNewPrice.TabStop = true;
            this.rdoNewPrice.Text = "新的价格";
            this.rdoNewPrice.UseVisualStyleBackColor = true;
            this.rdoNewPrice.CheckedChanged += new System.EventHandler(this.rdoNewPrice_CheckedChanged);
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(4, 199);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 14);
            this.lblError.TabIndex = 5;
            // 
            // ShipEMSTaobaoView
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(623, 492);
            this.Controls.Add(this.palBatchEdit);
            this.Controls.Add(this.lblGridInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShipEMSTaobaoView";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商品EMS邮费";
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageEdit.ResumeLayout(false);
            this.tabPageEdit.PerformLayout();            
            ((System.ComponentModel.ISupportInitialize)(this.txtOpeRand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPrice.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
