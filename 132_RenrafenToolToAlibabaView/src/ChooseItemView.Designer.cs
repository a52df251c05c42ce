namespace Renrafen.Tool.ToAlibaba.View
{
    partial class ChooseItemView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseItemView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsDownloadSelectedPrd = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsWeb = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenuItemDownloadWholePrd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemDownloadWholeShopPrd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemDownloadCurrentPrd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsMenuBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuTips = new System.Windows.Forms.ToolStripMenuItem();
            this.返回ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.linkHowToSnatch = new System.Windows.Forms.LinkLabel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.tsButtonSet = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsTaoBao = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPaiPai = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAlibaba = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscmbSite = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.tssBtnDownloadPrd = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsDownloadCurrentPrd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDownloadWholePrds = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDownloadWholeShopPrd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsDownloadBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuSnatchByTips = new System.Windows.Forms.ToolStripMenuItem();
            this.按店铺分类抓取ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.wb = new NetDimension.NanUI.WebBrowserControl();
            this.dgvSnatchItemList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.cbSnatchFilter = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.lnkImport = new System.Windows.Forms.LinkLabel();
            this.lnkExport = new System.Windows.Forms.LinkLabel();
            this.lnkDeleteItem = new System.Windows.Forms.LinkLabel();
            this.ckSnatchPromoPrice = new System.Windows.Forms.CheckBox();
            this.cmsWeb.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSnatchItemList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tsDownloadSelectedPrd
            // 
            this.tsDownloadSelectedPrd.Name = "tsDownloadSelectedPrd";
            this.tsDownloadSelectedPrd.Size = new System.Drawing.Size(188, 22);
            this.tsDownloadSelectedPrd.Text = "抓取该商品(&S)";
            this.tsDownloadSelectedPrd.Click += new System.EventHandler(this.tsDownloadSelectedPrd_Click);
            // 
            // cmsWeb
            // 
            this.cmsWeb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsDownloadSelectedPrd,
            this.tsMenuItemDownloadWholePrd,
            this.tsMenuItemDownloadWholeShopPrd,
            this.tsMenuItemDownloadCurrentPrd,
            this.toolStripSeparator2,
            this.tsMenuBatch,
            this.tsMenuTips,
            this.返回ToolStripMenuItem});
            this.cmsWeb.Name = "contextMenuStrip1";
            this.cmsWeb.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsWeb.Size = new System.Drawing.Size(189, 164);
            this.cmsWeb.Opening += new System.ComponentModel.CancelEventHandler(this.cmsWeb_Opening);
            // 
            // tsMenuItemDownloadWholePrd
            // 
            this.tsMenuItemDownloadWholePrd.Name = "tsMenuItemDownloadWholePrd";
            this.tsMenuItemDownloadWholePrd.Size = new System.Drawing.Size(188, 22);
            this.tsMenuItemDownloadWholePrd.Text = "抓取整页商品(&P)";
            this.tsMenuItemDownloadWholePrd.Click += new System.EventHandler(this.tsDownloadWholePrds_Click);
            // 
            // tsMenuItemDownloadWholeShopPrd
            // 
            this.tsMenuItemDownloadWholeShopPrd.Name = "tsMenuItemDownloadWholeShopPrd";
            this.tsMenuItemDownloadWholeShopPrd.Size = new System.Drawing.Size(188, 22);
            this.tsMenuItemDownloadWholeShopPrd.Text = "抓取整店商品(&H)";
            this.tsMenuItemDownloadWholeShopPrd.Click += new System.EventHandler(this.tsDownloadWholeShopPrd_Click);
            // 
            // tsMenuItemDownloadCurrentPrd
            // 
            this.tsMenuItemDownloadCurrentPrd.Name = "tsMenuItemDownloadCurrentPrd";
            this.tsMenuItemDownloadCurrentPrd.Size = new System.Drawing.Size(188, 22);
            this.tsMenuItemDownloadCurrentPrd.Text = "抓取当前网址商品(&C)";
            this.tsMenuItemDownloadCurrentPrd.Click += new System.EventHandler(this.tsDownloadCurrentPrd_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(185, 6);
            // 
            // tsMenuBatch
            // 
            this.tsMenuBatch.Name = "tsMenuBatch";
            this.tsMenuBatch.Size = new System.Drawing.Size(188, 22);
            this.tsMenuBatch.Text = "批量抓取";
            this.tsMenuBatch.Click += new System.EventHandler(this.tsMenuBatch_Click);
            // 
            // tsMenuTips
            // 
            this.tsMenuTips.Name = "tsMenuTips";
            this.tsMenuTips.Size = new System.Drawing.Size(188, 22);
            this.tsMenuTips.Text = "按向导抓取";
            this.tsMenuTips.Click += new System.EventHandler(this.tsMenuTips_Click);
            // 
            // 返回ToolStripMenuItem
            // 
            this.返回ToolStripMenuItem.Name = "返回ToolStripMenuItem";
            this.返回ToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.返回ToolStripMenuItem.Text = "返回";
            this.返回ToolStripMenuItem.Click += new System.EventHandler(this.返回ToolStripMenuItem_Click);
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
            this.splitContainer1.Panel1.Controls.Add(this.linkHowToSnatch);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(965, 573);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 2;
            // 
            // linkHowToSnatch
            // 
            this.linkHowToSnatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkHowToSnatch.AutoSize = true;
            this.linkHowToSnatch.BackColor = System.Drawing.Color.Transparent;
            this.linkHowToSnatch.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkHowToSnatch.Location = new System.Drawing.Point(871, 12);
            this.linkHowToSnatch.Name = "linkHowToSnatch";
            this.linkHowToSnatch.Size = new System.Drawing.Size(91, 14);
            this.linkHowToSnatch.TabIndex = 20;
            this.linkHowToSnatch.TabStop = true;
            this.linkHowToSnatch.Text = "如何抓取商品？";
            this.linkHowToSnatch.Click += new System.EventHandler(this.linkHowToSnatch_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton6,
            this.toolStripButton5,
            this.toolStripButton1,
            this.toolStripButton2,
            this.tsButtonSet,
            this.toolStripButton3,
            this.toolStripLabel1,
            this.tscmbSite,
            this.toolStripButton4,
            this.tssBtnDownloadPrd});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(965, 41);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.AutoSize = false;
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(32, 38);
            this.toolStripButton6.Text = "后退";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.AutoSize = false;
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(32, 38);
            this.toolStripButton5.Text = "前进";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.AutoSize = false;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(32, 38);
            this.toolStripButton1.Text = "停止";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.AutoSize = false;
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(32, 38);
            this.toolStripButton2.Text = "刷新";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // tsButtonSet
            // 
            this.tsButtonSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonSet.Image = global::Renrafen.Tool.ToAlibaba.View.Properties.Resources.主工具栏_常用工具1;
            this.tsButtonSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonSet.Name = "tsButtonSet";
            this.tsButtonSet.Size = new System.Drawing.Size(28, 38);
            this.tsButtonSet.Text = "设置";
            this.tsButtonSet.Click += new System.EventHandler(this.tsButtonSet_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.AutoSize = false;
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsTaoBao,
            this.tsPaiPai,
            this.tsAlibaba});
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(41, 38);
            this.toolStripButton3.Text = "收藏夹";
            // 
            // tsTaoBao
            // 
            this.tsTaoBao.Image = global::Renrafen.Tool.ToAlibaba.View.Properties.Resources.taobao;
            this.tsTaoBao.Name = "tsTaoBao";
            this.tsTaoBao.Size = new System.Drawing.Size(132, 30);
            this.tsTaoBao.Text = "淘宝网";
            this.tsTaoBao.Click += new System.EventHandler(this.tsTaoBao_Click);
            // 
            // tsPaiPai
            // 
            this.tsPaiPai.Image = global::Renrafen.Tool.ToAlibaba.View.Properties.Resources.paipai;
            this.tsPaiPai.Name = "tsPaiPai";
            this.tsPaiPai.Size = new System.Drawing.Size(132, 30);
            this.tsPaiPai.Text = "拍拍网";
            this.tsPaiPai.Click += new System.EventHandler(this.tsPaiPai_Click);
            // 
            // tsAlibaba
            // 
            this.tsAlibaba.Image = global::Renrafen.Tool.ToAlibaba.View.Properties.Resources.alibaba;
            this.tsAlibaba.Name = "tsAlibaba";
            this.tsAlibaba.Size = new System.Drawing.Size(132, 30);
            this.tsAlibaba.Text = "阿里巴巴";
            this.tsAlibaba.Click += new System.EventHandler(this.tsAlibaba_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(35, 38);
            this.toolStripLabel1.Text = "网址";
            // 
            // tscmbSite
            // 
            this.tscmbSite.Name = "tscmbSite";
            this.tscmbSite.Size = new System.Drawing.Size(500, 41);
            this.tscmbSite.SelectedIndexChanged += new System.EventHandler(this.tscmbSite_SelectedIndexChanged);
            this.tscmbSite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tscmbSite_KeyDown);
            this.tscmbSite.DropDown += new System.EventHandler(this.tscmbSite_DropDown);
            this.tscmbSite.Click += new System.EventHandler(this.tscmbSite_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.AutoSize = false;
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(32, 38);
            this.toolStripButton4.Text = "转到";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // tssBtnDownloadPrd
            // 
            this.tssBtnDownloadPrd.AutoSize = false;
            this.tssBtnDownloadPrd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsDownloadCurrentPrd,
            this.tsDownloadWholePrds,
            this.tsDownloadWholeShopPrd,
            this.toolStripSeparator1,
            this.tsDownloadBatch,
            this.tsMenuSnatchByTips,
            this.按店铺分类抓取ToolStripMenuItem});
            this.tssBtnDownloadPrd.Image = ((System.Drawing.Image)(resources.GetObject("tssBtnDownloadPrd.Image")));
            this.tssBtnDownloadPrd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tssBtnDownloadPrd.Name = "tssBtnDownloadPrd";
            this.tssBtnDownloadPrd.Size = new System.Drawing.Size(96, 38);
            this.tssBtnDownloadPrd.Text = "抓取商品";
            this.tssBtnDownloadPrd.DropDownOpening += new System.EventHandler(this.tssBtnDownloadPrd_DropDownOpening);
            // 
            // tsDownloadCurrentPrd
            // 
            this.tsDownloadCurrentPrd.Name = "tsDownloadCurrentPrd";
            this.tsDownloadCurrentPrd.Size = new System.Drawing.Size(172, 22);
            this.tsDownloadCurrentPrd.Text = "抓取当前网址商品";
            this.tsDownloadCurrentPrd.Click += new System.EventHandler(this.tsDownloadCurrentPrd_Click);
            // 
            // tsDownloadWholePrds
            // 
            this.tsDownloadWholePrds.Name = "tsDownloadWholePrds";
            this.tsDownloadWholePrds.Size = new System.Drawing.Size(172, 22);
            this.tsDownloadWholePrds.Text = "抓取整页商品";
            this.tsDownloadWholePrds.Click += new System.EventHandler(this.tsDownloadWholePrds_Click);
            // 
            // tsDownloadWholeShopPrd
            // 
            this.tsDownloadWholeShopPrd.Name = "tsDownloadWholeShopPrd";
            this.tsDownloadWholeShopPrd.Size = new System.Drawing.Size(172, 22);
            this.tsDownloadWholeShopPrd.Text = "抓取整店商品";
            this.tsDownloadWholeShopPrd.Click += new System.EventHandler(this.tsDownloadWholeShopPrd_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // tsDownloadBatch
            // 
            this.tsDownloadBatch.Name = "tsDownloadBatch";
            this.tsDownloadBatch.Size = new System.Drawing.Size(172, 22);
            this.tsDownloadBatch.Text = "批量抓取商品";
            this.tsDownloadBatch.Click += new System.EventHandler(this.tsDownloadBatch_Click);
            // 
            // tsMenuSnatchByTips
            // 
            this.tsMenuSnatchByTips.Name = "tsMenuSnatchByTips";
            this.tsMenuSnatchByTips.Size = new System.Drawing.Size(172, 22);
            this.tsMenuSnatchByTips.Text = "按向导抓取";
            this.tsMenuSnatchByTips.Click += new System.EventHandler(this.tsMenuSnatchByTips_Click);
            // 
            // 按店铺分类抓取ToolStripMenuItem
            // 
            this.按店铺分类抓取ToolStripMenuItem.Name = "按店铺分类抓取ToolStripMenuItem";
            this.按店铺分类抓取ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.按店铺分类抓取ToolStripMenuItem.Text = "按店铺分类抓取";
            this.按店铺分类抓取ToolStripMenuItem.Visible = false;
            this.按店铺分类抓取ToolStripMenuItem.Click += new System.EventHandler(this.按店铺分类抓取ToolStripMenuItem_Click);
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
            this.splitContainer2.Panel1MinSize = 40;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.ckSnatchPromoPrice);
            this.splitContainer2.Panel2.Controls.Add(this.cbSnatchFilter);
            this.splitContainer2.Panel2.Controls.Add(this.label2);
            this.splitContainer2.Panel2.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.btnNext);
            this.splitContainer2.Panel2.Controls.Add(this.lnkImport);
            this.splitContainer2.Panel2.Controls.Add(this.lnkExport);
            this.splitContainer2.Panel2.Controls.Add(this.lnkDeleteItem);
            this.splitContainer2.Panel2MinSize = 40;
            this.splitContainer2.Size = new System.Drawing.Size(965, 529);
            this.splitContainer2.SplitterDistance = 485;
            this.splitContainer2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.splitContainer3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(965, 485);
            this.panel1.TabIndex = 20;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.wb);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.dgvSnatchItemList);
            this.splitContainer3.Panel2.Controls.Add(this.pictureEdit1);
            this.splitContainer3.Panel2MinSize = 100;
            this.splitContainer3.Size = new System.Drawing.Size(965, 485);
            this.splitContainer3.SplitterDistance = 323;
            this.splitContainer3.TabIndex = 0;
            // 
            // wb
            // 
            this.wb.ContextMenuStrip = this.cmsWeb;
            this.wb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb.Location = new System.Drawing.Point(0, 0);
            this.wb.Name = "wb";
            this.wb.Size = new System.Drawing.Size(965, 323);
            this.wb.TabIndex = 21;
            this.wb.Text = "myWebBrowser1";
            // 
            // dgvSnatchItemList
            // 
            this.dgvSnatchItemList.AllowUserToAddRows = false;
            this.dgvSnatchItemList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvSnatchItemList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSnatchItemList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSnatchItemList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSnatchItemList.CheckBoxColumnVisible = true;
            this.dgvSnatchItemList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSnatchItemList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSnatchItemList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSnatchItemList.DispalyTotalInfo = true;
            this.dgvSnatchItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSnatchItemList.Location = new System.Drawing.Point(0, 0);
            this.dgvSnatchItemList.Name = "dgvSnatchItemList";
            this.dgvSnatchItemList.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSnatchItemList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSnatchItemList.RowHeadersWidth = 65;
            this.dgvSnatchItemList.RowTemplate.Height = 18;
            this.dgvSnatchItemList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSnatchItemList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSnatchItemList.Size = new System.Drawing.Size(965, 157);
            this.dgvSnatchItemList.TabIndex = 15;
            this.dgvSnatchItemList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSnatchItemList_CellMouseDown);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 157);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(965, 1);
            this.pictureEdit1.TabIndex = 16;
            // 
            // cbSnatchFilter
            // 
            this.cbSnatchFilter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbSnatchFilter.AutoSize = true;
            this.cbSnatchFilter.Location = new System.Drawing.Point(350, 15);
            this.cbSnatchFilter.Name = "cbSnatchFilter";
            this.cbSnatchFilter.Size = new System.Drawing.Size(98, 18);
            this.cbSnatchFilter.TabIndex = 25;
            this.cbSnatchFilter.Text = "过滤仓库商品";
            this.cbSnatchFilter.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label2.Location = new System.Drawing.Point(568, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(350, 14);
            this.label2.TabIndex = 18;
            this.label2.Text = "提示2：可选中多个待抓商品后，再单击下一步，以实现批量抓取";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label1.Location = new System.Drawing.Point(568, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(314, 14);
            this.label1.TabIndex = 17;
            this.label1.Text = "提示1：可在上面网页中搜索并使用右键菜单抓取看中商品";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNext.Location = new System.Drawing.Point(454, 10);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 16;
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lnkImport
            // 
            this.lnkImport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkImport.AutoSize = true;
            this.lnkImport.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkImport.Location = new System.Drawing.Point(175, 10);
            this.lnkImport.Name = "lnkImport";
            this.lnkImport.Size = new System.Drawing.Size(79, 14);
            this.lnkImport.TabIndex = 15;
            this.lnkImport.TabStop = true;
            this.lnkImport.Text = "导入抓取地址";
            this.lnkImport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkImport_LinkClicked);
            // 
            // lnkExport
            // 
            this.lnkExport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkExport.AutoSize = true;
            this.lnkExport.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkExport.Location = new System.Drawing.Point(90, 10);
            this.lnkExport.Name = "lnkExport";
            this.lnkExport.Size = new System.Drawing.Size(79, 14);
            this.lnkExport.TabIndex = 15;
            this.lnkExport.TabStop = true;
            this.lnkExport.Text = "导出抓取地址";
            this.lnkExport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExport_LinkClicked);
            // 
            // lnkDeleteItem
            // 
            this.lnkDeleteItem.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkDeleteItem.AutoSize = true;
            this.lnkDeleteItem.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkDeleteItem.Location = new System.Drawing.Point(5, 10);
            this.lnkDeleteItem.Name = "lnkDeleteItem";
            this.lnkDeleteItem.Size = new System.Drawing.Size(79, 14);
            this.lnkDeleteItem.TabIndex = 15;
            this.lnkDeleteItem.TabStop = true;
            this.lnkDeleteItem.Text = "删除选定商品";
            this.lnkDeleteItem.Click += new System.EventHandler(this.lnkDeleteItem_Click);
            // 
            // ckSnatchPromoPrice
            // 
            this.ckSnatchPromoPrice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ckSnatchPromoPrice.AutoSize = true;
            this.ckSnatchPromoPrice.Location = new System.Drawing.Point(258, 15);
            this.ckSnatchPromoPrice.Name = "ckSnatchPromoPrice";
            this.ckSnatchPromoPrice.Size = new System.Drawing.Size(86, 18);
            this.ckSnatchPromoPrice.TabIndex = 26;
            this.ckSnatchPromoPrice.Text = "抓取促销价";
            this.ckSnatchPromoPrice.UseVisualStyleBackColor = true;
            // 
            // ChooseItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ChooseItemView";
            this.Size = new System.Drawing.Size(965, 573);
            this.SizeChanged += new System.EventHandler(this.ChooseItemView_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChooseItemView_KeyDown);
            this.cmsWeb.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSnatchItemList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cmsWeb;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private System.Windows.Forms.LinkLabel lnkDeleteItem;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.LinkLabel linkHowToSnatch;
        private System.Windows.Forms.ToolStripMenuItem tsMenuItemDownloadWholePrd;
        private System.Windows.Forms.ToolStripMenuItem tsMenuItemDownloadWholeShopPrd;
        private System.Windows.Forms.ToolStripMenuItem tsMenuItemDownloadCurrentPrd;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButton3;
        private System.Windows.Forms.ToolStripMenuItem tsTaoBao;
        private System.Windows.Forms.ToolStripMenuItem tsPaiPai;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tscmbSite;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripDropDownButton tssBtnDownloadPrd;
        private System.Windows.Forms.ToolStripMenuItem tsDownloadCurrentPrd;
        private System.Windows.Forms.ToolStripMenuItem tsDownloadWholePrds;
        private System.Windows.Forms.ToolStripMenuItem tsDownloadWholeShopPrd;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvSnatchItemList;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.ToolStripMenuItem tsDownloadSelectedPrd;
        private System.Windows.Forms.ToolStripMenuItem tsAlibaba;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripButton tsButtonSet;
        private System.Windows.Forms.ToolStripMenuItem tsDownloadBatch;
        private System.Windows.Forms.ToolStripMenuItem 按店铺分类抓取ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsMenuBatch;
        private System.Windows.Forms.ToolStripMenuItem tsMenuTips;
        private System.Windows.Forms.ToolStripMenuItem tsMenuSnatchByTips;
        private System.Windows.Forms.LinkLabel lnkImport;
        private System.Windows.Forms.LinkLabel lnkExport;
        private System.Windows.Forms.ToolStripMenuItem 返回ToolStripMenuItem;
        private NetDimension.NanUI.WebBrowserControl wb;
        private System.Windows.Forms.CheckBox cbSnatchFilter;
        private System.Windows.Forms.CheckBox ckSnatchPromoPrice;
    }
}
