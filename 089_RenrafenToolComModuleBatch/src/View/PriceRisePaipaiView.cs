/*
 * A modal DevExpress dialog for batch-editing the auction price increment of a list of items. It
 * shows the items in a read-only grid and offers two input modes: an absolute new price, or an
 * operator and operand. Preview, reset and save clicks are forwarded to PriceRisePaipaiPresenter
 * together with the grid's bound list and the text of the active inputs. The view's public methods
 * redraw the grid, show errors, reset or toggle the inputs and show message boxes. The presenter
 * must be assigned before the user acts, because every handler except cancel dereferences it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 拍卖加价模块视图
    /// </summary>
    internal class PriceRisePaipaiView : XtraForm, IPriceRisePaipaiView
    {
        #region ---成员变量&属性---

        private IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnSave;
        private SimpleButton btnReSet;
        private LabelControl lblGridInfo;
        public SimpleButton btnPreview;
        private PanelControl palBatchEdit;
        private DataGridView dgvItems;
        private LabelControl lblNumsMessage;
        private XtraTabControl tabEdit;
        private XtraTabPage tabPageEdit;
        private LabelControl lblError;
        private TextEdit txtOpeRand;
        private ComboBox cbxSign;
        private RadioButton rdoExpression;
        private TextEdit txtNewPrice;
        private RadioButton rdoNewPrice;
        private DataGridViewTextBoxColumn itemName;
        private DataGridViewTextBoxColumn currentValue;
        private DataGridViewTextBoxColumn editedValue;
        private DataGridViewTextBoxColumn itemId;

        /// <summary>
        /// Not set by the form itself. It stays null until assigned from outside, and the handlers
        /// call through it without a check.
        /// </summary>
        public IPriceRisePaipaiPresenter PriceRisePaipaiPresenter { get; set; }

        #endregion

        #region ---构造函数---

        /// <summary>
        /// 构造函数
        /// </summary>
        public PriceRisePaipaiView()
        {
            InitializeComponent();
        }

        #endregion

        #region ---接口实现---

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitView(string promptMsg)
        {
            Icon = ToolServer.ToolBoxIcon;

            lblNumsMessage.Text = promptMsg;
            // ShowDialog blocks until the form closes, so the icon and prompt text must be set
            // before this call.
            ShowDialog();
        }

        /// <summary>
        /// 刷新加载批量编辑出来商品信息
        /// </summary>
        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // Binding an empty list first makes the grid rebind its rows even when the same list
            // instance is passed in again.
            dgvItems.DataSource = new List<BatchItemViewEntity>();
            dgvItems.DataSource = list;

            foreach (DataGridViewRow dataGridViewRow in dgvItems.Rows)
            {
                // This expects an EditState column created from the entity's properties. Rows with
                // a state other than the three listed keep their current colour.
                switch ((EditStateEnum)dataGridViewRow.Cells["EditState"].Value)
                {
                    case EditStateEnum.None:
                        dataGridViewRow.DefaultCellStyle.ForeColor = Color.Black;
                        break;
                    case EditStateEnum.Success:
                        dataGridViewRow.DefaultCellStyle.ForeColor = Color.Blue;
                        break;
                    case EditStateEnum.Fail:
                        dataGridViewRow.DefaultCellStyle.ForeColor = Color.Red;
                        break;
                }
            }
            // The entity's properties also produce bound columns, so the bookkeeping columns are
            // hidden again after each rebind.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// 显示错误信息
        /// </summary>
        public void ShowError(string errorMsg)
        {
            lblError.Text = errorMsg;
        }

        /// <summary>
        /// 重置控件值
        /// </summary>
        public void SetControlsValue()
        {
            txtNewPrice.Text = string.Empty;

            // Index 0 is "+", the first operator added in InitializeComponent.
            cbxSign.SelectedIndex = 0;
            txtOpeRand.Text = string.Empty;
        }

        /// <summary>
        /// 重置控件的可用状态
        /// </summary>
        public void SetControlsEnable(bool isNewPriceEnable)
        {
            // Every input is disabled first, then only one group is enabled. true enables the
            // new-price box alone; false enables the operator and operand pair.
            txtNewPrice.Enabled = false;

            cbxSign.Enabled = false;
            txtOpeRand.Enabled = false;

            if (isNewPriceEnable)
            {
                txtNewPrice.Enabled = true;

                return;
            }

            cbxSign.Enabled = true;
            txtOpeRand.Enabled = true;
        }

        /// <summary>
        /// 关闭视图
        /// </summary>
        public void CloseView()
        {
            Close();
        }

        /// <summary>
        /// 显示信息框
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMsgBox(string msg)
        {
            XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 显示确认模式信息框
        /// </summary>
        /// <param name="msg"></param>
        public DialogResult ShowBesureMsgBox(string msg)
        {
            // Returns OK or Cancel from the user's choice.
            return XtraMessageBox.Show(msg, @"批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 显示选择模式信息框
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public DialogResult ShowChooseMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, @"批量修改提示", MessageBoxButtons.YesNo);
        }

        #endregion

        #region ---事件处理---

        private void btnPreview_Click(object sender, EventArgs e)
        {
            ShowError(string.Empty);

            // The as cast gives null if the grid is not bound to an IList<BatchItemViewEntity>,
            // for example before RrefreshList has run. That null is passed on unchanged.
            var batchItemViewEntities = dgvItems.DataSource as IList<BatchItemViewEntity>;
            if (rdoNewPrice.Checked)
            {
                PriceRisePaipaiPresenter.OnBtnPreviewClick(batchItemViewEntities, txtNewPrice.Text);
            }
            else
            {
                // In expression mode two strings are sent, such as "*" and "2", in place of the
                // single new-price text.
                PriceRisePaipaiPresenter.OnBtnPreviewClick(batchItemViewEntities, cbxSign.Text, txtOpeRand.Text);
            }
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            var batchItemViewEntities = dgvItems.DataSource as IList<BatchItemViewEntity>;
            PriceRisePaipaiPresenter.OnBtnResetClick(batchItemViewEntities);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ShowError(string.Empty);

            var batchItemViewEntities = dgvItems.DataSource as IList<BatchItemViewEntity>;
            // Uses the same mode test as preview, so save applies whichever input group is
            // selected.
            if (rdoNewPrice.Checked)
            {
                PriceRisePaipaiPresenter.OnBtnSaveClick(batchItemViewEntities, txtNewPrice.Text);
            }
            else
            {
                PriceRisePaipaiPresenter.OnBtnSaveClick(batchItemViewEntities, cbxSign.Text, txtOpeRand.Text);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CloseView();
        }

        private void rdoNewPrice_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the radio pair fires both CheckedChanged handlers, so the presenter
            // receives both "2" and "1" on each switch, whichever direction it goes.
            PriceRisePaipaiPresenter.OnPriceRiseChange("2");
        }

        private void rdoExpression_CheckedChanged(object sender, EventArgs e)
        {
            PriceRisePaipaiPresenter.OnPriceRiseChange("1");
        }


        #endregion

        #region ---窗体设计---

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The Enter key triggers btnSave because it is the AcceptButton, and
        /// Esc triggers btnCancel. rdoNewPrice starts checked, with only txtNewPrice enabled, which
        /// is the same state as SetControlsEnable(true). Its CheckedChanged handler is attached
        /// after Checked is set, so building the form makes no presenter call. The grid columns
        /// bind to entity properties through DataPropertyName, and only code can edit the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new SimpleButton();
            this.btnSave = new SimpleButton();
            this.btnReSet = new SimpleButton();
            this.btnPreview = new SimpleButton();
            this.lblGridInfo = new LabelControl();
            this.palBatchEdit = new PanelControl();
            this.dgvItems = new DataGridView();
            this.itemName = new DataGridViewTextBoxColumn();
            this.currentValue = new DataGridViewTextBoxColumn();
            this.editedValue = new DataGridViewTextBoxColumn();
            this.itemId = new DataGridViewTextBoxColumn();
            this.lblNumsMessage = new LabelControl();
            this.tabEdit = new XtraTabControl();
            this.tabPageEdit = new XtraTabPage();
            this.txtOpeRand = new TextEdit();
            this.cbxSign = new ComboBox();
            this.rdoExpression = new RadioButton();
            this.txtNewPrice = new TextEdit();
            this.rdoNewPrice = new RadioButton();
            this.lblError = new LabelControl();
            ((ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((ISupportInitialize)(this.dgvItems)).BeginInit();
            ((ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageEdit.SuspendLayout();
            ((ISupportInitialize)(this.txtOpeRand.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtNewPrice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(538, 462);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(448, 462);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new Point(360, 462);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new Size(75, 23);
            this.btnReSet.TabIndex = 3;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new Point(272, 462);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(75, 23);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            // 
            // lblGridInfo
            // 
            this.lblGridInfo.Appearance.ForeColor = Color.Blue;
            this.lblGridInfo.Appearance.Options.UseForeColor = true;
            this.lblGridInfo.Location = new Point(15, 151);
            this.lblGridInfo.Name = "lblGridInfo";
            this.lblGridInfo.Size = new Size(0, 14);
            this.lblGridInfo.TabIndex = 4;
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.palBatchEdit.BorderStyle = BorderStyles.NoBorder;
            this.palBatchEdit.Controls.Add(this.dgvItems);
            this.palBatchEdit.Controls.Add(this.lblNumsMessage);
            this.palBatchEdit.Controls.Add(this.tabEdit);
            this.palBatchEdit.Location = new Point(12, 13);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new Size(607, 441);
            this.palBatchEdit.TabIndex = 5;
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItems.BackgroundColor = SystemColors.Window;
            this.dgvItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Columns.AddRange(new DataGridViewColumn[] {
                this.itemName,
                this.currentValue,
                this.editedValue,
                this.itemId});
            this.dgvItems.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvItems.Location = new Point(3, 16);
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.RowTemplate.Height = 18;
            this.dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Size = new Size(595, 130);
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
            this.lblNumsMessage.Appearance.ForeColor = Color.Blue;
            this.lblNumsMessage.Appearance.Options.UseForeColor = true;
            this.lblNumsMessage.Location = new Point(1, 170);
            this.lblNumsMessage.Name = "lblNumsMessage";
            this.lblNumsMessage.Size = new Size(0, 14);
            this.lblNumsMessage.TabIndex = 9;
            // 
            // tabEdit
            // 
            this.tabEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabEdit.Location = new Point(1, 196);
            this.tabEdit.Name = "tabEdit";
            this.tabEdit.SelectedTabPage = this.tabPageEdit;
            this.tabEdit.Size = new Size(605, 244);
            this.tabEdit.TabIndex = 1;
            this.tabEdit.TabPages.AddRange(new XtraTabPage[] {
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
            this.tabPageEdit.Padding = new Padding(3);
            this.tabPageEdit.Size = new Size(596, 212);
            this.tabPageEdit.Text = "加价幅度";
            // 
            // txtOpeRand
            // 
            this.txtOpeRand.Enabled = false;
            this.txtOpeRand.Location = new Point(138, 56);
            this.txtOpeRand.Name = "txtOpeRand";
            this.txtOpeRand.Size = new Size(55, 21);
            this.txtOpeRand.TabIndex = 10;
            // 
            // cbxSign
            // 
            this.cbxSign.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxSign.Enabled = false;
            this.cbxSign.FormattingEnabled = true;
            this.cbxSign.Items.AddRange(new object[] {
                "+",
                "-",
                "*",
                "/"});
            this.cbxSign.Location = new Point(93, 56);
            this.cbxSign.Name = "cbxSign";
            this.cbxSign.Size = new Size(39, 20);
            this.cbxSign.TabIndex = 9;
            // 
            // rdoExpression
            // 
            this.rdoExpression.AutoSize = true;
            this.rdoExpression.Location = new Point(16, 57);
            this.rdoExpression.Name = "rdoExpression";
            this.rdoExpression.Size = new Size(73, 18);
            this.rdoExpression.TabIndex = 8;
            this.rdoExpression.Text = "使用公式";
            this.rdoExpression.UseVisualStyleBackColor = true;
            this.rdoExpression.CheckedChanged += new EventHandler(this.rdoExpression_CheckedChanged);
            // 
            // txtNewPrice
            // 
            this.txtNewPrice.Location = new Point(93, 16);
            this.txtNewPrice.Name = "txtNewPrice";
            this.txtNewPrice.Size = new Size(100, 21);
            this.txtNewPrice.TabIndex = 7;
            // 
            // rdoNewPrice
            // 
            this.rdoNewPrice.AutoSize = true;
            this.rdoNewPrice.Checked = true;
            this.rdoNewPrice.Location = new Point(16, 17);
            this.rdoNewPrice.Name = "rdoNewPrice";
            this.rdoNewPrice.Size = new Size(73, 18);
            this.rdoNewPrice.TabIndex = 6;
            this.rdoNewPrice.TabStop = true;
            this.rdoNewPrice.Text = "新的价格";
            this.rdoNewPrice.UseVisualStyleBackColor = true;
            this.rdoNewPrice.CheckedChanged += new EventHandler(this.rdoNewPrice_CheckedChanged);
            // 
            // lblError
            // 
            this.lblError.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblError.Appearance.ForeColor = Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new Point(4, 199);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(0, 14);
            this.lblError.TabIndex = 5;
            // 
            // PriceRisePaipaiView
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(623, 492);
            this.Controls.Add(this.palBatchEdit);
            this.Controls.Add(this.lblGridInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PriceRisePaipaiView";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量修改商品拍卖加价幅度";
            ((ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((ISupportInitialize)(this.dgvItems)).EndInit();
            ((ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageEdit.ResumeLayout(false);
            this.tabPageEdit.PerformLayout();
            ((ISupportInitialize)(this.txtOpeRand.Properties)).EndInit();
            ((ISupportInitialize)(this.txtNewPrice.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
