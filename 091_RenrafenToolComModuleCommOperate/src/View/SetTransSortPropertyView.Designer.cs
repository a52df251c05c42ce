namespace Renrafen.Tool.ComModule.CommOperate.View
{
    partial class SetTransSortPropertyView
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
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.messageLable = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ckOnlyShowNotBind = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ckOnlyShowNotNull = new System.Windows.Forms.CheckBox();
            this.linkCloseAll = new System.Windows.Forms.LinkLabel();
            this.linkOpenAll = new System.Windows.Forms.LinkLabel();
            this.dgvProValues = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.btnBeforeStep = new DevExpress.XtraEditors.SimpleButton();
            this.btnNextStep = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.lnkRestart = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 39);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(965, 1);
            this.pictureEdit1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pictureEdit1);
            this.splitContainer1.Panel1.Controls.Add(this.messageLable);
            this.splitContainer1.Panel1MinSize = 40;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(965, 573);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 7;
            // 
            // messageLable
            // 
            this.messageLable.AutoSize = true;
            this.messageLable.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.messageLable.Location = new System.Drawing.Point(23, 13);
            this.messageLable.Name = "messageLable";
            this.messageLable.Size = new System.Drawing.Size(286, 12);
            this.messageLable.TabIndex = 0;
            this.messageLable.Text = "共7步，当前第4步，转换商品类目-设置关联属性";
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
            this.splitContainer2.Panel1.Controls.Add(this.renrafenProgressBar);
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btnBeforeStep);
            this.splitContainer2.Panel2.Controls.Add(this.btnNextStep);
            this.splitContainer2.Panel2.Controls.Add(this.pictureEdit2);
            this.splitContainer2.Panel2.Controls.Add(this.lnkRestart);
            this.splitContainer2.Panel2MinSize = 50;
            this.splitContainer2.Size = new System.Drawing.Size(965, 529);
            this.splitContainer2.SplitterDistance = 475;
            this.splitContainer2.TabIndex = 0;
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(3, 163);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(959, 73);
            this.renrafenProgressBar.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ckOnlyShowNotBind);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.ckOnlyShowNotNull);
            this.panel1.Controls.Add(this.linkCloseAll);
            this.panel1.Controls.Add(this.linkOpenAll);
            this.panel1.Controls.Add(this.dgvProValues);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(965, 475);
            this.panel1.TabIndex = 47;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // ckOnlyShowNotBind
            // 
            this.ckOnlyShowNotBind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckOnlyShowNotBind.AutoSize = true;
            this.ckOnlyShowNotBind.Checked = true;
            this.ckOnlyShowNotBind.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckOnlyShowNotBind.Location = new System.Drawing.Point(786, 11);
            this.ckOnlyShowNotBind.Name = "ckOnlyShowNotBind";
            this.ckOnlyShowNotBind.Size = new System.Drawing.Size(134, 18);
            this.ckOnlyShowNotBind.TabIndex = 65;
            this.ckOnlyShowNotBind.Text = "只显示未匹配的属性";
            this.ckOnlyShowNotBind.UseVisualStyleBackColor = true;
            this.ckOnlyShowNotBind.CheckedChanged += new System.EventHandler(this.ckOnlyShowNotBind_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(619, 14);
            this.label1.TabIndex = 64;
            this.label1.Text = "设定属性间的匹配关系后，自动转换商品属性的成功率更高。如果您不想设定匹配关系，那么请直接单击【下一步】";
            // 
            // ckOnlyShowNotNull
            // 
            this.ckOnlyShowNotNull.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckOnlyShowNotNull.AutoSize = true;
            this.ckOnlyShowNotNull.Location = new System.Drawing.Point(645, 11);
            this.ckOnlyShowNotNull.Name = "ckOnlyShowNotNull";
            this.ckOnlyShowNotNull.Size = new System.Drawing.Size(122, 18);
            this.ckOnlyShowNotNull.TabIndex = 63;
            this.ckOnlyShowNotNull.Text = "只显示必填的属性";
            this.ckOnlyShowNotNull.UseVisualStyleBackColor = true;
            this.ckOnlyShowNotNull.CheckedChanged += new System.EventHandler(this.ckOnlyShowNotNull_CheckedChanged);
            // 
            // linkCloseAll
            // 
            this.linkCloseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkCloseAll.AutoSize = true;
            this.linkCloseAll.Location = new System.Drawing.Point(80, 447);
            this.linkCloseAll.Name = "linkCloseAll";
            this.linkCloseAll.Size = new System.Drawing.Size(55, 14);
            this.linkCloseAll.TabIndex = 62;
            this.linkCloseAll.TabStop = true;
            this.linkCloseAll.Text = "全部收缩";
            this.linkCloseAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCloseAll_LinkClicked);
            // 
            // linkOpenAll
            // 
            this.linkOpenAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkOpenAll.AutoSize = true;
            this.linkOpenAll.Location = new System.Drawing.Point(10, 447);
            this.linkOpenAll.Name = "linkOpenAll";
            this.linkOpenAll.Size = new System.Drawing.Size(55, 14);
            this.linkOpenAll.TabIndex = 61;
            this.linkOpenAll.TabStop = true;
            this.linkOpenAll.Text = "全部展开";
            this.linkOpenAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOpenAll_LinkClicked);
            // 
            // dgvProValues
            // 
            this.dgvProValues.AllowUserToAddRows = false;
            this.dgvProValues.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvProValues.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProValues.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvProValues.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvProValues.CheckBoxColumnVisible = true;
            this.dgvProValues.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProValues.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProValues.DispalyTotalInfo = true;
            this.dgvProValues.Location = new System.Drawing.Point(12, 42);
            this.dgvProValues.Name = "dgvProValues";
            this.dgvProValues.ReadOnly = true;
            this.dgvProValues.RowHeadersWidth = 65;
            this.dgvProValues.RowTemplate.Height = 18;
            this.dgvProValues.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProValues.Size = new System.Drawing.Size(928, 395);
            this.dgvProValues.TabIndex = 60;
            this.dgvProValues.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProValues_CellDoubleClick);
            this.dgvProValues.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProValues_CellClick);
            // 
            // btnBeforeStep
            // 
            this.btnBeforeStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnBeforeStep.Location = new System.Drawing.Point(397, 15);
            this.btnBeforeStep.Name = "btnBeforeStep";
            this.btnBeforeStep.Size = new System.Drawing.Size(75, 23);
            this.btnBeforeStep.TabIndex = 5;
            this.btnBeforeStep.Text = "上一步";
            this.btnBeforeStep.Click += new System.EventHandler(this.btnBeforeStep_Click);
            // 
            // btnNextStep
            // 
            this.btnNextStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnNextStep.Location = new System.Drawing.Point(491, 15);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(75, 23);
            this.btnNextStep.TabIndex = 0;
            this.btnNextStep.Text = "下一步";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Size = new System.Drawing.Size(965, 1);
            this.pictureEdit2.TabIndex = 4;
            // 
            // lnkRestart
            // 
            this.lnkRestart.AutoSize = true;
            this.lnkRestart.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkRestart.Location = new System.Drawing.Point(23, 16);
            this.lnkRestart.Name = "lnkRestart";
            this.lnkRestart.Size = new System.Drawing.Size(55, 14);
            this.lnkRestart.TabIndex = 3;
            this.lnkRestart.TabStop = true;
            this.lnkRestart.Text = "重新开始";
            this.lnkRestart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRestart_LinkClicked);
            // 
            // SetTransSortPropertyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SetTransSortPropertyView";
            this.Size = new System.Drawing.Size(965, 573);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label messageLable;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.SimpleButton btnBeforeStep;
        private DevExpress.XtraEditors.SimpleButton btnNextStep;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private System.Windows.Forms.LinkLabel lnkRestart;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private System.Windows.Forms.Panel panel1;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvProValues;
        private System.Windows.Forms.LinkLabel linkCloseAll;
        private System.Windows.Forms.LinkLabel linkOpenAll;
        private System.Windows.Forms.CheckBox ckOnlyShowNotBind;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ckOnlyShowNotNull;
    }
}
