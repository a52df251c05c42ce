namespace Renrafen.ToolBox.View
{
    partial class MainView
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemStartPage = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemFindTool = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemShopSet = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.repositoryItemZoomTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.xtraTabCtl = new DevExpress.XtraTab.XtraTabControl();
            this.contextMenuStripForTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenuCloseTab = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.btnAsk = new DevExpress.XtraEditors.SimpleButton();
            this.btnAbout = new DevExpress.XtraEditors.SimpleButton();
            this.btnIntoTest = new DevExpress.XtraEditors.SimpleButton();
            this.btnSkin = new DevExpress.XtraEditors.SimpleButton();
            this.lblNoReadMsgCount = new DevExpress.XtraEditors.LabelControl();
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.btnSet = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox1 = new DevExpress.XtraEditors.PictureEdit();
            this.panelSmallTool = new DevExpress.XtraEditors.PanelControl();
            this.btnMainSite = new DevExpress.XtraEditors.SimpleButton();
            this.picFencheng = new System.Windows.Forms.PictureBox();
            this.btnViewSysLog = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.lnkToRenrafen = new System.Windows.Forms.LinkLabel();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.notifyMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtl)).BeginInit();
            this.contextMenuStripForTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSmallTool)).BeginInit();
            this.panelSmallTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFencheng)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.notifyMenuStrip;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "示例工具箱";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            this.notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDown);
            this.notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);
            // 
            // notifyMenuStrip
            // 
            this.notifyMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuOpen,
            this.tsMenuExit});
            this.notifyMenuStrip.Name = "contextMenuStrip";
            this.notifyMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.notifyMenuStrip.Size = new System.Drawing.Size(137, 48);
            // 
            // tsMenuOpen
            // 
            this.tsMenuOpen.Name = "tsMenuOpen";
            this.tsMenuOpen.Size = new System.Drawing.Size(136, 22);
            this.tsMenuOpen.Text = "显示主界面";
            this.tsMenuOpen.Click += new System.EventHandler(this.tsMenuOpen_Click);
            // 
            // tsMenuExit
            // 
            this.tsMenuExit.Name = "tsMenuExit";
            this.tsMenuExit.Size = new System.Drawing.Size(136, 22);
            this.tsMenuExit.Text = "退出";
            this.tsMenuExit.Click += new System.EventHandler(this.tsMenuExit_Click);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemStartPage,
            this.barItemFindTool,
            this.barItemShopSet,
            this.barStaticItem1,
            this.barStaticItem2,
            this.barStaticItem3,
            this.barLargeButtonItem2});
            this.barManager1.MaxItemId = 10;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemZoomTrackBar1});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.Appearance.Options.UseTextOptions = true;
            this.bar1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemStartPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFindTool),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShopSet)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.Text = "Tools";
            // 
            // barItemStartPage
            // 
            this.barItemStartPage.Caption = "起始页";
            this.barItemStartPage.Id = 0;
            this.barItemStartPage.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.首页;
            this.barItemStartPage.MinSize = new System.Drawing.Size(60, 60);
            this.barItemStartPage.Name = "barItemStartPage";
            this.barItemStartPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStartPage_ItemClick);
            // 
            // barItemFindTool
            // 
            this.barItemFindTool.Caption = "查找工具";
            this.barItemFindTool.Id = 1;
            this.barItemFindTool.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.查找;
            this.barItemFindTool.MinSize = new System.Drawing.Size(60, 60);
            this.barItemFindTool.Name = "barItemFindTool";
            this.barItemFindTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFindTool_ItemClick);
            // 
            // barLargeButtonItem2
            // 
            this.barLargeButtonItem2.Caption = "视频教程";
            this.barLargeButtonItem2.Id = 9;
            this.barLargeButtonItem2.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.视频教程;
            this.barLargeButtonItem2.MinSize = new System.Drawing.Size(60, 60);
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            this.barLargeButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem2_ItemClick);
            // 
            // barItemShopSet
            // 
            this.barItemShopSet.Caption = "配置网店";
            this.barItemShopSet.Id = 2;
            this.barItemShopSet.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.配置;
            this.barItemShopSet.MinSize = new System.Drawing.Size(60, 60);
            this.barItemShopSet.Name = "barItemShopSet";
            this.barItemShopSet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShopSet_ItemClick);
            // 
            // bar3
            // 
            this.bar3.Appearance.Image = global::Renrafen.ToolBox.Business.Properties.Resources.letter16_16;
            this.bar3.Appearance.Options.UseImage = true;
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem3),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barStaticItem2, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem1.Caption = "版本号1.00.06";
            this.barStaticItem1.Id = 3;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barStaticItem3.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem3.Id = 8;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItem3.Width = 600;
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem2.Caption = "某某信息技术有限公司 版权所有";
            this.barStaticItem2.Id = 4;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "clipboard16_16.png");
            this.imageList1.Images.SetKeyName(1, "gear16_16.png");
            this.imageList1.Images.SetKeyName(2, "home16_16.png");
            this.imageList1.Images.SetKeyName(3, "run16_16.png");
            this.imageList1.Images.SetKeyName(4, "search16_16.png");
            this.imageList1.Images.SetKeyName(5, "statistics16_16.png");
            this.imageList1.Images.SetKeyName(6, "systemconfiguration16_16.png");
            // 
            // repositoryItemZoomTrackBar1
            // 
            this.repositoryItemZoomTrackBar1.Name = "repositoryItemZoomTrackBar1";
            this.repositoryItemZoomTrackBar1.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            // 
            // bar2
            // 
            this.bar2.Appearance.Options.UseImage = true;
            this.bar2.BarName = "Status bar";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barStaticItem2, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Status bar";
            // 
            // xtraTabCtl
            // 
            this.xtraTabCtl.ContextMenuStrip = this.contextMenuStripForTab;
            this.xtraTabCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabCtl.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabCtl.HeaderButtons = DevExpress.XtraTab.TabButtons.Close | DevExpress.XtraTab.TabButtons.Default;
            this.xtraTabCtl.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Never;
            this.xtraTabCtl.Location = new System.Drawing.Point(3, 3);
            this.xtraTabCtl.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.xtraTabCtl.Name = "xtraTabCtl";
            this.xtraTabCtl.Size = new System.Drawing.Size(969, 600);
            this.xtraTabCtl.TabIndex = 6;
            this.xtraTabCtl.Text = "xtraTabControl1";
            this.xtraTabCtl.CloseButtonClick += new System.EventHandler(this.xtraTabCtl_CloseButtonClick);
            this.xtraTabCtl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtraTabCtl_MouseDoubleClick);
            this.xtraTabCtl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtraTabCtl_MouseDown);
            // 
            // contextMenuStripForTab
            // 
            this.contextMenuStripForTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuCloseTab});
            this.contextMenuStripForTab.Name = "contextMenuStripForTab";
            this.contextMenuStripForTab.Size = new System.Drawing.Size(101, 26);
            this.contextMenuStripForTab.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripForTab_Opening);
            // 
            // tsMenuCloseTab
            // 
            this.tsMenuCloseTab.Name = "tsMenuCloseTab";
            this.tsMenuCloseTab.Size = new System.Drawing.Size(100, 22);
            this.tsMenuCloseTab.Text = "关闭";
            this.tsMenuCloseTab.Click += new System.EventHandler(this.tsMenuCloseTab_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.xtraTabCtl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 66);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.panel2.Size = new System.Drawing.Size(972, 603);
            this.panel2.TabIndex = 7;
            // 
            // btnAsk
            // 
            this.btnAsk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAsk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAsk.Location = new System.Drawing.Point(506, 9);
            this.btnAsk.Name = "btnAsk";
            this.btnAsk.Size = new System.Drawing.Size(44, 23);
            this.btnAsk.TabIndex = 22;
            this.btnAsk.Text = "反馈";
            this.btnAsk.Click += new System.EventHandler(this.btnAsk_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAbout.Location = new System.Drawing.Point(603, 9);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(44, 23);
            this.btnAbout.TabIndex = 23;
            this.btnAbout.Text = "关于";
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnIntoTest
            // 
            this.btnIntoTest.Location = new System.Drawing.Point(23, 4);
            this.btnIntoTest.Name = "btnIntoTest";
            this.btnIntoTest.Size = new System.Drawing.Size(51, 20);
            this.btnIntoTest.TabIndex = 20;
            this.btnIntoTest.Text = "测试";
            this.btnIntoTest.Click += new System.EventHandler(this.btnIntoTest_Click);
            // 
            // btnSkin
            // 
            this.btnSkin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSkin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSkin.Location = new System.Drawing.Point(365, 9);
            this.btnSkin.Name = "btnSkin";
            this.btnSkin.Size = new System.Drawing.Size(44, 23);
            this.btnSkin.TabIndex = 24;
            this.btnSkin.Text = "换肤";
            this.btnSkin.Click += new System.EventHandler(this.btnSkin_Click);
            // 
            // lblNoReadMsgCount
            // 
            this.lblNoReadMsgCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoReadMsgCount.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblNoReadMsgCount.Appearance.Options.UseForeColor = true;
            this.lblNoReadMsgCount.Appearance.Options.UseTextOptions = true;
            this.lblNoReadMsgCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblNoReadMsgCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblNoReadMsgCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNoReadMsgCount.Location = new System.Drawing.Point(413, 40);
            this.lblNoReadMsgCount.Name = "lblNoReadMsgCount";
            this.lblNoReadMsgCount.Size = new System.Drawing.Size(23, 14);
            this.lblNoReadMsgCount.TabIndex = 18;
            this.lblNoReadMsgCount.Text = "0";
            this.lblNoReadMsgCount.Click += new System.EventHandler(this.lblNoReadMsgCount_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.Location = new System.Drawing.Point(555, 9);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(44, 23);
            this.btnHelp.TabIndex = 25;
            this.btnHelp.Text = "帮助";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label2.Appearance.Options.UseForeColor = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Location = new System.Drawing.Point(433, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(5, 14);
            this.label2.TabIndex = 17;
            this.label2.Text = ")";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label1.Appearance.Options.UseForeColor = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Location = new System.Drawing.Point(386, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "消息(";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // btnSet
            // 
            this.btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSet.Location = new System.Drawing.Point(414, 9);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(38, 23);
            this.btnSet.TabIndex = 21;
            this.btnSet.Text = "设置";
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.EditValue = global::Renrafen.ToolBox.Business.Properties.Resources.消息16x16;
            this.pictureBox1.Location = new System.Drawing.Point(365, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBox1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureBox1.Size = new System.Drawing.Size(18, 19);
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // panelSmallTool
            // 
            this.panelSmallTool.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelSmallTool.Appearance.Options.UseBackColor = true;
            this.panelSmallTool.BackgroundImage = global::Renrafen.ToolBox.Business.Properties.Resources.Caramel_back;
            this.panelSmallTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelSmallTool.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSmallTool.Controls.Add(this.btnMainSite);
            this.panelSmallTool.Controls.Add(this.picFencheng);
            this.panelSmallTool.Controls.Add(this.btnViewSysLog);
            this.panelSmallTool.Controls.Add(this.label3);
            this.panelSmallTool.Controls.Add(this.lnkToRenrafen);
            this.panelSmallTool.Controls.Add(this.pictureBox1);
            this.panelSmallTool.Controls.Add(this.btnSet);
            this.panelSmallTool.Controls.Add(this.label1);
            this.panelSmallTool.Controls.Add(this.label2);
            this.panelSmallTool.Controls.Add(this.btnHelp);
            this.panelSmallTool.Controls.Add(this.lblNoReadMsgCount);
            this.panelSmallTool.Controls.Add(this.btnSkin);
            this.panelSmallTool.Controls.Add(this.btnIntoTest);
            this.panelSmallTool.Controls.Add(this.btnAbout);
            this.panelSmallTool.Controls.Add(this.btnAsk);
            this.panelSmallTool.Location = new System.Drawing.Point(239, 0);
            this.panelSmallTool.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelSmallTool.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelSmallTool.Name = "panelSmallTool";
            this.panelSmallTool.Size = new System.Drawing.Size(732, 66);
            this.panelSmallTool.TabIndex = 5;
            this.panelSmallTool.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSmallTool_Paint);
            // 
            // btnMainSite
            // 
            this.btnMainSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMainSite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMainSite.Location = new System.Drawing.Point(652, 9);
            this.btnMainSite.Name = "btnMainSite";
            this.btnMainSite.Size = new System.Drawing.Size(44, 23);
            this.btnMainSite.TabIndex = 35;
            this.btnMainSite.Text = "官网";
            this.btnMainSite.Click += new System.EventHandler(this.btnMainSite_Click);
            // 
            // picFencheng
            // 
            this.picFencheng.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picFencheng.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFencheng.ImageLocation = "http://www.vendor.example/r/images/tg.gif";
            this.picFencheng.Location = new System.Drawing.Point(94, 4);
            this.picFencheng.Name = "picFencheng";
            this.picFencheng.Size = new System.Drawing.Size(252, 50);
            this.picFencheng.TabIndex = 34;
            this.picFencheng.TabStop = false;
            this.picFencheng.Click += new System.EventHandler(this.picFencheng_Click);
            // 
            // btnViewSysLog
            // 
            this.btnViewSysLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewSysLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewSysLog.Location = new System.Drawing.Point(458, 9);
            this.btnViewSysLog.Name = "btnViewSysLog";
            this.btnViewSysLog.Size = new System.Drawing.Size(44, 23);
            this.btnViewSysLog.TabIndex = 33;
            this.btnViewSysLog.Text = "日志";
            this.btnViewSysLog.Click += new System.EventHandler(this.btnViewSysLog_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(465, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(175, 14);
            this.label3.TabIndex = 32;
            this.label3.Text = "不会使用或使用时遇到问题，请";
            // 
            // lnkToRenrafen
            // 
            this.lnkToRenrafen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkToRenrafen.AutoSize = true;
            this.lnkToRenrafen.Location = new System.Drawing.Point(640, 40);
            this.lnkToRenrafen.Name = "lnkToRenrafen";
            this.lnkToRenrafen.Size = new System.Drawing.Size(55, 14);
            this.lnkToRenrafen.TabIndex = 31;
            this.lnkToRenrafen.TabStop = true;
            this.lnkToRenrafen.Text = "联系客服";
            this.lnkToRenrafen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkToRenrafen_LinkClicked);
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "查找工具";
            this.barLargeButtonItem1.Id = 1;
            this.barLargeButtonItem1.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.search32_32_1;
            this.barLargeButtonItem1.MinSize = new System.Drawing.Size(60, 60);
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 692);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelSmallTool);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(980, 700);
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示例工具箱5.0bate";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            this.Load += new System.EventHandler(this.MainView_Load);
            this.SizeChanged += new System.EventHandler(this.MainView_SizeChanged);
            this.notifyMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtl)).EndInit();
            this.contextMenuStripForTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSmallTool)).EndInit();
            this.panelSmallTool.ResumeLayout(false);
            this.panelSmallTool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFencheng)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemStartPage;
        private DevExpress.XtraBars.BarLargeButtonItem barItemFindTool;
        private DevExpress.XtraBars.BarLargeButtonItem barItemShopSet;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repositoryItemZoomTrackBar1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraTab.XtraTabControl xtraTabCtl;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panelSmallTool;
        private DevExpress.XtraEditors.PictureEdit pictureBox1;
        private DevExpress.XtraEditors.SimpleButton btnSet;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton btnHelp;
        private DevExpress.XtraEditors.LabelControl lblNoReadMsgCount;
        private DevExpress.XtraEditors.SimpleButton btnSkin;
        private DevExpress.XtraEditors.SimpleButton btnIntoTest;
        private DevExpress.XtraEditors.SimpleButton btnAbout;
        private DevExpress.XtraEditors.SimpleButton btnAsk;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripForTab;
        private System.Windows.Forms.ToolStripMenuItem tsMenuCloseTab;
        private System.Windows.Forms.LinkLabel lnkToRenrafen;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnViewSysLog;
        private System.Windows.Forms.PictureBox picFencheng;
        private DevExpress.XtraEditors.SimpleButton btnMainSite;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
    }
}
