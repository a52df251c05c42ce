/*
 * A modal dialog for changing the sender name on a batch of orders: it lists the orders, takes a
 * new sender name, and passes preview and save requests to an injected presenter. ShowView fills
 * the grid through IntialView and UpdateView, then blocks in ShowDialog. The grid's DataSource
 * list is the shared working set: Preview and Save read it back, and ResetChange edits its
 * entities in place. UpdateView, ShowChangeResult, AskUser and CloseView are public members a
 * presenter can call to show its results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.IView;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Print.View
{
    /// <summary>
    /// Plain holder for one sender contact record, with an id, name, region, address, post code,
    /// two phones and a remark; it has no behavior.
    /// </summary>
    class SenderMsg
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 发货人
        /// </summary>
        public string SenderName { get; set; }
        /// <summary>
        /// 起始地
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 地区区域
        /// </summary>
       public string Area { get; set; }
        /// <summary>
        /// 联系地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 邮编
        /// </summary>
        public string PostCode { get; set; }
        /// <summary>
        /// 电话1
        /// </summary>
        public string Tel1 { get; set; }
        /// <summary>
        /// 电话2
        /// </summary>
        public string Tel2 { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
    /// <summary>
    /// 批量修改发货人Form
    /// </summary>
    public class BatchEditSendInfoView : XtraForm, IBatchEditSendInfoView, IViewBase
    {
        /// <summary>
        /// Controls must be created by InitializeComponent before the icon is set on the form.
        /// </summary>
        public BatchEditSendInfoView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Must be assigned before Preview, Save or Select is clicked, because those handlers call
        /// it without a null check.
        /// </summary>
        public IBatchEditPrintDataPresenter BatchEditPrintDataPresenter { get; set; }

        /// <summary>
        /// 显示View
        /// </summary>
        public void ShowView(IList<BatchEditOrderViewEntity> orderViewList)
        {
            // The grid is filled before ShowDialog, because ShowDialog does not return until the
            // form is closed.
            IntialView(orderViewList);
            this.ShowDialog();
        }

        //Initial View
        public void IntialView(IList<BatchEditOrderViewEntity> batchEditOrderViewEntityList)
        {
            // A null list leaves the count label and the grid as they were.
            if (batchEditOrderViewEntityList == null)
            {
                return;
            }

            //统计数据
            lblNumsMessage.Text = "您当前批量修改" + batchEditOrderViewEntityList.Count + "条发货人信息";


            // The label counts every entity passed in; a list of 3 entities reports 3.
            UpdateView(batchEditOrderViewEntityList);
        }

        /// <summary>
        /// 更新视图
        /// </summary>
        public void UpdateView(IList<BatchEditOrderViewEntity> batchEditOrderViewEntityList)
        {
            // A null list leaves the current binding and row colors unchanged.
            if (batchEditOrderViewEntityList == null)
            {
                return;
            }
            // Binding an empty list first makes the grid rebind even when the same list instance
            // comes in again, as it does from ResetChange.
            dgvOrders.DataSource = new List<BatchEditOrderViewEntity>();
            dgvOrders.DataSource = batchEditOrderViewEntityList;

            // Each row is colored by its edit state: black when not changed, blue when changed,
            // red when the change failed. Any other state keeps the row's current color.
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                switch ((EditStateEnum)row.Cells["editState"].Value)
                {
                    case EditStateEnum.NotChanged:
                        row.DefaultCellStyle.ForeColor = Color.Black;
                        break;
                    case EditStateEnum.Changed:
                        row.DefaultCellStyle.ForeColor = Color.Blue;
                        break;
                    case EditStateEnum.ErrorToChange:
                        row.DefaultCellStyle.ForeColor = Color.Red;
                        break;
                }
            }
            // The state column is hidden after coloring, so the user sees the state only as a
            // color.
            dgvOrders.Columns["editState"].Visible = false;
        }

        //Show Change Result
        public void ShowChangeResult(string errorInfo)
        {
            // The red label stays visible once shown, since nothing in this form hides it again.
            lblErrorSeName.Text = errorInfo;
            lblErrorSeName.Visible = true;
        }

        //Ask User
        public bool AskUser(string message)
        {
            DialogResult dialogResult = XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            // True only for OK; Cancel or closing the box gives false.
            return dialogResult.Equals(DialogResult.OK);
        }

        //关闭View
        public void CloseView()
        {
            this.Close();
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Asks the presenter for a rename preview using the trimmed new name and the grid's
            // bound list. The list is read back as a List of entities, so any other IList type
            // becomes null here.
            CommBatchCondiEntity entity = new CommBatchCondiEntity();
            entity.ChangeType = CommBatchCondiEntity.ChangeTypeEnum.ReName;
            entity.ReplaceReNameText = txtNewSendName.Text.Trim();
            entity.SourceViewEntityList = dgvOrders.DataSource as List<BatchEditOrderViewEntity>;
            BatchEditPrintDataPresenter.OnPreviewChange(entity);
        }

        /// <summary>
        /// 重置本地列表
        /// </summary>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            ResetChange();
        }


        /// <summary>
        /// 保存本地修改
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The user must confirm first; on Cancel nothing reaches the presenter.
            DialogResult dialogResult = XtraMessageBox.Show("您确定要批量修改相应信息吗？", "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dialogResult.Equals(DialogResult.OK))
            {
                CommBatchCondiEntity entity = new CommBatchCondiEntity();
                entity.ChangeType = CommBatchCondiEntity.ChangeTypeEnum.ReName;
                entity.ReplaceReNameText = txtNewSendName.Text.Trim();
                entity.SourceViewEntityList = dgvOrders.DataSource as List<BatchEditOrderViewEntity>;
                BatchEditPrintDataPresenter.OnSaveChange(entity);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 观看当前发货人地址库
        /// </summary>
        private void butSelectSender_Click(object sender, EventArgs e)
        {
            // The text box is disabled, so picking from the sender library is the only way to fill
            // it. The default sender is reloaded after that modal dialog closes.
            SenderMsgView senderMsgView = new SenderMsgView();
            senderMsgView.ShowDialog();
            RefreshSendNameText();
        }

        #region Private Method

        /// <summary>
        /// 重置本地列表
        /// </summary>
        private void ResetChange()
        {
            // Entities are cleared in place, so the same list is rebound and later preview or save
            // calls see the reset values.
            IList<BatchEditOrderViewEntity> newList = dgvOrders.DataSource as List<BatchEditOrderViewEntity>;
            if (newList == null)
            {
                return;
            }
            foreach (BatchEditOrderViewEntity iBatchEditOrderViewEntity in newList)
            {
                iBatchEditOrderViewEntity.EditedSendName = string.Empty;
                iBatchEditOrderViewEntity.EditState = EditStateEnum.NotChanged;
            }
            UpdateView(newList);
        }


        /// <summary>
        /// Fills the new-sender text box from the presenter's receiver list.
        /// </summary>
        private void RefreshSendNameText()
        {
            var dyReceiverList = BatchEditPrintDataPresenter.GetDyReceiverList();
            // An empty list clears the text box.
            if (dyReceiverList.Count <= 0)
            {
                txtNewSendName.Text = string.Empty;
            }
            // If several entries are marked default, the last one wins; if none is, the text stays
            // as it was.
            foreach (Dy_receiver item in dyReceiverList)
            {
                if (item.Isdefalut)
                {
                    txtNewSendName.Text = item.Sendername;
                }
            }
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only components created by the designer container are released here before the base
            // form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.palBatchEdit = new DevExpress.XtraEditors.PanelControl();
            this.dgvOrders = new System.Windows.Forms.DataGridView();
            this.ReAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SendName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoteAndMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Template = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CadCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedCadCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedTemplate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedNoteAndMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedSendName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNumsMessage = new DevExpress.XtraEditors.LabelControl();
            this.tabEdit = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageSendName = new DevExpress.XtraTab.XtraTabPage();
            this.butSelectSender = new DevExpress.XtraEditors.SimpleButton();
            this.txtNewSendName = new DevExpress.XtraEditors.TextEdit();
            this.lblErrorSeName = new DevExpress.XtraEditors.LabelControl();
            this.lblFind = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageSendName.SuspendLayout();
            this.SuspendLayout();
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.palBatchEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palBatchEdit.Controls.Add(this.dgvOrders);
            this.palBatchEdit.Controls.Add(this.lblNumsMessage);
            this.palBatchEdit.Controls.Add(this.tabEdit);
            this.palBatchEdit.Location = new System.Drawing.Point(3, 8);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(617, 451);
            this.palBatchEdit.TabIndex = 23;
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            this.dgvOrders.AllowUserToResizeRows = false;
            this.dgvOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOrders.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ReAddress,
            this.SendName,
            this.NoteAndMessage,
            this.Template,
            this.CadCode,
            this.EditedCadCode,
            this.EditedTemplate,
            this.EditedNoteAndMessage,
            this.EditedSendName,
            this.OrderId});
            this.dgvOrders.Location = new System.Drawing.Point(16, 9);
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrders.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.RowHeadersWidth = 60;
            this.dgvOrders.RowTemplate.Height = 23;
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new System.Drawing.Size(587, 156);
            this.dgvOrders.TabIndex = 45;
            // 
            // ReAddress
            // 
            this.ReAddress.DataPropertyName = "ReAddress";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.ReAddress.DefaultCellStyle = dataGridViewCellStyle3;
            this.ReAddress.HeaderText = "地址";
            this.ReAddress.MinimumWidth = 70;
            this.ReAddress.Name = "ReAddress";
            this.ReAddress.ReadOnly = true;
            this.ReAddress.Width = 310;
            // 
            // SendName
            // 
            this.SendName.DataPropertyName = "SendName";
            this.SendName.HeaderText = "发货人";
            this.SendName.Name = "SendName";
            this.SendName.ReadOnly = true;
            this.SendName.Width = 135;
            // 
            // NoteAndMessage
            // 
            this.NoteAndMessage.DataPropertyName = "NoteAndMessage";
            this.NoteAndMessage.HeaderText = "备注";
            this.NoteAndMessage.Name = "NoteAndMessage";
            this.NoteAndMessage.ReadOnly = true;
            this.NoteAndMessage.Visible = false;
            this.NoteAndMessage.Width = 123;
            // 
            // Template
            // 
            this.Template.DataPropertyName = "Template";
            this.Template.HeaderText = "运单模板";
            this.Template.Name = "Template";
            this.Template.ReadOnly = true;
            this.Template.Visible = false;
            this.Template.Width = 80;
            // 
            // CadCode
            // 
            this.CadCode.DataPropertyName = "CadCode";
            this.CadCode.HeaderText = "运单号";
            this.CadCode.Name = "CadCode";
            this.CadCode.ReadOnly = true;
            this.CadCode.Visible = false;
            this.CadCode.Width = 80;
            // 
            // EditedCadCode
            // 
            this.EditedCadCode.DataPropertyName = "EditedCadCode";
            this.EditedCadCode.HeaderText = "(修改后)运单号";
            this.EditedCadCode.Name = "EditedCadCode";
            this.EditedCadCode.ReadOnly = true;
            this.EditedCadCode.Visible = false;
            this.EditedCadCode.Width = 130;
            // 
            // EditedTemplate
            // 
            this.EditedTemplate.DataPropertyName = "EditedTemplate";
            this.EditedTemplate.HeaderText = "(修改后)运单模板";
            this.EditedTemplate.Name = "EditedTemplate";
            this.EditedTemplate.ReadOnly = true;
            this.EditedTemplate.Visible = false;
            this.EditedTemplate.Width = 130;
            // 
            // EditedNoteAndMessage
            // 
            this.EditedNoteAndMessage.DataPropertyName = "EditedNoteAndMessage";
            this.EditedNoteAndMessage.HeaderText = "(修改后)备注";
            this.EditedNoteAndMessage.Name = "EditedNoteAndMessage";
            this.EditedNoteAndMessage.ReadOnly = true;
            this.EditedNoteAndMessage.Visible = false;
            // 
            // EditedSendName
            // 
            this.EditedSendName.DataPropertyName = "EditedSendName";
            this.EditedSendName.HeaderText = "(修改后)发货人";
            this.EditedSendName.Name = "EditedSendName";
            this.EditedSendName.ReadOnly = true;
            this.EditedSendName.Width = 135;
            // 
            // OrderId
            // 
            this.OrderId.DataPropertyName = "OrderId";
            this.OrderId.HeaderText = "运单Id";
            this.OrderId.Name = "OrderId";
            this.OrderId.ReadOnly = true;
            this.OrderId.Visible = false;
            // 
            // lblNumsMessage
            // 
            this.lblNumsMessage.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblNumsMessage.Appearance.Options.UseForeColor = true;
            this.lblNumsMessage.Location = new System.Drawing.Point(4, 174);
            this.lblNumsMessage.Name = "lblNumsMessage";
            this.lblNumsMessage.Size = new System.Drawing.Size(0, 14);
            this.lblNumsMessage.TabIndex = 9;
            // 
            // tabEdit
            // 
            this.tabEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabEdit.Appearance.Options.UseBackColor = true;
            this.tabEdit.Location = new System.Drawing.Point(1, 196);
            this.tabEdit.Name = "tabEdit";
            this.tabEdit.SelectedTabPage = this.tabPageSendName;
            this.tabEdit.Size = new System.Drawing.Size(615, 254);
            this.tabEdit.TabIndex = 1;
            this.tabEdit.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageSendName});
            // 
            // tabPageSendName
            // 
            this.tabPageSendName.Controls.Add(this.butSelectSender);
            this.tabPageSendName.Controls.Add(this.txtNewSendName);
            this.tabPageSendName.Controls.Add(this.lblErrorSeName);
            this.tabPageSendName.Controls.Add(this.lblFind);
            this.tabPageSendName.Enabled = true;
            this.tabPageSendName.Name = "tabPageSendName";
            this.tabPageSendName.Size = new System.Drawing.Size(606, 222);
            this.tabPageSendName.Text = "发货人";
            // 
            // butSelectSender
            // 
            this.butSelectSender.Location = new System.Drawing.Point(241, 51);
            this.butSelectSender.Name = "butSelectSender";
            this.butSelectSender.Size = new System.Drawing.Size(75, 25);
            this.butSelectSender.TabIndex = 70;
            this.butSelectSender.Text = "选择";
            this.butSelectSender.Click += new System.EventHandler(this.butSelectSender_Click);
            // 
            // txtNewSendName
            // 
            this.txtNewSendName.Enabled = false;
            this.txtNewSendName.Location = new System.Drawing.Point(128, 53);
            this.txtNewSendName.Name = "txtNewSendName";
            this.txtNewSendName.Size = new System.Drawing.Size(99, 21);
            this.txtNewSendName.TabIndex = 69;
            // 
            // lblErrorSeName
            // 
            this.lblErrorSeName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblErrorSeName.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblErrorSeName.Appearance.Options.UseForeColor = true;
            this.lblErrorSeName.Location = new System.Drawing.Point(4, 205);
            this.lblErrorSeName.Name = "lblErrorSeName";
            this.lblErrorSeName.Size = new System.Drawing.Size(7, 14);
            this.lblErrorSeName.TabIndex = 5;
            this.lblErrorSeName.Text = "2";
            this.lblErrorSeName.Visible = false;
            // 
            // lblFind
            // 
            this.lblFind.Location = new System.Drawing.Point(76, 56);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(48, 14);
            this.lblFind.TabIndex = 48;
            this.lblFind.Text = "发货人：";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(544, 465);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(454, 465);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 26;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(366, 465);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 25;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(278, 465);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 24;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // BatchEditSendInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 492);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.palBatchEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchEditSendInfoView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改发货人信息";
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageSendName.ResumeLayout(false);
            this.tabPageSendName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl palBatchEdit;
        public SimpleButton btnPreview;
        private SimpleButton btnReSet;
        private SimpleButton butSelectSender;
        private LabelControl lblNumsMessage;
        private SimpleButton btnCancel;
        private SimpleButton btnSave;
        private DevExpress.XtraTab.XtraTabPage tabPageSendName;
        private DevExpress.XtraTab.XtraTabControl tabEdit;
        private LabelControl lblErrorSeName;
        private TextEdit txtNewSendName;
        private LabelControl lblFind;
        /// <summary>
        /// Read-only grid whose DataSource holds the working list of orders; only the address,
        /// sender and edited-sender columns are visible.
        /// </summary>
        private DataGridView dgvOrders;
        private DataGridViewTextBoxColumn ReAddress;
        private DataGridViewTextBoxColumn SendName;
        private DataGridViewTextBoxColumn NoteAndMessage;
        private DataGridViewTextBoxColumn Template;
        private DataGridViewTextBoxColumn CadCode;
        private DataGridViewTextBoxColumn EditedCadCode;
        private DataGridViewTextBoxColumn EditedTemplate;
        private DataGridViewTextBoxColumn EditedNoteAndMessage;
        private DataGridViewTextBoxColumn EditedSendName;
        private DataGridViewTextBoxColumn OrderId;
    }
}
