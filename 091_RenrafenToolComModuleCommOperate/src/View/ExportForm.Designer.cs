namespace Renrafen.Tool.ComModule.CommOperate.View
{
    partial class ExportForm
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.dgvExportItem = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.btnOpenFolder = new DevExpress.XtraEditors.SimpleButton();
            this.txtFileName = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.renrafenProgressBar1 = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.cmbSysInfo = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "导出类型";
            // 
            // dgvExportItem
            // 
            this.dgvExportItem.AllowUserToAddRows = false;
            this.dgvExportItem.AllowUserToDeleteRows = false;
            alternatingRowStyle.BackColor = System.Drawing.SystemColors.Info;
            this.dgvExportItem.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.dgvExportItem.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvExportItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvExportItem.CheckBoxColumnVisible = true;
            this.dgvExportItem.CheckedChangedWithRowSelected = true;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("Tahoma", 9F);
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExportItem.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvExportItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExportItem.DispalyTotalInfo = true;
            this.dgvExportItem.Location = new System.Drawing.Point(12, 53);
            this.dgvExportItem.Name = "dgvExportItem";
            this.dgvExportItem.ReadOnly = true;
            this.dgvExportItem.RowHeadersWidth = 65;
            this.dgvExportItem.RowTemplate.Height = 18;
            this.dgvExportItem.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExportItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExportItem.Size = new System.Drawing.Size(568, 202);
            this.dgvExportItem.TabIndex = 6;
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new System.Drawing.Point(505, 270);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(75, 23);
            this.btnOpenFolder.TabIndex = 14;
            this.btnOpenFolder.Text = "浏览";
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(106, 272);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(383, 21);
            this.txtFileName.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 275);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "文件存储位置";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(505, 381);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(414, 381);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 16;
            this.btnExport.Text = "导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // label4
            // 
            this.label4.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label4.Appearance.Options.UseForeColor = true;
            this.label4.Location = new System.Drawing.Point(95, 275);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(7, 14);
            this.label4.TabIndex = 18;
            this.label4.Text = "*";
            // 
            // label5
            // 
            this.label5.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label5.Appearance.Options.UseForeColor = true;
            this.label5.Location = new System.Drawing.Point(70, 30);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(7, 14);
            this.label5.TabIndex = 19;
            this.label5.Text = "*";
            // 
            // lblInfo
            // 
            this.lblInfo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblInfo.Appearance.Options.UseForeColor = true;
            this.lblInfo.Location = new System.Drawing.Point(18, 389);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(0, 14);
            this.lblInfo.TabIndex = 20;
            // 
            // renrafenProgressBar1
            // 
            this.renrafenProgressBar1.Location = new System.Drawing.Point(0, 299);
            this.renrafenProgressBar1.Name = "renrafenProgressBar1";
            this.renrafenProgressBar1.Size = new System.Drawing.Size(599, 76);
            this.renrafenProgressBar1.TabIndex = 21;
            // 
            // cmbSysInfo
            // 
            this.cmbSysInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSysInfo.Enabled = false;
            this.cmbSysInfo.FormattingEnabled = true;
            this.cmbSysInfo.Location = new System.Drawing.Point(95, 27);
            this.cmbSysInfo.Name = "cmbSysInfo";
            this.cmbSysInfo.Size = new System.Drawing.Size(127, 20);
            this.cmbSysInfo.TabIndex = 22;
            this.cmbSysInfo.SelectedValueChanged += new System.EventHandler(this.cmbSysInfo_SelectedValueChanged);
            // 
            // ExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 416);
            this.Controls.Add(this.cmbSysInfo);
            this.Controls.Add(this.renrafenProgressBar1);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvExportItem);
            this.Controls.Add(this.label1);
            this.MinimizeBox = false;
            this.Name = "ExportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导出商品";
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label1;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvExportItem;
        private DevExpress.XtraEditors.SimpleButton btnOpenFolder;
        private DevExpress.XtraEditors.TextEdit txtFileName;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl lblInfo;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar1;
        private System.Windows.Forms.ComboBox cmbSysInfo;
    }
}
