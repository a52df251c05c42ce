namespace Renrafen.Tool.Print.View
{
    partial class StartPageView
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.butImport = new DevExpress.XtraEditors.SimpleButton();
            this.butEntry = new DevExpress.XtraEditors.SimpleButton();
            this.butPrint = new DevExpress.XtraEditors.SimpleButton();
            this.butTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.butSender = new DevExpress.XtraEditors.SimpleButton();
            this.butDelete = new DevExpress.XtraEditors.SimpleButton();
            this.linkBatchSendName = new System.Windows.Forms.LinkLabel();
            this.linkBatchNote = new System.Windows.Forms.LinkLabel();
            this.linkBatchOrderInfo = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbState = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTime = new System.Windows.Forms.ComboBox();
            this.butSearch = new DevExpress.XtraEditors.SimpleButton();
            this.ckAll = new System.Windows.Forms.CheckBox();
            this.lblCount = new System.Windows.Forms.Label();
            this.dgvOrders = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Receivername = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Receivertel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Receiverarea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Receiveraddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ordercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Productname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Waybillid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Modifytime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // butImport
            // 
            this.butImport.Location = new System.Drawing.Point(10, 10);
            this.butImport.Name = "butImport";
            this.butImport.Size = new System.Drawing.Size(90, 25);
            this.butImport.TabIndex = 0;
            this.butImport.Text = "导入快递单";
            this.butImport.Click += new System.EventHandler(this.butImport_Click);
            // 
            // butEntry
            // 
            this.butEntry.Location = new System.Drawing.Point(106, 10);
            this.butEntry.Name = "butEntry";
            this.butEntry.Size = new System.Drawing.Size(90, 25);
            this.butEntry.TabIndex = 1;
            this.butEntry.Text = "录入快递单";
            this.butEntry.Click += new System.EventHandler(this.butEntry_Click);
            // 
            // butPrint
            // 
            this.butPrint.Location = new System.Drawing.Point(202, 10);
            this.butPrint.Name = "butPrint";
            this.butPrint.Size = new System.Drawing.Size(90, 25);
            this.butPrint.TabIndex = 2;
            this.butPrint.Text = "打印快递单";
            this.butPrint.Click += new System.EventHandler(this.butPrint_Click);
            // 
            // butTemplate
            // 
            this.butTemplate.Location = new System.Drawing.Point(298, 10);
            this.butTemplate.Name = "butTemplate";
            this.butTemplate.Size = new System.Drawing.Size(90, 25);
            this.butTemplate.TabIndex = 3;
            this.butTemplate.Text = "模板设置";
            this.butTemplate.Click += new System.EventHandler(this.butTemplate_Click);
            // 
            // butSender
            // 
            this.butSender.Location = new System.Drawing.Point(394, 10);
            this.butSender.Name = "butSender";
            this.butSender.Size = new System.Drawing.Size(90, 25);
            this.butSender.TabIndex = 4;
            this.butSender.Text = "发货人设置";
            this.butSender.Click += new System.EventHandler(this.butSender_Click);
            // 
            // butDelete
            // 
            this.butDelete.Location = new System.Drawing.Point(490, 10);
            this.butDelete.Name = "butDelete";
            this.butDelete.Size = new System.Drawing.Size(90, 25);
            this.butDelete.TabIndex = 5;
            this.butDelete.Text = "删除";
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "关键字：";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(68, 44);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(150, 22);
            this.txtSearch.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(230, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 14);
            this.label2.TabIndex = 8;
            this.label2.Text = "状态：";
            // 
            // cmbState
            // 
            this.cmbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbState.Items.AddRange(new object[] {
            "全部",
            "未打印",
            "已打印"});
            this.cmbState.Location = new System.Drawing.Point(276, 44);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(80, 22);
            this.cmbState.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(368, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 14);
            this.label3.TabIndex = 10;
            this.label3.Text = "时间：";
            // 
            // cmbTime
            // 
            this.cmbTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTime.Items.AddRange(new object[] {
            "全部",
            "1天",
            "3天",
            "最近一周",
            "1个月",
            "最近3个月"});
            this.cmbTime.Location = new System.Drawing.Point(414, 44);
            this.cmbTime.Name = "cmbTime";
            this.cmbTime.Size = new System.Drawing.Size(90, 22);
            this.cmbTime.TabIndex = 11;
            // 
            // butSearch
            // 
            this.butSearch.Location = new System.Drawing.Point(516, 43);
            this.butSearch.Name = "butSearch";
            this.butSearch.Size = new System.Drawing.Size(64, 25);
            this.butSearch.TabIndex = 12;
            this.butSearch.Text = "查询";
            this.butSearch.Click += new System.EventHandler(this.butSearch_Click);
            // 
            // ckAll
            // 
            this.ckAll.AutoSize = true;
            this.ckAll.Location = new System.Drawing.Point(12, 80);
            this.ckAll.Name = "ckAll";
            this.ckAll.Size = new System.Drawing.Size(50, 18);
            this.ckAll.TabIndex = 13;
            this.ckAll.Text = "全选";
            this.ckAll.Click += new System.EventHandler(this.ckAll_Click);
            // 
            // linkBatchSendName
            // 
            this.linkBatchSendName.AutoSize = true;
            this.linkBatchSendName.Location = new System.Drawing.Point(80, 82);
            this.linkBatchSendName.Name = "linkBatchSendName";
            this.linkBatchSendName.Size = new System.Drawing.Size(91, 14);
            this.linkBatchSendName.TabIndex = 14;
            this.linkBatchSendName.TabStop = true;
            this.linkBatchSendName.Text = "批量修改发货人";
            this.linkBatchSendName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBatch_LinkClicked);
            // 
            // linkBatchNote
            // 
            this.linkBatchNote.AutoSize = true;
            this.linkBatchNote.Location = new System.Drawing.Point(190, 82);
            this.linkBatchNote.Name = "linkBatchNote";
            this.linkBatchNote.Size = new System.Drawing.Size(79, 14);
            this.linkBatchNote.TabIndex = 15;
            this.linkBatchNote.TabStop = true;
            this.linkBatchNote.Text = "批量修改备注";
            this.linkBatchNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBatch_LinkClicked);
            // 
            // linkBatchOrderInfo
            // 
            this.linkBatchOrderInfo.AutoSize = true;
            this.linkBatchOrderInfo.Location = new System.Drawing.Point(290, 82);
            this.linkBatchOrderInfo.Name = "linkBatchOrderInfo";
            this.linkBatchOrderInfo.Size = new System.Drawing.Size(127, 14);
            this.linkBatchOrderInfo.TabIndex = 16;
            this.linkBatchOrderInfo.TabStop = true;
            this.linkBatchOrderInfo.Text = "批量设置模板和运单号";
            this.linkBatchOrderInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBatch_LinkClicked);
            // 
            // lblCount
            // 
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCount.AutoSize = true;
            this.lblCount.ForeColor = System.Drawing.Color.Blue;
            this.lblCount.Location = new System.Drawing.Point(10, 476);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 14);
            this.lblCount.TabIndex = 18;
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
            this.dgvOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.Id,
            this.Receivername,
            this.Receivertel,
            this.Receiverarea,
            this.Receiveraddress,
            this.Ordercode,
            this.Productname,
            this.Waybillid,
            this.State,
            this.Modifytime});
            this.dgvOrders.Location = new System.Drawing.Point(10, 104);
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.RowTemplate.Height = 23;
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new System.Drawing.Size(780, 366);
            this.dgvOrders.TabIndex = 17;
            this.dgvOrders.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrders_CellDoubleClick);
            this.dgvOrders.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvOrders_CurrentCellDirtyStateChanged);
            // 
            // colCheck
            // 
            this.colCheck.HeaderText = "";
            this.colCheck.Name = "colCheck";
            this.colCheck.Width = 30;
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // Receivername
            // 
            this.Receivername.HeaderText = "收件人";
            this.Receivername.Name = "Receivername";
            this.Receivername.ReadOnly = true;
            this.Receivername.Width = 70;
            // 
            // Receivertel
            // 
            this.Receivertel.HeaderText = "收件人电话";
            this.Receivertel.Name = "Receivertel";
            this.Receivertel.ReadOnly = true;
            this.Receivertel.Width = 90;
            // 
            // Receiverarea
            // 
            this.Receiverarea.HeaderText = "地区";
            this.Receiverarea.Name = "Receiverarea";
            this.Receiverarea.ReadOnly = true;
            this.Receiverarea.Width = 90;
            // 
            // Receiveraddress
            // 
            this.Receiveraddress.HeaderText = "收件人地址";
            this.Receiveraddress.Name = "Receiveraddress";
            this.Receiveraddress.ReadOnly = true;
            this.Receiveraddress.Width = 160;
            // 
            // Ordercode
            // 
            this.Ordercode.HeaderText = "订单编号";
            this.Ordercode.Name = "Ordercode";
            this.Ordercode.ReadOnly = true;
            this.Ordercode.Width = 90;
            // 
            // Productname
            // 
            this.Productname.HeaderText = "商品名称";
            this.Productname.Name = "Productname";
            this.Productname.ReadOnly = true;
            this.Productname.Width = 90;
            // 
            // Waybillid
            // 
            this.Waybillid.HeaderText = "运单号";
            this.Waybillid.Name = "Waybillid";
            this.Waybillid.ReadOnly = true;
            this.Waybillid.Width = 90;
            // 
            // State
            // 
            this.State.HeaderText = "状态";
            this.State.Name = "State";
            this.State.ReadOnly = true;
            this.State.Width = 60;
            // 
            // Modifytime
            // 
            this.Modifytime.HeaderText = "时间";
            this.Modifytime.Name = "Modifytime";
            this.Modifytime.ReadOnly = true;
            this.Modifytime.Width = 110;
            // 
            // StartPageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvOrders);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.linkBatchOrderInfo);
            this.Controls.Add(this.linkBatchNote);
            this.Controls.Add(this.linkBatchSendName);
            this.Controls.Add(this.ckAll);
            this.Controls.Add(this.butSearch);
            this.Controls.Add(this.cmbTime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbState);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.butDelete);
            this.Controls.Add(this.butSender);
            this.Controls.Add(this.butTemplate);
            this.Controls.Add(this.butPrint);
            this.Controls.Add(this.butEntry);
            this.Controls.Add(this.butImport);
            this.Name = "StartPageView";
            this.Size = new System.Drawing.Size(800, 500);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton butImport;
        private DevExpress.XtraEditors.SimpleButton butEntry;
        private DevExpress.XtraEditors.SimpleButton butPrint;
        private DevExpress.XtraEditors.SimpleButton butTemplate;
        private DevExpress.XtraEditors.SimpleButton butSender;
        private DevExpress.XtraEditors.SimpleButton butDelete;
        private System.Windows.Forms.LinkLabel linkBatchSendName;
        private System.Windows.Forms.LinkLabel linkBatchNote;
        private System.Windows.Forms.LinkLabel linkBatchOrderInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbState;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbTime;
        private DevExpress.XtraEditors.SimpleButton butSearch;
        private System.Windows.Forms.CheckBox ckAll;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.DataGridView dgvOrders;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Receivername;
        private System.Windows.Forms.DataGridViewTextBoxColumn Receivertel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Receiverarea;
        private System.Windows.Forms.DataGridViewTextBoxColumn Receiveraddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ordercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Productname;
        private System.Windows.Forms.DataGridViewTextBoxColumn Waybillid;
        private System.Windows.Forms.DataGridViewTextBoxColumn State;
        private System.Windows.Forms.DataGridViewTextBoxColumn Modifytime;
    }
}
