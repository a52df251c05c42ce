/*
 * A modal form that shows the selected items in a read-only grid next to a combo box of choices.
 * The presenter fills it through the view interface: InitView loads the prompt and the choices and
 * then opens the dialog, and RrefreshList rebinds the grid rows. Each button handler reads the
 * grid's bound list, and for preview or save also the combo selection, and passes it to the
 * presenter. The form decides nothing itself, so NewOrOldTaobaoPresenter must be set before any
 * button is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝新旧程度批量界面
    /// </summary>
    internal class NewOrOldTaobaoView : XtraForm, INewOrOldTaobaoView
    {
        #region 成员

        /// <summary>
        /// 新旧程度批量界面控制器
        /// </summary>
        public INewOrOldTaobaoPresenter NewOrOldTaobaoPresenter { get; set; }

        #endregion

        #region 构造

        /// <summary>
        /// 新旧程度批量界面构造器
        /// </summary>
        public NewOrOldTaobaoView()
        {
            // Save is the form's accept button and Cancel its cancel button, so Enter triggers
            // save and Esc triggers cancel. The Cancel button also carries DialogResult.Cancel,
            // which closes the modal dialog after its click handler runs.
            InitializeComponent();
        }

        #endregion

        #region 实现INewOrOldTaobaoView

        /// <summary>
        /// 初始化批量修改新旧程度界面
        /// </summary>
        /// <param name="promptMsg">提示信息</param>
        /// <param name="list">新旧程度集合</param>
        public void InitView(string promptMsg,IList<Sys_sysEnumItem> list)
        {          
            // ShowDialog blocks until the form closes. Everything the presenter needs before the
            // user acts must therefore be set up before this call.
            this.Icon = ToolServer.ToolBoxIcon;
            lblNumsMessage.Text = promptMsg;
            this.cbxNewOrOld.DataSource = list;
            this.ShowDialog();
        }

        /// <summary>
        /// 刷新已选择的商品列表
        /// </summary>
        /// <param name="list">已选择的商品列表</param>
        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            //解决绑定数据之后不能重新绑定问题
            dgvItems.DataSource = new List<BatchItemViewEntity>();
            dgvItems.DataSource = list;
            //对显示列设置列头信息
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// 设置初始值
        /// </summary>
        public void SetComboxValue()
        {
            // Selecting index 0 assumes the bound list holds at least one entry.
            cbxNewOrOld.SelectedIndex = 0;
        }

        /// <summary>
        /// 关闭新旧程度界面
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// 弹出对话框询问是否执行操作
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public DialogResult ShowBesureMsgBox(string msg)
        {
            // Shows an OK/Cancel question with fixed text and returns the button the user chose.
            return XtraMessageBox.Show("您确定要按照当前设定进行批量修改吗？", "批量修改提示",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        #endregion

        #region 加载修改界面

        /// <summary>
        /// 预览按钮单击事件，加载修改后列表
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            //获取列表
            IList<BatchItemViewEntity> list
                = dgvItems.DataSource as IList<BatchItemViewEntity>;
            // Preview passes the combo's display text, which comes from the enumitemname member.
            string txt = cbxNewOrOld.Text;//新旧程度文本
            // When the grid's data source is not an IList of BatchItemViewEntity, the cast yields
            // null and null is what the presenter receives.
            NewOrOldTaobaoPresenter.OnBtnPreviewClick(list, txt);
        }

        /// <summary>
        /// 重来按钮单击事件，重置修改列表
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            IList<BatchItemViewEntity> list
                = dgvItems.DataSource as IList<BatchItemViewEntity>;
            NewOrOldTaobaoPresenter.OnBtnResetClick(list);
        }

        /// <summary>
        /// 保存按钮单击事件，保存修改列表
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            IList<BatchItemViewEntity> list
                = dgvItems.DataSource as IList<BatchItemViewEntity>;
            // Save passes the selected item's underlying value from the value member, not the
            // display text that preview sends. SelectedValue must be non-null here for ToString to
            // succeed.
            string txt = cbxNewOrOld.SelectedValue.ToString();
            NewOrOldTaobaoPresenter.OnBtnSaveClick(list,txt);
        }

        /// <summary>
        /// 取消按钮单击事件，取消批量修改页面
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing is left to the presenter, which calls CloseView.
            NewOrOldTaobaoPresenter.OnBtnCancelClick();
        }

        #endregion

        #region 界面设计

        private System.ComponentModel.IContainer components = null;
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
        private System.Windows.Forms.ComboBox cbxNewOrOld;
        private DevExpress.XtraEditors.LabelControl myLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn currentValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn editedValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal; base.Dispose then
            // releases the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面控件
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
            this.cbxNewOrOld = new System.Windows.Forms.ComboBox();
            this.myLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageEdit.SuspendLayout();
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
            this.tabPageEdit.Controls.Add(this.cbxNewOrOld);
            this.tabPageEdit.Controls.Add(this.myLabel1);
            this.tabPageEdit.Controls.Add(this.lblError);
            this.tabPageEdit.Name = "tabPageEdit";
            this.tabPageEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEdit.Size = new System.Drawing.Size(596, 212);
            this.tabPageEdit.Text = "新旧程度";
            // 
            // cbxNewOrOld
            // 
            this.cbxNewOrOld.DisplayMember = "enumitemname";
            this.cbxNewOrOld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxNewOrOld.FormattingEnabled = true;
            this.cbxNewOrOld.Location = new System.Drawing.Point(74, 14);
            this.cbxNewOrOld.Name = "cbxNewOrOld";
            this.cbxNewOrOld.Size = new System.Drawing.Size(121, 20);
            this.cbxNewOrOld.TabIndex = 7;
            this.cbxNewOrOld.ValueMember = "value";
            // 
            // myLabel1
            // 
            this.myLabel1.Location = new System.Drawing.Point(15, 17);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(48, 14);
            this.myLabel1.TabIndex = 6;
            this.myLabel1.Text = "新旧程度";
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
            // NewOrOldTaobaoView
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
            this.Name = "NewOrOldTaobaoView";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商品新旧程度";
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageEdit.ResumeLayout(false);
            this.tabPageEdit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
