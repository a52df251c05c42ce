namespace Renrafen.Tool.SnatchPicture.View
{
    partial class PictureHandleView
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbFilterItem = new System.Windows.Forms.ToolStripButton();
            this.tsbPicSizeFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.添加水印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.还原水印ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnQuery = new DevExpress.XtraEditors.SimpleButton();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.grdTransDetailResult = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.lnkBatchDelete = new System.Windows.Forms.LinkLabel();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.messageLable = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lnkRestart = new System.Windows.Forms.LinkLabel();
            this.btnBeforeStep = new DevExpress.XtraEditors.SimpleButton();
            this.btnNextStep = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFilterItem,
            this.tsbPicSizeFilter,
            this.toolStripDropDownButton3});
            this.toolStrip.Location = new System.Drawing.Point(721, 22);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(240, 25);
            this.toolStrip.TabIndex = 15;
            this.toolStrip.Text = "toolStrip1";
            // 
            // tsbFilterItem
            // 
            this.tsbFilterItem.Image = global::Renrafen.Tool.SnatchPicture.View.Properties.Resources.NameFilter1;
            this.tsbFilterItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFilterItem.Name = "tsbFilterItem";
            this.tsbFilterItem.Size = new System.Drawing.Size(76, 22);
            this.tsbFilterItem.Text = "名称过滤";
            this.tsbFilterItem.Click += new System.EventHandler(this.tsbFilterItem_Click);
            // 
            // tsbPicSizeFilter
            // 
            this.tsbPicSizeFilter.Image = global::Renrafen.Tool.SnatchPicture.View.Properties.Resources.SizeFilter1;
            this.tsbPicSizeFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPicSizeFilter.Name = "tsbPicSizeFilter";
            this.tsbPicSizeFilter.Size = new System.Drawing.Size(76, 22);
            this.tsbPicSizeFilter.Text = "尺寸过滤";
            this.tsbPicSizeFilter.Click += new System.EventHandler(this.tsbPicSizeFilter_Click);
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加水印ToolStripMenuItem,
            this.还原水印ToolStripMenuItem});
            this.toolStripDropDownButton3.Image = global::Renrafen.Tool.SnatchPicture.View.Properties.Resources.InsertW1;
            this.toolStripDropDownButton3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.Size = new System.Drawing.Size(85, 22);
            this.toolStripDropDownButton3.Text = "水印处理";
            this.toolStripDropDownButton3.ToolTipText = "水印处理";
            // 
            // 添加水印ToolStripMenuItem
            // 
            this.添加水印ToolStripMenuItem.Name = "添加水印ToolStripMenuItem";
            this.添加水印ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.添加水印ToolStripMenuItem.Text = "添加水印";
            this.添加水印ToolStripMenuItem.Click += new System.EventHandler(this.添加水印ToolStripMenuItem_Click);
            // 
            // 还原水印ToolStripMenuItem
            // 
            this.还原水印ToolStripMenuItem.Name = "还原水印ToolStripMenuItem";
            this.还原水印ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.还原水印ToolStripMenuItem.Text = "还原水印";
            this.还原水印ToolStripMenuItem.Click += new System.EventHandler(this.还原水印ToolStripMenuItem_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(278, 26);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 14;
            this.btnQuery.Text = "搜索";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(78, 26);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(192, 21);
            this.txtName.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(21, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 14);
            this.label2.TabIndex = 12;
            this.label2.Text = "商品名称";
            // 
            // grdTransDetailResult
            // 
            this.grdTransDetailResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdTransDetailResult.DataName = null;
            this.grdTransDetailResult.InfoVisible = true;
            this.grdTransDetailResult.Location = new System.Drawing.Point(15, 55);
            this.grdTransDetailResult.MinimumSize = new System.Drawing.Size(298, 122);
            this.grdTransDetailResult.Name = "grdTransDetailResult";
            this.grdTransDetailResult.Size = new System.Drawing.Size(948, 409);
            this.grdTransDetailResult.TabIndex = 7;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.lblInfo);
            this.panel1.Controls.Add(this.lnkBatchDelete);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtName);
            this.panel1.Controls.Add(this.grdTransDetailResult);
            this.panel1.Controls.Add(this.toolStrip);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(978, 465);
            this.panel1.TabIndex = 20;
            // 
            // lnkBatchDelete
            // 
            this.lnkBatchDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkBatchDelete.AutoSize = true;
            this.lnkBatchDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkBatchDelete.Location = new System.Drawing.Point(872, 439);
            this.lnkBatchDelete.Name = "lnkBatchDelete";
            this.lnkBatchDelete.Size = new System.Drawing.Size(79, 14);
            this.lnkBatchDelete.TabIndex = 24;
            this.lnkBatchDelete.TabStop = true;
            this.lnkBatchDelete.Text = "删除选中商品";
            this.lnkBatchDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBatchDelete_LinkClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem1.Text = "添加水印";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem2.Text = "还原水印";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem3.Text = "变更主图顺序";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(148, 22);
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
            this.splitContainer1.Panel1.Controls.Add(this.messageLable);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(978, 557);
            this.splitContainer1.SplitterDistance = 38;
            this.splitContainer1.TabIndex = 21;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 37);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(978, 1);
            this.pictureEdit1.TabIndex = 6;
            // 
            // messageLable
            // 
            this.messageLable.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.messageLable.Appearance.Options.UseFont = true;
            this.messageLable.Location = new System.Drawing.Point(23, 14);
            this.messageLable.Name = "messageLable";
            this.messageLable.Size = new System.Drawing.Size(170, 12);
            this.messageLable.TabIndex = 0;
            this.messageLable.Text = "共5步，当前第3步，图片处理";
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
            this.splitContainer2.Panel2.Controls.Add(this.lnkRestart);
            this.splitContainer2.Panel2.Controls.Add(this.btnBeforeStep);
            this.splitContainer2.Panel2.Controls.Add(this.btnNextStep);
            this.splitContainer2.Panel2.Controls.Add(this.pictureEdit2);
            this.splitContainer2.Size = new System.Drawing.Size(978, 515);
            this.splitContainer2.SplitterDistance = 465;
            this.splitContainer2.TabIndex = 0;
            // 
            // lnkRestart
            // 
            this.lnkRestart.AutoSize = true;
            this.lnkRestart.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkRestart.Location = new System.Drawing.Point(56, 17);
            this.lnkRestart.Name = "lnkRestart";
            this.lnkRestart.Size = new System.Drawing.Size(55, 14);
            this.lnkRestart.TabIndex = 15;
            this.lnkRestart.TabStop = true;
            this.lnkRestart.Text = "重新开始";
            this.lnkRestart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRestart_LinkClicked);
            // 
            // btnBeforeStep
            // 
            this.btnBeforeStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnBeforeStep.Location = new System.Drawing.Point(396, 12);
            this.btnBeforeStep.Name = "btnBeforeStep";
            this.btnBeforeStep.Size = new System.Drawing.Size(75, 23);
            this.btnBeforeStep.TabIndex = 14;
            this.btnBeforeStep.Text = "上一步";
            this.btnBeforeStep.Click += new System.EventHandler(this.btnBeforeStep_Click);
            // 
            // btnNextStep
            // 
            this.btnNextStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnNextStep.Location = new System.Drawing.Point(507, 12);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(75, 23);
            this.btnNextStep.TabIndex = 13;
            this.btnNextStep.Text = "下一步";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Size = new System.Drawing.Size(978, 1);
            this.pictureEdit2.TabIndex = 6;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(13, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(48, 14);
            this.lblInfo.TabIndex = 25;
            this.lblInfo.Text = "转换结果";
            // 
            // PictureHandleView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PictureHandleView";
            this.Size = new System.Drawing.Size(978, 557);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private DevExpress.XtraEditors.SimpleButton btnQuery;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.PanelControl panel1;
        private System.Windows.Forms.LinkLabel lnkBatchDelete;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton grdTransDetailResult;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
        private System.Windows.Forms.ToolStripMenuItem 添加水印ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 还原水印ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl messageLable;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.LinkLabel lnkRestart;
        private DevExpress.XtraEditors.SimpleButton btnBeforeStep;
        private DevExpress.XtraEditors.SimpleButton btnNextStep;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private System.Windows.Forms.ToolStripButton tsbFilterItem;
        private System.Windows.Forms.ToolStripButton tsbPicSizeFilter;
        private DevExpress.XtraEditors.LabelControl lblInfo;
    }
}
