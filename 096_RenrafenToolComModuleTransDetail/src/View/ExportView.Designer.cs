namespace Renrafen.Tool.ComModule.TransDetail.View
{
    partial class ExportView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenFolder = new DevExpress.XtraEditors.SimpleButton();
            this.fileNameText = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.dgvExportItem = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.renrafenProgressBar1 = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.cmbSysInfo = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportItem)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label5.Appearance.Options.UseForeColor = true;
            this.label5.Location = new System.Drawing.Point(71, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(7, 14);
            this.label5.TabIndex = 33;
            this.label5.Text = "*";
            // 
            // label4
            // 
            this.label4.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label4.Appearance.Options.UseForeColor = true;
            this.label4.Location = new System.Drawing.Point(90, 274);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(7, 14);
            this.label4.TabIndex = 32;
            this.label4.Text = "*";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(506, 378);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 31;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(415, 378);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 30;
            this.btnExport.Text = "导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new System.Drawing.Point(506, 271);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(75, 23);
            this.btnOpenFolder.TabIndex = 28;
            this.btnOpenFolder.Text = "选择";
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // fileNameText
            // 
            this.fileNameText.Enabled = false;
            this.fileNameText.Location = new System.Drawing.Point(107, 271);
            this.fileNameText.Name = "fileNameText";
            this.fileNameText.Size = new System.Drawing.Size(383, 21);
            this.fileNameText.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(11, 274);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 14);
            this.label2.TabIndex = 24;
            this.label2.Text = "文件存储位置";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 21;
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
            this.dgvExportItem.Location = new System.Drawing.Point(13, 46);
            this.dgvExportItem.Name = "dgvExportItem";
            this.dgvExportItem.ReadOnly = true;
            this.dgvExportItem.RowHeadersWidth = 65;
            this.dgvExportItem.RowTemplate.Height = 18;
            this.dgvExportItem.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExportItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExportItem.Size = new System.Drawing.Size(568, 208);
            this.dgvExportItem.TabIndex = 23;
            // 
            // renrafenProgressBar1
            // 
            this.renrafenProgressBar1.Location = new System.Drawing.Point(11, 298);
            this.renrafenProgressBar1.Name = "renrafenProgressBar1";
            this.renrafenProgressBar1.Size = new System.Drawing.Size(569, 74);
            this.renrafenProgressBar1.TabIndex = 34;
            // 
            // cmbSysInfo
            // 
            this.cmbSysInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSysInfo.FormattingEnabled = true;
            this.cmbSysInfo.Location = new System.Drawing.Point(84, 20);
            this.cmbSysInfo.Name = "cmbSysInfo";
            this.cmbSysInfo.Size = new System.Drawing.Size(142, 20);
            this.cmbSysInfo.TabIndex = 35;
            this.cmbSysInfo.SelectedIndexChanged += new System.EventHandler(this.cmbSysInfo_SelectedIndexChanged);
            // 
            // ExportView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(612, 463);
            this.Controls.Add(this.cmbSysInfo);
            this.Controls.Add(this.renrafenProgressBar1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.fileNameText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvExportItem);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.fileNameText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnOpenFolder;
        private DevExpress.XtraEditors.TextEdit fileNameText;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label1;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvExportItem;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar1;
        private System.Windows.Forms.ComboBox cmbSysInfo;
    }
}
