// Per-tool copy of 143 QuaveZaTransDetailResultView.Designer (QuaveZa), with the Mogujie names.
namespace Renrafen.Tool.UploadMoGuJie.View
{
    partial class MogujieTransDetailResultView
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.名称ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.价格ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.库存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.分类ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.运费ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.限购ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lnkBatchDelete = new System.Windows.Forms.LinkLabel();
            this.cmbTransState = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnQuery = new DevExpress.XtraEditors.SimpleButton();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.grdTransDetailResult = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton();
            this.btnBeforeStep = new DevExpress.XtraEditors.SimpleButton();
            this.btnNextStep = new DevExpress.XtraEditors.SimpleButton();
            this.linkAagin = new System.Windows.Forms.LinkLabel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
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
            this.splitContainer1.Panel1.Controls.Add(this.pictureEdit3);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl2);
            this.splitContainer1.Panel1MinSize = 40;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(938, 634);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 0;
            // 
            // pictureEdit3
            // 
            this.pictureEdit3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit3.Location = new System.Drawing.Point(0, 39);
            this.pictureEdit3.Name = "pictureEdit3";
            this.pictureEdit3.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit3.Properties.ShowMenu = false;
            this.pictureEdit3.Size = new System.Drawing.Size(938, 1);
            this.pictureEdit3.TabIndex = 8;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(16, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(196, 12);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "共6步，当前第5步，转换商品详情";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer2.Panel1.Controls.Add(this.lnkBatchDelete);
            this.splitContainer2.Panel1.Controls.Add(this.cmbTransState);
            this.splitContainer2.Panel1.Controls.Add(this.btnQuery);
            this.splitContainer2.Panel1.Controls.Add(this.lblInfo);
            this.splitContainer2.Panel1.Controls.Add(this.label2);
            this.splitContainer2.Panel1.Controls.Add(this.labelControl1);
            this.splitContainer2.Panel1.Controls.Add(this.txtName);
            this.splitContainer2.Panel1.Controls.Add(this.grdTransDetailResult);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btnBeforeStep);
            this.splitContainer2.Panel2.Controls.Add(this.btnNextStep);
            this.splitContainer2.Panel2.Controls.Add(this.linkAagin);
            this.splitContainer2.Size = new System.Drawing.Size(938, 590);
            this.splitContainer2.SplitterDistance = 533;
            this.splitContainer2.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1});
            this.toolStrip1.Location = new System.Drawing.Point(792, 28);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(119, 25);
            this.toolStrip1.TabIndex = 30;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.名称ToolStripMenuItem,
            this.价格ToolStripMenuItem,
            this.库存ToolStripMenuItem,
            this.分类ToolStripMenuItem,
            this.运费ToolStripMenuItem,
            this.限购ToolStripMenuItem});
            this.toolStripDropDownButton1.Image = global::Renrafen.Tool.UploadMoGuJie.View.Properties.Resources.工作区_批量;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(85, 22);
            this.toolStripDropDownButton1.Text = "批量修改";
            // 
            // 名称ToolStripMenuItem
            // 
            this.名称ToolStripMenuItem.Name = "名称ToolStripMenuItem";
            this.名称ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.名称ToolStripMenuItem.Text = "名称";
            this.名称ToolStripMenuItem.Click += new System.EventHandler(this.名称ToolStripMenuItem_Click);
            // 
            // 价格ToolStripMenuItem
            // 
            this.价格ToolStripMenuItem.Name = "价格ToolStripMenuItem";
            this.价格ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.价格ToolStripMenuItem.Text = "价格";
            this.价格ToolStripMenuItem.Click += new System.EventHandler(this.价格ToolStripMenuItem_Click);
            // 
            // 库存ToolStripMenuItem
            // 
            this.库存ToolStripMenuItem.Name = "库存ToolStripMenuItem";
            this.库存ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.库存ToolStripMenuItem.Text = "库存";
            this.库存ToolStripMenuItem.Click += new System.EventHandler(this.库存ToolStripMenuItem_Click);
            // 
            // 分类ToolStripMenuItem
            // 
            this.分类ToolStripMenuItem.Name = "分类ToolStripMenuItem";
            this.分类ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.分类ToolStripMenuItem.Text = "分类";
            this.分类ToolStripMenuItem.Visible = false;
            this.分类ToolStripMenuItem.Click += new System.EventHandler(this.分类ToolStripMenuItem_Click);
            // 
            // 运费ToolStripMenuItem
            // 
            this.运费ToolStripMenuItem.Name = "运费ToolStripMenuItem";
            this.运费ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.运费ToolStripMenuItem.Text = "运费";
            this.运费ToolStripMenuItem.Click += new System.EventHandler(this.运费ToolStripMenuItem_Click);
            // 
            // 限购ToolStripMenuItem
            // 
            this.限购ToolStripMenuItem.Name = "限购ToolStripMenuItem";
            this.限购ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.限购ToolStripMenuItem.Text = "限购";
            this.限购ToolStripMenuItem.Click += new System.EventHandler(this.限购ToolStripMenuItem_Click);
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            // lnkBatchDelete
            // 
            this.lnkBatchDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkBatchDelete.AutoSize = true;
            this.lnkBatchDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkBatchDelete.Location = new System.Drawing.Point(842, 506);
            this.lnkBatchDelete.Name = "lnkBatchDelete";
            this.lnkBatchDelete.Size = new System.Drawing.Size(79, 14);
            this.lnkBatchDelete.TabIndex = 29;
            this.lnkBatchDelete.TabStop = true;
            this.lnkBatchDelete.Text = "删除选中商品";
            this.lnkBatchDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBatchDelete_LinkClicked);
            // 
            // cmbTransState
            // 
            this.cmbTransState.Location = new System.Drawing.Point(239, 29);
            this.cmbTransState.Name = "cmbTransState";
            this.cmbTransState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTransState.Size = new System.Drawing.Size(84, 21);
            this.cmbTransState.TabIndex = 28;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(331, 28);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 26;
            this.btnQuery.Text = "搜索";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(11, 5);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(48, 14);
            this.lblInfo.TabIndex = 27;
            this.lblInfo.Text = "转换成功";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 14);
            this.label2.TabIndex = 24;
            this.label2.Text = "名称";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(182, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 23;
            this.labelControl1.Text = "转换状态";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(61, 29);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(114, 21);
            this.txtName.TabIndex = 25;
            // 
            // grdTransDetailResult
            // 
            this.grdTransDetailResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdTransDetailResult.DataName = null;
            this.grdTransDetailResult.InfoVisible = true;
            this.grdTransDetailResult.Location = new System.Drawing.Point(3, 62);
            this.grdTransDetailResult.MinimumSize = new System.Drawing.Size(298, 122);
            this.grdTransDetailResult.Name = "grdTransDetailResult";
            this.grdTransDetailResult.Size = new System.Drawing.Size(935, 468);
            this.grdTransDetailResult.TabIndex = 8;
            // 
            // btnBeforeStep
            // 
            this.btnBeforeStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnBeforeStep.Location = new System.Drawing.Point(405, 16);
            this.btnBeforeStep.Name = "btnBeforeStep";
            this.btnBeforeStep.Size = new System.Drawing.Size(75, 23);
            this.btnBeforeStep.TabIndex = 15;
            this.btnBeforeStep.Text = "上一步";
            this.btnBeforeStep.Click += new System.EventHandler(this.btnBeforeStep_Click);
            // 
            // btnNextStep
            // 
            this.btnNextStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnNextStep.Location = new System.Drawing.Point(487, 16);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(75, 23);
            this.btnNextStep.TabIndex = 13;
            this.btnNextStep.Text = "下一步";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // linkAagin
            // 
            this.linkAagin.AutoSize = true;
            this.linkAagin.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAagin.Location = new System.Drawing.Point(37, 21);
            this.linkAagin.Name = "linkAagin";
            this.linkAagin.Size = new System.Drawing.Size(55, 14);
            this.linkAagin.TabIndex = 14;
            this.linkAagin.TabStop = true;
            this.linkAagin.Text = "重新开始";
            this.linkAagin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAagin_LinkClicked);
            // 
            // MogujieTransDetailResultView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "MogujieTransDetailResultView";
            this.Size = new System.Drawing.Size(938, 634);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.SimpleButton btnBeforeStep;
        private DevExpress.XtraEditors.SimpleButton btnNextStep;
        private System.Windows.Forms.LinkLabel linkAagin;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTransState;
        private DevExpress.XtraEditors.SimpleButton btnQuery;
        private DevExpress.XtraEditors.LabelControl lblInfo;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtName;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton grdTransDetailResult;
        private System.Windows.Forms.LinkLabel lnkBatchDelete;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit3;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem 名称ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 价格ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 库存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 分类ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 运费ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 限购ToolStripMenuItem;
    }
}
