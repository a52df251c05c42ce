namespace Renrafen.Tool.Print.View
{
    partial class EntryPrintDataView
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvWaybillInfoList = new System.Windows.Forms.DataGridView();
            this.label9 = new System.Windows.Forms.Label();
            this.btnStatePrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnYes = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewInsertColunm = new DevExpress.XtraEditors.SimpleButton();
            this.btn = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.ReceiverName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReceiverTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReceiverAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userDefine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewInsertColunm = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Delete = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWaybillInfoList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvWaybillInfoList
            // 
            this.dgvWaybillInfoList.AllowUserToAddRows = false;
            this.dgvWaybillInfoList.AllowUserToResizeRows = false;
            this.dgvWaybillInfoList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvWaybillInfoList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvWaybillInfoList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvWaybillInfoList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvWaybillInfoList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWaybillInfoList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ReceiverName,
            this.ReceiverTel,
            this.ReceiverAddress,
            this.userDefine,
            this.NewInsertColunm,
            this.Delete});
            this.dgvWaybillInfoList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvWaybillInfoList.Location = new System.Drawing.Point(12, 49);
            this.dgvWaybillInfoList.Name = "dgvWaybillInfoList";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvWaybillInfoList.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvWaybillInfoList.RowHeadersWidth = 60;
            this.dgvWaybillInfoList.RowTemplate.Height = 23;
            this.dgvWaybillInfoList.Size = new System.Drawing.Size(742, 303);
            this.dgvWaybillInfoList.TabIndex = 44;
            this.dgvWaybillInfoList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvWaybillInfoList_CellMouseDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(146, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(394, 14);
            this.label9.TabIndex = 45;
            this.label9.Text = "为必填项。支持Excel/txt数据从粘贴板复制粘贴,txt文本请以英文\",\"隔开;";
            // 
            // btnStatePrint
            // 
            this.btnStatePrint.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnStatePrint.Location = new System.Drawing.Point(598, 401);
            this.btnStatePrint.Name = "btnStatePrint";
            this.btnStatePrint.Size = new System.Drawing.Size(82, 23);
            this.btnStatePrint.TabIndex = 46;
            this.btnStatePrint.Text = "立即打印";
            this.btnStatePrint.Click += new System.EventHandler(this.btnStatePrint_Click);
            // 
            // btnYes
            // 
            this.btnYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnYes.Location = new System.Drawing.Point(523, 401);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(64, 23);
            this.btnYes.TabIndex = 47;
            this.btnYes.Text = "确定";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.Location = new System.Drawing.Point(690, 401);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 23);
            this.btnCancel.TabIndex = 51;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNewInsertColunm
            // 
            this.btnNewInsertColunm.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNewInsertColunm.Location = new System.Drawing.Point(12, 372);
            this.btnNewInsertColunm.Name = "btnNewInsertColunm";
            this.btnNewInsertColunm.Size = new System.Drawing.Size(82, 23);
            this.btnNewInsertColunm.TabIndex = 52;
            this.btnNewInsertColunm.Text = "新增一行";
            this.btnNewInsertColunm.Click += new System.EventHandler(this.btnNewInsertColunm_Click);
            // 
            // btn
            // 
            this.btn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn.Location = new System.Drawing.Point(101, 372);
            this.btn.Name = "btn";
            this.btn.Size = new System.Drawing.Size(82, 23);
            this.btn.TabIndex = 53;
            this.btn.Text = "从剪贴板粘贴";
            this.btn.Click += new System.EventHandler(this.btn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(32, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 14);
            this.label1.TabIndex = 54;
            this.label1.Text = "收件人、电话、地址";
            // 
            // ReceiverName
            // 
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ReceiverName.DefaultCellStyle = dataGridViewCellStyle3;
            this.ReceiverName.HeaderText = "收件人";
            this.ReceiverName.Name = "ReceiverName";
            this.ReceiverName.Width = 93;
            // 
            // ReceiverTel
            // 
            this.ReceiverTel.HeaderText = "联系电话";
            this.ReceiverTel.MinimumWidth = 70;
            this.ReceiverTel.Name = "ReceiverTel";
            this.ReceiverTel.Width = 93;
            // 
            // ReceiverAddress
            // 
            this.ReceiverAddress.HeaderText = "地址";
            this.ReceiverAddress.Name = "ReceiverAddress";
            this.ReceiverAddress.Width = 193;
            // 
            // userDefine
            // 
            this.userDefine.HeaderText = "留言/备注";
            this.userDefine.Name = "userDefine";
            this.userDefine.Width = 150;
            // 
            // NewInsertColunm
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.NewInsertColunm.DefaultCellStyle = dataGridViewCellStyle4;
            this.NewInsertColunm.HeaderText = "操作";
            this.NewInsertColunm.MinimumWidth = 30;
            this.NewInsertColunm.Name = "NewInsertColunm";
            this.NewInsertColunm.Text = "";
            this.NewInsertColunm.Width = 73;
            // 
            // Delete
            // 
            this.Delete.HeaderText = "";
            this.Delete.Name = "Delete";
            this.Delete.Width = 53;
            // 
            // EntryPrintDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 436);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn);
            this.Controls.Add(this.btnNewInsertColunm);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnStatePrint);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dgvWaybillInfoList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntryPrintDataView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "录入快递单";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntryPrintDataView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWaybillInfoList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvWaybillInfoList;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.SimpleButton btnStatePrint;
        private DevExpress.XtraEditors.SimpleButton btnYes;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnNewInsertColunm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReceiverName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReceiverTel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReceiverAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn userDefine;
        private System.Windows.Forms.DataGridViewLinkColumn NewInsertColunm;
        private System.Windows.Forms.DataGridViewLinkColumn Delete;
        private DevExpress.XtraEditors.SimpleButton btn;
        private System.Windows.Forms.Label label1;
    }
}
