namespace Renrafen.Tool.SnatchJD.View
{
    partial class ShowDownloadItemsView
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.ddbExport = new DevExpress.XtraEditors.DropDownButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCapFilter = new DevExpress.XtraEditors.SimpleButton();
            this.picNew = new System.Windows.Forms.PictureBox();
            this.btnDelMore = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearHistoryData = new DevExpress.XtraEditors.SimpleButton();
            this.ckExcludeHistoryData = new System.Windows.Forms.CheckBox();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.dgvDownLoadItem = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.lblDownLoadMsg = new System.Windows.Forms.Label();
            this.btnBeforeStep = new DevExpress.XtraEditors.SimpleButton();
            this.btnNextStep = new DevExpress.XtraEditors.SimpleButton();
            this.lnkRestart = new System.Windows.Forms.LinkLabel();
            this.linkAll = new System.Windows.Forms.LinkLabel();
            this.linkNo = new System.Windows.Forms.LinkLabel();
            this.linkFan = new System.Windows.Forms.LinkLabel();
            this.lnkExport = new System.Windows.Forms.LinkLabel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownLoadItem)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pictureEdit1);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.ddbExport);
            this.splitContainer1.Panel1MinSize = 40;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(965, 573);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 1;
            this.splitContainer1.SizeChanged += new System.EventHandler(this.splitContainer1_SizeChanged);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 39);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(965, 1);
            this.pictureEdit1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Location = new System.Drawing.Point(16, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(170, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "共7步，当前第2步，抓取商品";
            // 
            // ddbExport
            // 
            this.ddbExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ddbExport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ddbExport.Location = new System.Drawing.Point(856, 10);
            this.ddbExport.Name = "ddbExport";
            this.ddbExport.ShowArrowButton = false;
            this.ddbExport.Size = new System.Drawing.Size(87, 23);
            this.ddbExport.TabIndex = 12;
            this.ddbExport.Text = "导出数据";
            this.ddbExport.Visible = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.lnkExport);
            this.splitContainer2.Panel2.Controls.Add(this.btnBeforeStep);
            this.splitContainer2.Panel2.Controls.Add(this.btnNextStep);
            this.splitContainer2.Panel2.Controls.Add(this.lnkRestart);
            this.splitContainer2.Panel2.Controls.Add(this.linkAll);
            this.splitContainer2.Panel2.Controls.Add(this.linkNo);
            this.splitContainer2.Panel2.Controls.Add(this.linkFan);
            this.splitContainer2.Panel2MinSize = 50;
            this.splitContainer2.Size = new System.Drawing.Size(965, 529);
            this.splitContainer2.SplitterDistance = 475;
            this.splitContainer2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCapFilter);
            this.panel1.Controls.Add(this.picNew);
            this.panel1.Controls.Add(this.btnDelMore);
            this.panel1.Controls.Add(this.btnClearHistoryData);
            this.panel1.Controls.Add(this.ckExcludeHistoryData);
            this.panel1.Controls.Add(this.pictureEdit2);
            this.panel1.Controls.Add(this.dgvDownLoadItem);
            this.panel1.Controls.Add(this.lblDownLoadMsg);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(965, 475);
            this.panel1.TabIndex = 0;
            // 
            // btnCapFilter
            // 
            this.btnCapFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCapFilter.Location = new System.Drawing.Point(655, 11);
            this.btnCapFilter.Name = "btnCapFilter";
            this.btnCapFilter.Size = new System.Drawing.Size(84, 23);
            this.btnCapFilter.TabIndex = 18;
            this.btnCapFilter.Text = "智能过滤";
            this.btnCapFilter.Click += new System.EventHandler(this.btnCapFilter_Click);
            // 
            // picNew
            // 
            this.picNew.Image = global::Renrafen.Tool.SnatchJD.View.Properties.Resources._new;
            this.picNew.Location = new System.Drawing.Point(490, 11);
            this.picNew.Name = "picNew";
            this.picNew.Size = new System.Drawing.Size(24, 24);
            this.picNew.TabIndex = 17;
            this.picNew.TabStop = false;
            this.picNew.Click += new System.EventHandler(this.picNew_Click);
            // 
            // btnDelMore
            // 
            this.btnDelMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelMore.Location = new System.Drawing.Point(856, 11);
            this.btnDelMore.Name = "btnDelMore";
            this.btnDelMore.Size = new System.Drawing.Size(88, 23);
            this.btnDelMore.TabIndex = 16;
            this.btnDelMore.Text = "批量删除商品";
            this.btnDelMore.Click += new System.EventHandler(this.btnDelMore_Click);
            // 
            // btnClearHistoryData
            // 
            this.btnClearHistoryData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearHistoryData.Location = new System.Drawing.Point(755, 11);
            this.btnClearHistoryData.Name = "btnClearHistoryData";
            this.btnClearHistoryData.Size = new System.Drawing.Size(84, 23);
            this.btnClearHistoryData.TabIndex = 15;
            this.btnClearHistoryData.Text = "清除抓取历史";
            this.btnClearHistoryData.Click += new System.EventHandler(this.btnClearHistoryData_Click);
            // 
            // ckExcludeHistoryData
            // 
            this.ckExcludeHistoryData.AutoSize = true;
            this.ckExcludeHistoryData.Location = new System.Drawing.Point(529, 14);
            this.ckExcludeHistoryData.Name = "ckExcludeHistoryData";
            this.ckExcludeHistoryData.Size = new System.Drawing.Size(86, 18);
            this.ckExcludeHistoryData.TabIndex = 14;
            this.ckExcludeHistoryData.Text = "排除已抓取";
            this.ckExcludeHistoryData.UseVisualStyleBackColor = true;
            this.ckExcludeHistoryData.Click += new System.EventHandler(this.ckShowHistoryData_Click);
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit2.Location = new System.Drawing.Point(0, 474);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Size = new System.Drawing.Size(965, 1);
            this.pictureEdit2.TabIndex = 13;
            // 
            // dgvDownLoadItem
            // 
            this.dgvDownLoadItem.AllowUserToAddRows = false;
            this.dgvDownLoadItem.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvDownLoadItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDownLoadItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDownLoadItem.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDownLoadItem.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvDownLoadItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvDownLoadItem.CheckBoxColumnVisible = true;
            this.dgvDownLoadItem.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDownLoadItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDownLoadItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDownLoadItem.DispalyTotalInfo = true;
            this.dgvDownLoadItem.Location = new System.Drawing.Point(0, 45);
            this.dgvDownLoadItem.Name = "dgvDownLoadItem";
            this.dgvDownLoadItem.ReadOnly = true;
            this.dgvDownLoadItem.RowHeadersWidth = 65;
            this.dgvDownLoadItem.RowTemplate.Height = 18;
            this.dgvDownLoadItem.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDownLoadItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDownLoadItem.Size = new System.Drawing.Size(965, 427);
            this.dgvDownLoadItem.TabIndex = 6;
            this.dgvDownLoadItem.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDownLoadItem_CellMouseDown);
            // 
            // lblDownLoadMsg
            // 
            this.lblDownLoadMsg.AutoSize = true;
            this.lblDownLoadMsg.Location = new System.Drawing.Point(13, 20);
            this.lblDownLoadMsg.Name = "lblDownLoadMsg";
            this.lblDownLoadMsg.Size = new System.Drawing.Size(451, 14);
            this.lblDownLoadMsg.TabIndex = 0;
            this.lblDownLoadMsg.Text = "以下为抓取到的商品，请单击【下一步】，以转换并导出数据，或转换后上传到网店";
            // 
            // btnBeforeStep
            // 
            this.btnBeforeStep.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBeforeStep.Location = new System.Drawing.Point(386, 10);
            this.btnBeforeStep.Name = "btnBeforeStep";
            this.btnBeforeStep.Size = new System.Drawing.Size(75, 23);
            this.btnBeforeStep.TabIndex = 11;
            this.btnBeforeStep.Text = "上一步";
            this.btnBeforeStep.Click += new System.EventHandler(this.btnBeforeStep_Click);
            // 
            // btnNextStep
            // 
            this.btnNextStep.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNextStep.Location = new System.Drawing.Point(467, 10);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(75, 23);
            this.btnNextStep.TabIndex = 7;
            this.btnNextStep.Text = "下一步";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // lnkRestart
            // 
            this.lnkRestart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkRestart.AutoSize = true;
            this.lnkRestart.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkRestart.Location = new System.Drawing.Point(13, 31);
            this.lnkRestart.Name = "lnkRestart";
            this.lnkRestart.Size = new System.Drawing.Size(55, 14);
            this.lnkRestart.TabIndex = 8;
            this.lnkRestart.TabStop = true;
            this.lnkRestart.Text = "重新抓取";
            this.lnkRestart.Click += new System.EventHandler(this.lnkRestart_Click);
            // 
            // linkAll
            // 
            this.linkAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkAll.AutoSize = true;
            this.linkAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAll.Location = new System.Drawing.Point(13, 10);
            this.linkAll.Name = "linkAll";
            this.linkAll.Size = new System.Drawing.Size(31, 14);
            this.linkAll.TabIndex = 8;
            this.linkAll.TabStop = true;
            this.linkAll.Text = "全选";
            this.linkAll.Click += new System.EventHandler(this.linkAll_Click);
            // 
            // linkNo
            // 
            this.linkNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkNo.AutoSize = true;
            this.linkNo.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkNo.Location = new System.Drawing.Point(97, 11);
            this.linkNo.Name = "linkNo";
            this.linkNo.Size = new System.Drawing.Size(43, 14);
            this.linkNo.TabIndex = 10;
            this.linkNo.TabStop = true;
            this.linkNo.Text = "全不选";
            this.linkNo.Click += new System.EventHandler(this.linkNo_Click);
            // 
            // linkFan
            // 
            this.linkFan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkFan.AutoSize = true;
            this.linkFan.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkFan.Location = new System.Drawing.Point(56, 11);
            this.linkFan.Name = "linkFan";
            this.linkFan.Size = new System.Drawing.Size(31, 14);
            this.linkFan.TabIndex = 9;
            this.linkFan.TabStop = true;
            this.linkFan.Text = "反选";
            this.linkFan.Click += new System.EventHandler(this.linkFan_Click);
            // 
            // lnkExport
            // 
            this.lnkExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lnkExport.AutoSize = true;
            this.lnkExport.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkExport.Location = new System.Drawing.Point(155, 11);
            this.lnkExport.Name = "lnkExport";
            this.lnkExport.Size = new System.Drawing.Size(55, 14);
            this.lnkExport.TabIndex = 17;
            this.lnkExport.TabStop = true;
            this.lnkExport.Text = "导出地址";
            this.lnkExport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExport_LinkClicked);
            // 
            // ShowDownloadItemsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ShowDownloadItemsView";
            this.Size = new System.Drawing.Size(965, 573);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownLoadItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.DropDownButton ddbExport;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvDownLoadItem;
        private System.Windows.Forms.Label lblDownLoadMsg;
        private DevExpress.XtraEditors.SimpleButton btnNextStep;
        private System.Windows.Forms.LinkLabel lnkRestart;
        private System.Windows.Forms.LinkLabel linkAll;
        private System.Windows.Forms.LinkLabel linkNo;
        private System.Windows.Forms.LinkLabel linkFan;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.SimpleButton btnBeforeStep;
        private System.Windows.Forms.CheckBox ckExcludeHistoryData;
        private DevExpress.XtraEditors.SimpleButton btnClearHistoryData;
        private DevExpress.XtraEditors.SimpleButton btnDelMore;
        private System.Windows.Forms.PictureBox picNew;
        private DevExpress.XtraEditors.SimpleButton btnCapFilter;
        private System.Windows.Forms.LinkLabel lnkExport;
    }
}
