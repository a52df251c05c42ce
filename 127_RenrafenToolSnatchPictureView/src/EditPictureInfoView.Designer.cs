namespace Renrafen.Tool.SnatchPicture.View
{
    partial class EditPictureInfoView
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.dgvItemInfo = new System.Windows.Forms.DataGridView();
            this.selectd = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.lnkItemBatchDelete = new System.Windows.Forms.LinkLabel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.tabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMainPic = new DevExpress.XtraTab.XtraTabPage();
            this.fLPPreviewPhotosPic = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageDescPic = new DevExpress.XtraTab.XtraTabPage();
            this.fLPContentPic = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageMobilePic = new DevExpress.XtraTab.XtraTabPage();
            this.fLPMPic = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageColorPic = new DevExpress.XtraTab.XtraTabPage();
            this.fLPColorPic = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPageRecommendPic = new DevExpress.XtraTab.XtraTabPage();
            this.fLPReCommInfoPic = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSelectPicResult = new System.Windows.Forms.Label();
            this.lblTiShi = new System.Windows.Forms.Label();
            this.lnkPicBatchDelete = new System.Windows.Forms.LinkLabel();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnItemPicLast = new DevExpress.XtraEditors.SimpleButton();
            this.btnItemPicNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPageMainPic.SuspendLayout();
            this.tabPageDescPic.SuspendLayout();
            this.tabPageMobilePic.SuspendLayout();
            this.tabPageColorPic.SuspendLayout();
            this.tabPageRecommendPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelControl5);
            this.splitContainer1.Panel1.Controls.Add(this.panelControl4);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(5);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelControl1);
            this.splitContainer1.Panel2.Controls.Add(this.panelControl2);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(5);
            this.splitContainer1.Panel2.SizeChanged += new System.EventHandler(this.splitContainer1_Panel2_SizeChanged);
            this.splitContainer1.Size = new System.Drawing.Size(926, 583);
            this.splitContainer1.SplitterDistance = 135;
            this.splitContainer1.TabIndex = 4;
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.dgvItemInfo);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl5.Location = new System.Drawing.Point(5, 5);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(125, 535);
            this.panelControl5.TabIndex = 135;
            // 
            // dgvItemInfo
            // 
            this.dgvItemInfo.AllowUserToAddRows = false;
            this.dgvItemInfo.AllowUserToResizeColumns = false;
            this.dgvItemInfo.AllowUserToResizeRows = false;
            this.dgvItemInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItemInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItemInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selectd,
            this.itemName,
            this.itemId});
            this.dgvItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemInfo.GridColor = System.Drawing.SystemColors.Control;
            this.dgvItemInfo.Location = new System.Drawing.Point(0, 0);
            this.dgvItemInfo.Name = "dgvItemInfo";
            this.dgvItemInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dgvItemInfo.RowHeadersVisible = false;
            this.dgvItemInfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvItemInfo.RowTemplate.Height = 23;
            this.dgvItemInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemInfo.Size = new System.Drawing.Size(125, 535);
            this.dgvItemInfo.TabIndex = 0;
            this.dgvItemInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvItemInfo_MouseClick);
            this.dgvItemInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemInfo_CellContentClick);
            // 
            // selectd
            // 
            this.selectd.HeaderText = "";
            this.selectd.Name = "selectd";
            this.selectd.Width = 20;
            // 
            // itemName
            // 
            this.itemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.itemName.HeaderText = "商品名称";
            this.itemName.Name = "itemName";
            this.itemName.ReadOnly = true;
            // 
            // itemId
            // 
            this.itemId.HeaderText = "";
            this.itemId.Name = "itemId";
            this.itemId.Visible = false;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.lnkItemBatchDelete);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl4.Location = new System.Drawing.Point(5, 540);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(125, 38);
            this.panelControl4.TabIndex = 134;
            // 
            // lnkItemBatchDelete
            // 
            this.lnkItemBatchDelete.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lnkItemBatchDelete.AutoSize = true;
            this.lnkItemBatchDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkItemBatchDelete.Location = new System.Drawing.Point(28, 11);
            this.lnkItemBatchDelete.Name = "lnkItemBatchDelete";
            this.lnkItemBatchDelete.Size = new System.Drawing.Size(55, 14);
            this.lnkItemBatchDelete.TabIndex = 25;
            this.lnkItemBatchDelete.TabStop = true;
            this.lnkItemBatchDelete.Text = "批量删除";
            this.lnkItemBatchDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkItemBatchDelete_LinkClicked);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.splitContainer6);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(5, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(777, 540);
            this.panelControl1.TabIndex = 130;
            // 
            // splitContainer6
            // 
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer6.Panel1
            // 
            this.splitContainer6.Panel1.Controls.Add(this.tabControl2);
            // 
            // splitContainer6.Panel2
            // 
            this.splitContainer6.Panel2.Controls.Add(this.lblSelectPicResult);
            this.splitContainer6.Panel2.Controls.Add(this.lblTiShi);
            this.splitContainer6.Panel2.Controls.Add(this.lnkPicBatchDelete);
            this.splitContainer6.Size = new System.Drawing.Size(777, 540);
            this.splitContainer6.SplitterDistance = 509;
            this.splitContainer6.TabIndex = 63;
            // 
            // tabControl2
            // 
            this.tabControl2.Appearance.BackColor = System.Drawing.Color.White;
            this.tabControl2.Appearance.Options.UseBackColor = true;
            this.tabControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedTabPage = this.tabPageMainPic;
            this.tabControl2.Size = new System.Drawing.Size(777, 509);
            this.tabControl2.TabIndex = 27;
            this.tabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMainPic,
            this.tabPageDescPic,
            this.tabPageMobilePic,
            this.tabPageColorPic,
            this.tabPageRecommendPic});
            this.tabControl2.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl2_SelectedPageChanged);
            // 
            // tabPageMainPic
            // 
            this.tabPageMainPic.Controls.Add(this.fLPPreviewPhotosPic);
            this.tabPageMainPic.Name = "tabPageMainPic";
            this.tabPageMainPic.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMainPic.PageVisible = false;
            this.tabPageMainPic.Size = new System.Drawing.Size(768, 477);
            this.tabPageMainPic.Text = "主图";
            // 
            // fLPPreviewPhotosPic
            // 
            this.fLPPreviewPhotosPic.AutoScroll = true;
            this.fLPPreviewPhotosPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fLPPreviewPhotosPic.Location = new System.Drawing.Point(3, 3);
            this.fLPPreviewPhotosPic.Name = "fLPPreviewPhotosPic";
            this.fLPPreviewPhotosPic.Size = new System.Drawing.Size(762, 471);
            this.fLPPreviewPhotosPic.TabIndex = 1;
            this.fLPPreviewPhotosPic.Tag = "";
            this.fLPPreviewPhotosPic.MouseClick += new System.Windows.Forms.MouseEventHandler(this.fLP_MouseClick);
            // 
            // tabPageDescPic
            // 
            this.tabPageDescPic.Controls.Add(this.fLPContentPic);
            this.tabPageDescPic.Name = "tabPageDescPic";
            this.tabPageDescPic.PageVisible = false;
            this.tabPageDescPic.Size = new System.Drawing.Size(768, 477);
            this.tabPageDescPic.Text = "描述图";
            // 
            // fLPContentPic
            // 
            this.fLPContentPic.AutoScroll = true;
            this.fLPContentPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fLPContentPic.Location = new System.Drawing.Point(0, 0);
            this.fLPContentPic.Name = "fLPContentPic";
            this.fLPContentPic.Size = new System.Drawing.Size(768, 477);
            this.fLPContentPic.TabIndex = 0;
            this.fLPContentPic.Tag = "";
            this.fLPContentPic.MouseClick += new System.Windows.Forms.MouseEventHandler(this.fLP_MouseClick);
            // 
            // tabPageMobilePic
            // 
            this.tabPageMobilePic.Controls.Add(this.fLPMPic);
            this.tabPageMobilePic.Name = "tabPageMobilePic";
            this.tabPageMobilePic.PageVisible = false;
            this.tabPageMobilePic.Size = new System.Drawing.Size(768, 477);
            this.tabPageMobilePic.Text = "手机图";
            // 
            // fLPMPic
            // 
            this.fLPMPic.AutoScroll = true;
            this.fLPMPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fLPMPic.Location = new System.Drawing.Point(0, 0);
            this.fLPMPic.Name = "fLPMPic";
            this.fLPMPic.Size = new System.Drawing.Size(768, 477);
            this.fLPMPic.TabIndex = 1;
            this.fLPMPic.Tag = "";
            this.fLPMPic.MouseClick += new System.Windows.Forms.MouseEventHandler(this.fLP_MouseClick);
            // 
            // tabPageColorPic
            // 
            this.tabPageColorPic.Controls.Add(this.fLPColorPic);
            this.tabPageColorPic.Name = "tabPageColorPic";
            this.tabPageColorPic.PageVisible = false;
            this.tabPageColorPic.Size = new System.Drawing.Size(768, 477);
            this.tabPageColorPic.Text = "颜色图";
            // 
            // fLPColorPic
            // 
            this.fLPColorPic.AutoScroll = true;
            this.fLPColorPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fLPColorPic.Location = new System.Drawing.Point(0, 0);
            this.fLPColorPic.Name = "fLPColorPic";
            this.fLPColorPic.Size = new System.Drawing.Size(768, 477);
            this.fLPColorPic.TabIndex = 1;
            this.fLPColorPic.Tag = "";
            this.fLPColorPic.MouseClick += new System.Windows.Forms.MouseEventHandler(this.fLP_MouseClick);
            // 
            // tabPageRecommendPic
            // 
            this.tabPageRecommendPic.Controls.Add(this.fLPReCommInfoPic);
            this.tabPageRecommendPic.Name = "tabPageRecommendPic";
            this.tabPageRecommendPic.PageVisible = false;
            this.tabPageRecommendPic.Size = new System.Drawing.Size(768, 477);
            this.tabPageRecommendPic.Text = "推荐信息图";
            // 
            // fLPReCommInfoPic
            // 
            this.fLPReCommInfoPic.AutoScroll = true;
            this.fLPReCommInfoPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fLPReCommInfoPic.Location = new System.Drawing.Point(0, 0);
            this.fLPReCommInfoPic.Name = "fLPReCommInfoPic";
            this.fLPReCommInfoPic.Size = new System.Drawing.Size(768, 477);
            this.fLPReCommInfoPic.TabIndex = 1;
            this.fLPReCommInfoPic.Tag = "";
            this.fLPReCommInfoPic.MouseClick += new System.Windows.Forms.MouseEventHandler(this.fLP_MouseClick);
            // 
            // lblSelectPicResult
            // 
            this.lblSelectPicResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectPicResult.AutoSize = true;
            this.lblSelectPicResult.ForeColor = System.Drawing.Color.Red;
            this.lblSelectPicResult.Location = new System.Drawing.Point(542, 6);
            this.lblSelectPicResult.Name = "lblSelectPicResult";
            this.lblSelectPicResult.Size = new System.Drawing.Size(133, 14);
            this.lblSelectPicResult.TabIndex = 62;
            this.lblSelectPicResult.Text = "共101张，已选择102张";
            // 
            // lblTiShi
            // 
            this.lblTiShi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTiShi.AutoSize = true;
            this.lblTiShi.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblTiShi.ForeColor = System.Drawing.Color.Brown;
            this.lblTiShi.Location = new System.Drawing.Point(10, 5);
            this.lblTiShi.Name = "lblTiShi";
            this.lblTiShi.Size = new System.Drawing.Size(148, 17);
            this.lblTiShi.TabIndex = 61;
            this.lblTiShi.Text = "当前商品无推荐信息图";
            this.lblTiShi.Visible = false;
            // 
            // lnkPicBatchDelete
            // 
            this.lnkPicBatchDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkPicBatchDelete.AutoSize = true;
            this.lnkPicBatchDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkPicBatchDelete.Location = new System.Drawing.Point(703, 5);
            this.lnkPicBatchDelete.Name = "lnkPicBatchDelete";
            this.lnkPicBatchDelete.Size = new System.Drawing.Size(55, 14);
            this.lnkPicBatchDelete.TabIndex = 60;
            this.lnkPicBatchDelete.TabStop = true;
            this.lnkPicBatchDelete.Text = "批量删除";
            this.lnkPicBatchDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPicBatchDelete_LinkClicked);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.btnItemPicLast);
            this.panelControl2.Controls.Add(this.btnItemPicNext);
            this.panelControl2.Controls.Add(this.btnClose);
            this.panelControl2.Controls.Add(this.label1);
            this.panelControl2.Controls.Add(this.label15);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(5, 540);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(777, 38);
            this.panelControl2.TabIndex = 131;
            // 
            // btnItemPicLast
            // 
            this.btnItemPicLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnItemPicLast.Location = new System.Drawing.Point(13, 6);
            this.btnItemPicLast.Name = "btnItemPicLast";
            this.btnItemPicLast.Size = new System.Drawing.Size(75, 25);
            this.btnItemPicLast.TabIndex = 1;
            this.btnItemPicLast.Text = "上一条";
            this.btnItemPicLast.Click += new System.EventHandler(this.btnItemPicLast_Click);
            // 
            // btnItemPicNext
            // 
            this.btnItemPicNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnItemPicNext.Location = new System.Drawing.Point(106, 6);
            this.btnItemPicNext.Name = "btnItemPicNext";
            this.btnItemPicNext.Size = new System.Drawing.Size(75, 25);
            this.btnItemPicNext.TabIndex = 2;
            this.btnItemPicNext.Text = "下一条";
            this.btnItemPicNext.Click += new System.EventHandler(this.btnItemPicNext_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(695, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Brown;
            this.label1.Location = new System.Drawing.Point(492, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 14);
            this.label1.TabIndex = 59;
            this.label1.Text = "图片可关闭";
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Brown;
            this.label15.Location = new System.Drawing.Point(455, 4);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(223, 14);
            this.label15.TabIndex = 58;
            this.label15.Text = "提示：单击当前图片放大，再次单击放大";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Brown;
            this.label2.Location = new System.Drawing.Point(45, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(331, 14);
            this.label2.TabIndex = 5;
            this.label2.Text = "对应标签下没有值，表示该商品商品下无该标签所指定的图片";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label2.Visible = false;
            // 
            // EditPictureInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(926, 583);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "EditPictureInfoView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看图片";
            this.Load += new System.EventHandler(this.EditPictureInfoView_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditPictureInfoView_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            this.splitContainer6.Panel2.PerformLayout();
            this.splitContainer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabPageMainPic.ResumeLayout(false);
            this.tabPageDescPic.ResumeLayout(false);
            this.tabPageMobilePic.ResumeLayout(false);
            this.tabPageColorPic.ResumeLayout(false);
            this.tabPageRecommendPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private System.Windows.Forms.DataGridView dgvItemInfo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selectd;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private System.Windows.Forms.LinkLabel lnkItemBatchDelete;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.SimpleButton btnItemPicNext;
        private DevExpress.XtraEditors.SimpleButton btnItemPicLast;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        /// <summary>
        /// 图片删除的按钮
        /// </summary>
        private System.Windows.Forms.LinkLabel lnkPicBatchDelete;

        private DevExpress.XtraTab.XtraTabControl tabControl2;
        private DevExpress.XtraTab.XtraTabPage tabPageMainPic;
        private System.Windows.Forms.FlowLayoutPanel fLPPreviewPhotosPic;
        private DevExpress.XtraTab.XtraTabPage tabPageDescPic;
        private System.Windows.Forms.FlowLayoutPanel fLPContentPic;
        private DevExpress.XtraTab.XtraTabPage tabPageMobilePic;
        private System.Windows.Forms.FlowLayoutPanel fLPMPic;
        private DevExpress.XtraTab.XtraTabPage tabPageColorPic;
        private System.Windows.Forms.FlowLayoutPanel fLPColorPic;
        private DevExpress.XtraTab.XtraTabPage tabPageRecommendPic;
        private System.Windows.Forms.FlowLayoutPanel fLPReCommInfoPic;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTiShi;
        private System.Windows.Forms.Panel threadPanel;
        private System.Windows.Forms.PictureBox threadPicBox;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.Label lblSelectPicResult;
    }
}
