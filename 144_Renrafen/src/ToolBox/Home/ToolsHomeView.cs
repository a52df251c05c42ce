/*
 * Builds a home page for the tool box: five tabs of frequently used tools, a "most used" column,
 * an embedded web page, a small shop browser and an avatar picture. A presenter pushes data in
 * through DisplayOftenTools, DisplayMostUseTools and DisplayUserInfo, and every click, new-window
 * request or "more" link on the page is handed back to Presenter. The often-used list is kept in
 * m_OftenToolsList so InitOftenToolsList can dispose and rebuild all five tab panels whenever the
 * panel, tab control or sale tab changes size. Presenter is called without a null check, so it
 * must be set before the user can interact.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System.Collections;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Business.Generated;
using Renrafen.ToolBox.Business.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ApiClient.Model;
using Renrafen.ToolBox.Business.Properties;
using ToolBadges;

namespace ToolBox.Home
{
	#region 视图

	/// <summary>
	/// 首页 个人中心
	/// </summary>
    internal class ToolsHomeView : XtraUserControl, ToolDisplay.IToolDisplayView, IViewBase
    {
		#region 全局变量

		/// <summary>
		/// Last list given to DisplayOftenTools; while it is null or empty, SetToolList places
		/// nothing, so resizes before the first call leave the tabs blank.
		/// </summary>
		private IList<ToolItem> m_OftenToolsList = null;

        #endregion

		#region 控件

		private System.ComponentModel.IContainer components = null;
		private PanelControl panelYd;
		private PanelControl panelWeb;
		private GroupControl groupYd;
		private GroupControl groupWeb;
		private csExWB.ExtendedWebBrowser webView;
		private System.Windows.Forms.SplitContainer splitContainerMain;
		private GroupControl groupMostUse;
		private GroupControl groupHead;
		private PanelControl panelHead;
		private PanelControl panelRight;
		private System.Windows.Forms.LinkLabel linkTipMore;
		private System.Windows.Forms.PictureBox picHead;
		private System.Windows.Forms.SplitContainer splitContainerRight;
		private System.Windows.Forms.WebBrowser shopWeb;
		private GroupControl groupShop;
		private XtraTabControl xtraTabControl1;
		private XtraTabPage tabPageSale;
		private PanelControl panelSale;
		private XtraTabPage tabPageFinancial;
		private PanelControl panelFinancial;
		private XtraTabPage tabPageWebsite;
		private PanelControl panelWebsite;
		private XtraTabPage tabPageCustomer;
		private PanelControl panelCustomer;
		private XtraTabPage tabPageSoftware;
		private PanelControl panelSoftware;

		#endregion

		public ToolsHomeView()
        {
			this.InitializeComponent();
		}

		#region IView 成员

		/// <summary>
		/// A null list is replaced by an empty one, so later size-change rebuilds simply clear the
		/// tabs.
		/// </summary>
		public void DisplayOftenTools(IList<ToolItem> o)
        {
			m_OftenToolsList = o;
			if (m_OftenToolsList == null)
			{
				m_OftenToolsList = new List<ToolItem>();
			}

			this.InitOftenToolsList();
		}

		/// <summary>
		/// Rebuilds the most-used column inside groupMostUse; nothing is cached, so resizes do not
		/// redraw it.
		/// </summary>
		public void DisplayMostUseTools(IList<ToolItem> o)
		{
			this.InitQuickTools(o, this.groupMostUse);
		}

		/// <summary>
		/// Each of the three steps has its own try, so a failure in one does not stop the others.
		/// Failed navigations fall back to RenrafenResource.HttpWww, and a failed avatar hides the
		/// picture box.
		/// </summary>
		public void DisplayUserInfo(string url, string headImg, string buyerNick, string sid)
		{
			try
			{
				this.webView.Navigate(url);
			}
			catch (Exception ex)
			{
				Log.WriteLog(RenrafenResource.personalViewDis, ex);

				this.webView.Navigate(RenrafenResource.HttpWww);
			}
            try
            {
                // The sid argument is used directly as the URL of the shop browser.
                this.shopWeb.Navigate(sid);
                this.shopWeb.ScrollBarsEnabled = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(RenrafenResource.personalViewDis1, ex);

                this.shopWeb.Navigate(RenrafenResource.HttpWww);
            }
			try
			{
				// The Tag is read back by picHead_Click, which opens it in the default browser
				// instead of personalViewLocationUrl.
				this.picHead.Tag = buyerNick;
				this.picHead.ImageLocation = headImg;								
			}
			catch (Exception ex)
			{
				Log.WriteLog(RenrafenResource.personalViewDis2, ex);

				this.picHead.Visible = false;
			}
		}

		public System.Windows.Forms.UserControl ToUserControl()
		{
			return this;
		}

		/// <summary>
		/// Receives every user action from this view: clicks, new-window URLs and the "more tools"
		/// link.
		/// </summary>
		public StartPageContracts.IStartPagePresenter Presenter
		{
			get;
			set;
		}
		#endregion

		#region 私有方法

		/// <summary>
		/// Children are copied to an array before Clear so the collection is not changed while it
		/// is walked; each removed control is then disposed rather than left alive with its
		/// handlers still pointing at this view.
		/// </summary>
		private static void ClearAndDispose(PanelControl panel)
		{
			var old = new Control[panel.Controls.Count];
			panel.Controls.CopyTo(old, 0);
			panel.Controls.Clear();
			foreach (var c in old)
			{
				c.Dispose();
			}
		}

		/// <summary>
		/// All five panels are emptied first, then each is refilled from a comma-separated tool ID
		/// list read from system config under its own key.
		/// </summary>
		private void InitOftenToolsList() 
        {
			ClearAndDispose(this.panelSale);
			ClearAndDispose(this.panelFinancial);
			ClearAndDispose(this.panelWebsite);
			ClearAndDispose(this.panelCustomer);
			ClearAndDispose(this.panelSoftware);

			// The "" default gives an empty filter, so a tab with no configured IDs stays empty.
			string saleIds = ToolServer.ConfigData.GetSysConfig(ConfigNames.EexMenuType, ConfConfigNames.conf_BackStageConfig, RenrafenResource.personalViewIni, "");
			string financialIds = ToolServer.ConfigData.GetSysConfig(ConfigNames.EexMenuType, ConfConfigNames.conf_BackStageConfig, RenrafenResource.personalViewIni1, "");
			string webSiteIds = ToolServer.ConfigData.GetSysConfig(ConfigNames.EexMenuType, ConfConfigNames.conf_BackStageConfig, RenrafenResource.personalViewIni2, "");
			string customerIds = ToolServer.ConfigData.GetSysConfig(ConfigNames.EexMenuType, ConfConfigNames.conf_BackStageConfig, RenrafenResource.personalViewIni3, "");
			string softwareIds = ToolServer.ConfigData.GetSysConfig(ConfigNames.EexMenuType, ConfConfigNames.conf_BackStageConfig, RenrafenResource.personalViewIni4, "");
			
			SetToolList(panelSale, saleIds);
			SetToolList(panelFinancial, financialIds);
			SetToolList(panelWebsite, webSiteIds);
			SetToolList(panelCustomer, customerIds);
			SetToolList(panelSoftware, softwareIds);
		}

		/// <summary>
		/// Lays out tiles left to right from x=5, y=8 with 5 px gaps, wrapping when a tile would
		/// pass the sale tab's width; every panel is measured against tabPageSale. Tiles follow the
		/// order of m_OftenToolsList, and the ID string only filters. With width 659 and 100 px
		/// tiles, x runs 5, 110, 215, 320, 425, 530; at 635, 635+100+5=740&gt;659, so the seventh
		/// wraps.
		/// </summary>
		private void SetToolList(PanelControl panelControl, string toolIdStr)
		{
			RenrafenTools tools = null;
			SnatchTools snatchTools = new SnatchTools();
			int left = 5;
			int xSpace = left;
			int ySpace = 8;
			int top = 0;
			if (m_OftenToolsList != null && m_OftenToolsList.Count > 0)
			{
				List<string> lstSort = new List<string>();				
				// Empty entries from ",," or a trailing comma are skipped below; entries are not
				// trimmed, so " b" does not match ID "b".
				var arrStr = toolIdStr.Split(',');
				if (arrStr != null && arrStr.Length > 0)
				{
					for (int i = 0; i < arrStr.Length; i++)
					{
						if (string.IsNullOrEmpty(arrStr[i]))
						{
							continue;
						}
						lstSort.Add(arrStr[i]);
					}
				}
				// These flags keep each of the two special tools to at most one tile per panel,
				// even if the list repeats them.
				bool isSnatchExist = false, isSnatchAZExist = false;
				for (int i = 0; i < m_OftenToolsList.Count; i++)
				{
					var toolID = m_OftenToolsList[i].ToolID();
					if (!lstSort.Contains(toolID))
					{
						continue;
					}
					if (toolID == RenrafenData.AddToolID || toolID == RenrafenData.InterChangeToolID)
					{
						if (toolID == RenrafenData.AddToolID && !isSnatchExist)
						{
							// The first special tile reuses the instance created at the top of the
							// method; neither special branch checks the height limit, so they are
							// placed even below the visible area.
							if (xSpace + snatchTools.Width + left > this.tabPageSale.Width)
							{
								ySpace = ySpace + snatchTools.Height + left;
								xSpace = left;
							}
							snatchTools.Initial(RenrafenResource.personalViewIni5, RenrafenResource.personalViewIni6, m_OftenToolsList[i].Description(), false, m_OftenToolsList[i].GetToolIsHide());
							snatchTools.SnatchToolsClicked += new ToolsClickedHandler(snatchTools_ToolsClicked);
							panelControl.Controls.Add(snatchTools);
							snatchTools.Top = ySpace;
							snatchTools.Left = xSpace;
                            snatchTools.Tag = m_OftenToolsList[i];
							top = m_OftenToolsList[i].GetToolIsHide();
							xSpace = xSpace + snatchTools.Width + left;
							// Adds context-menu entries to the tile, each with an icon from
							// ToolServer.GetSysImg.
							snatchTools.AddMenu(toolID, RenrafenResource.personalViewIni7, ToolServer.GetSysImg(1));
							snatchTools.AddMenu(toolID, RenrafenResource.personalViewIni8, ToolServer.GetSysImg(7));
							isSnatchExist = true;

						}
						else if (toolID == RenrafenData.InterChangeToolID && !isSnatchAZExist)
						{
							// A fresh instance is needed here because the first one may already be
							// on the panel.
							snatchTools = new SnatchTools();
							if (xSpace + snatchTools.Width + left > this.tabPageSale.Width)
							{
								ySpace = ySpace + snatchTools.Height + left;
								xSpace = left;
							}
							snatchTools.Initial(m_OftenToolsList[i].ToolID(), m_OftenToolsList[i].Name, m_OftenToolsList[i].Description(), false, m_OftenToolsList[i].GetToolIsHide());
							snatchTools.SnatchToolsClicked += new ToolsClickedHandler(snatchTools_ToolsClicked);
							panelControl.Controls.Add(snatchTools);
                            snatchTools.Top = ySpace;
                            snatchTools.Left = xSpace;
                            snatchTools.Tag = m_OftenToolsList[i];
							top = m_OftenToolsList[i].GetToolIsHide();
							xSpace = xSpace + snatchTools.Width + left;
							snatchTools.AddMenu(toolID, RenrafenResource.personalViewIni9, Renrafen.ToolBox.Business.Properties.Resources.str1116213);
							snatchTools.AddMenu(toolID, RenrafenResource.personalViewIni10, Renrafen.ToolBox.Business.Properties.Resources.str1116212);
							snatchTools.AddMenu(toolID, RenrafenResource.personalViewIni11, Renrafen.ToolBox.Business.Properties.Resources.baobei_11);
							snatchTools.AddMenu(toolID, RenrafenResource.personalViewIni12, Renrafen.ToolBox.Business.Properties.Resources.taojinbi);
							snatchTools.AddMenu(toolID, RenrafenResource.personalViewIni13, Renrafen.ToolBox.Business.Properties.Resources.huodongjiapham);
							snatchTools.AddMenu(toolID, RenrafenResource.personalViewIni14, Renrafen.ToolBox.Business.Properties.Resources.jiahaoman);
							snatchTools.AddMenu(toolID, RenrafenResource.personalViewIni15, Renrafen.ToolBox.Business.Properties.Resources.str112353);
							snatchTools.AddMenu(toolID, RenrafenResource.personalViewIni16, Renrafen.ToolBox.Business.Properties.Resources.add);
							snatchTools.AddMenu(toolID, RenrafenResource.personalViewIni17, Renrafen.ToolBox.Business.Properties.Resources.alarm);
							isSnatchAZExist = true;
						}
					}
					else
					{
						tools = new RenrafenTools();
						if (xSpace + tools.Width + left > this.tabPageSale.Width)
						{
							ySpace = ySpace + tools.Height + left;
							xSpace = left;
						}
						// Ordinary tools whose row would pass the sale tab's height are skipped,
						// not wrapped; once a row is skipped, every later ordinary tool fails the
						// same test.
						if (ySpace + tools.Height + left > this.tabPageSale.Height)
						{
							continue;
						}
						tools.Initial(m_OftenToolsList[i].ToolID(), m_OftenToolsList[i].Name, m_OftenToolsList[i].Description(), false, m_OftenToolsList[i].GetToolIsHide());
						// With isAdd true only the click handler is attached, so these tiles raise
						// no add, delete, edit or move events.
						this.EventHandlerProcess(tools, true);
						panelControl.Controls.Add(tools);
                        tools.Top = ySpace;
                        tools.Left = xSpace;
                        tools.Tag = m_OftenToolsList[i];
						top = m_OftenToolsList[i].GetToolIsHide();
						xSpace = xSpace + tools.Width + left;
					}
				}
			}
		}
		/// <summary>
		/// 刷新常用工具列表
		/// </summary>
		/// <param name="toolList">工具列表</param>
		/// <param name="panelControl">载体容器</param>
		private void InitQuickTools(IList<ToolItem> toolList, GroupControl panelControl)
		{
			if (panelControl == null)
			{
				return;
			}

			int count = 0;
			// Only ToolItemView children are removed, so linkTipMore stays; count-- undoes the
			// increment because Remove shifts the next control into the current index.
			while (count < panelControl.Controls.Count)
			{
				if (panelControl.Controls[count] is ToolItemView)
				{
					var conTemp = panelControl.Controls[count];
					panelControl.Controls.Remove(conTemp);
					conTemp.Dispose();
					count--;
				}
				count++;
			}

		    // An empty or null list leaves the group cleared.
		    if (toolList == null || toolList.Count <= 0) return;

		    ToolItemView quickToolControl = null;
		    ToolItem toolDef = null;
		    var gLeft = 5;
		    var gLeftSpace = gLeft;
		    // Tiles form a single column from 25 px down, each 5 px below the last.
		    var gTop = 25;
		    count = 0;
		    for (; count < toolList.Count; count++)
		    {
		        quickToolControl = new ToolItemView();
		        // Stops at the first tile whose bottom plus 20 px would pass the group; with
		        // height 210 and 30 px tiles, tops are 25, 60, 95, 130, and 165 is rejected since
		        // 165+30+20=215>210. The rejected control is never added.
		        if (gTop + quickToolControl.Height + 20 > panelControl.Height)
		        {
		            break;
		        }
		        toolDef = toolList[count];
		        quickToolControl.Top = gTop;
		        quickToolControl.Left = gLeftSpace;
		        quickToolControl.ToolsClicked += new ToolsClickedHandler(snatchTools_ToolsClicked);
		        quickToolControl.SetItem(toolDef.Name, toolDef.ToolID(), toolDef.Description(), toolDef.Num());
		        panelControl.Controls.Add(quickToolControl);
		        gTop = gTop + quickToolControl.Height + gLeft;
		    }		    
		}
        #endregion
        #region 事件处理

        /// <summary>
        /// isAdd true attaches only ToolsClicked; false also wires add, delete, edit and move to
        /// the presenter.
        /// </summary>
        private void EventHandlerProcess(RenrafenTools tools, bool isAdd)
		{
			tools.ToolsClicked += new ToolsClickedHandler(snatchTools_ToolsClicked);
			if (!isAdd)
			{				
				tools.ToolsAdd += new ToolsAddHandler(tools_ToolsAdd);
				tools.ToolsDel += new ToolsDelHandler(tools_ToolsDel);
				tools.ToolsEdit += new ToolsEditHandler(tools_ToolsEdit);
				tools.ToolsMoveLeft += new ToolsMoveLeftHandler(tools_ToolsMoveLeft);
				tools.ToolsMoveRight += new ToolsMoveRightHandler(tools_ToolsMoveRight);
			}
		}

		void tools_ToolsMoveRight(string toolId, int status)
		{
			Presenter.OnOftenToolsMoveRight(toolId);
		}

		void tools_ToolsMoveLeft(string toolId, int status)
		{
			Presenter.OnOftenToolsMoveLeft(toolId);
		}

		void tools_ToolsEdit(string toolId, int status)
		{
			Presenter.OnOftenToolsEdit(toolId, status);
		}

		void tools_ToolsDel(string toolId, int status)
		{
			Presenter.OnOftenToolsDel(toolId);
		}

		/// <summary>
		/// Shared by special tiles, ordinary tiles and most-used tiles; an empty tool ID is
		/// ignored, and maketId is passed through unchanged.
		/// </summary>
		void snatchTools_ToolsClicked(string toolId, string maketId)
		{
            if (!string.IsNullOrEmpty(toolId))
            {
                Presenter.OnToolsClick(toolId, maketId);
            }
		}

		void tools_ToolsAdd(int top)
		{
			Presenter.OnOftenToolsAdd(top);
		}
						
		/// <summary>
		/// Wired to both panelYd and groupYd; with the tab control and sale tab handlers, one
		/// resize can rebuild the tabs several times.
		/// </summary>
		private void personalView_SizeChanged(object sender, EventArgs e)
		{
			this.InitOftenToolsList();
		}

		/// <summary>
		/// The embedded browser's own popup is cancelled so the presenter decides how the URL
		/// opens.
		/// </summary>
		private void webView_NewWindow3(object sender, csExWB.NewWindow3EventArgs e)
		{
			e.Cancel = true;
			string url = e.url;
			Presenter.OnOpenWebUrl(url);      
		}

		private void linkBtn_ToolsMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Presenter.OnMoreTools(ToolSortTypeEnum.ByUseNum);
		}
		#endregion

		private void groupHead_SizeChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Keeps the "more" link pinned near the group's top-right corner, 35 px from its right
		/// edge.
		/// </summary>
		private void groupMostUse_SizeChanged(object sender, EventArgs e)
		{
			linkTipMore.Top = 3;
			linkTipMore.Left = this.groupMostUse.Width - 35;
		}

		/// <summary>
		/// Failures to open the URL are only logged.
		/// </summary>
		private void picHead_Click(object sender, EventArgs e)
		{
			try
			{
				string strUrl = RenrafenResource.personalViewLocationUrl;
				if (picHead.Tag != null)
				{
					strUrl = DataConvert.ToString(picHead.Tag);
				}
				UrlUtil.OpenUrlUseDefaultBrowser(strUrl);				
			}
			catch (Exception ex)
			{
				 Log.WriteLog(ex);
			}
		}

		/// <summary>
		/// Focus is taken only for pages whose URL contains RenrafenResource.domain.
		/// </summary>
		private void webView_DocumentComplete(object sender, csExWB.DocumentCompleteEventArgs e)
		{
            if (e != null && e.url != null && e.url.IndexOf(RenrafenResource.domain) >= 0)
            {
                webView.Select();
                webView.Focus(); 
                this.webView.SetFocus();
            } 
		}

		private void webView_PaddingChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The sale tab's width and height bound the layout of every panel, so its resize rebuilds
		/// them all.
		/// </summary>
		private void tabPageSale_SizeChanged(object sender, EventArgs e)
		{
			this.InitOftenToolsList();
		}

		/// <summary>
		/// Rebuilds the tool tabs for the new size, as the other size handlers do.
		/// </summary>
		private void xtraTabControl1_SizeChanged(object sender, EventArgs e)
		{
			this.InitOftenToolsList();
		}

		#region 组件设计器生成的代码

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Left side of a fixed splitter (726 of 950 px): the tab strip above the embedded web
		/// page, with groupYd hidden behind the tabs. Right side, fixed at 220 px: the avatar above
		/// a vertical split of the most-used group and the shop browser.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelYd = new DevExpress.XtraEditors.PanelControl();
			this.groupYd = new DevExpress.XtraEditors.GroupControl();
			this.panelWeb = new DevExpress.XtraEditors.PanelControl();
			this.groupWeb = new DevExpress.XtraEditors.GroupControl();
			this.webView = new csExWB.ExtendedWebBrowser();
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.panelRight = new DevExpress.XtraEditors.PanelControl();
			this.splitContainerRight = new System.Windows.Forms.SplitContainer();
			this.groupMostUse = new DevExpress.XtraEditors.GroupControl();
			this.linkTipMore = new System.Windows.Forms.LinkLabel();
			this.groupShop = new DevExpress.XtraEditors.GroupControl();
			this.shopWeb = new System.Windows.Forms.WebBrowser();
			this.panelHead = new DevExpress.XtraEditors.PanelControl();
			this.groupHead = new DevExpress.XtraEditors.GroupControl();
			this.picHead = new System.Windows.Forms.PictureBox();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabPageSale = new DevExpress.XtraTab.XtraTabPage();
			this.panelSale = new DevExpress.XtraEditors.PanelControl();
			this.tabPageFinancial = new DevExpress.XtraTab.XtraTabPage();
			this.panelFinancial = new DevExpress.XtraEditors.PanelControl();
			this.tabPageWebsite = new DevExpress.XtraTab.XtraTabPage();
			this.panelWebsite = new DevExpress.XtraEditors.PanelControl();
			this.tabPageCustomer = new DevExpress.XtraTab.XtraTabPage();
			this.panelCustomer = new DevExpress.XtraEditors.PanelControl();
			this.tabPageSoftware = new DevExpress.XtraTab.XtraTabPage();
			this.panelSoftware = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelYd)).BeginInit();
			this.panelYd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupYd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelWeb)).BeginInit();
			this.panelWeb.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupWeb)).BeginInit();
			this.groupWeb.SuspendLayout();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelRight)).BeginInit();
			this.panelRight.SuspendLayout();
			this.splitContainerRight.Panel1.SuspendLayout();
			this.splitContainerRight.Panel2.SuspendLayout();
			this.splitContainerRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupMostUse)).BeginInit();
			this.groupMostUse.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupShop)).BeginInit();
			this.groupShop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelHead)).BeginInit();
			this.panelHead.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupHead)).BeginInit();
			this.groupHead.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picHead)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.tabPageSale.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelSale)).BeginInit();
			this.tabPageFinancial.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelFinancial)).BeginInit();
			this.tabPageWebsite.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelWebsite)).BeginInit();
			this.tabPageCustomer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelCustomer)).BeginInit();
			this.tabPageSoftware.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelSoftware)).BeginInit();
			this.SuspendLayout();
			// 
			// panelYd
			// 
			this.panelYd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelYd.Controls.Add(this.xtraTabControl1);
			this.panelYd.Controls.Add(this.groupYd);
			this.panelYd.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelYd.Location = new System.Drawing.Point(0, 0);
			this.panelYd.Name = "panelYd";
			this.panelYd.Padding = new System.Windows.Forms.Padding(3);
			this.panelYd.Size = new System.Drawing.Size(726, 241);
			this.panelYd.TabIndex = 0;
			this.panelYd.SizeChanged += new System.EventHandler(this.personalView_SizeChanged);
			// 
			// groupYd
			// 
			this.groupYd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupYd.Location = new System.Drawing.Point(3, 3);
			this.groupYd.Name = "groupYd";
			this.groupYd.Size = new System.Drawing.Size(720, 235);
			this.groupYd.TabIndex = 0;
			this.groupYd.Text = RenrafenResource.personalViewGroupYd;
			this.groupYd.Visible = false;
			this.groupYd.SizeChanged += new System.EventHandler(this.personalView_SizeChanged);
			// 
			// panelWeb
			// 
			this.panelWeb.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelWeb.Controls.Add(this.groupWeb);
			this.panelWeb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWeb.Location = new System.Drawing.Point(0, 241);
			this.panelWeb.Name = "panelWeb";
			this.panelWeb.Padding = new System.Windows.Forms.Padding(3);
			this.panelWeb.Size = new System.Drawing.Size(726, 359);
			this.panelWeb.TabIndex = 1;
			// 
			// groupWeb
			// 
			this.groupWeb.Controls.Add(this.webView);
			this.groupWeb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupWeb.Location = new System.Drawing.Point(3, 3);
			this.groupWeb.Name = "groupWeb";
			this.groupWeb.Size = new System.Drawing.Size(720, 353);
			this.groupWeb.TabIndex = 0;
			this.groupWeb.Text = RenrafenResource.personalViewGroupWeb;
			// 
			// webView
			// 
			this.webView.BackColor = System.Drawing.Color.White;
			this.webView.Border3DEnabled = false;
			this.webView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webView.DocumentSource = RenrafenResource.personalViewDocumentSource;
			this.webView.DocumentTitle = "";
			this.webView.DownloadActiveX = true;
			this.webView.DownloadFrames = true;
			this.webView.DownloadImages = true;
			this.webView.DownloadJava = true;
			this.webView.DownloadScripts = true;
			this.webView.DownloadSounds = true;
			this.webView.DownloadVideo = true;
			this.webView.FileDownloadDirectory = RenrafenResource.personalViewDownloadDirectory;
			this.webView.IsLeftMouseClicked = false;
			this.webView.Location = new System.Drawing.Point(2, 21);
			this.webView.LocationUrl = RenrafenResource.HttpWww;
			this.webView.MinimumSize = new System.Drawing.Size(20, 20);
			this.webView.Name = "webView";
			this.webView.ObjectForScripting = null;
			this.webView.OffLine = false;
			this.webView.RegisterAsBrowser = true;
			this.webView.RegisterAsDropTarget = false;
			this.webView.RegisterForInternalDragDrop = true;
			this.webView.ScrollBarsEnabled = true;
			this.webView.SendSourceOnDocumentCompleteWBEx = false;
			this.webView.Silent = true;
			this.webView.Size = new System.Drawing.Size(716, 330);
			this.webView.TabIndex = 0;
			this.webView.TextSize = IfacesEnumsStructsClasses.TextSizeWB.Medium;
			this.webView.UseInternalDownloadManager = true;
			this.webView.WBDOCDOWNLOADCTLFLAG = 112;
			this.webView.WBDOCHOSTUIDBLCLK = IfacesEnumsStructsClasses.DOCHOSTUIDBLCLK.DEFAULT;
			this.webView.WBDOCHOSTUIFLAG = 262276;
			this.webView.DocumentComplete += new csExWB.DocumentCompleteEventHandler(this.webView_DocumentComplete);
			this.webView.PaddingChanged += new System.EventHandler(this.webView_PaddingChanged);
			this.webView.NewWindow3 += new csExWB.NewWindow3EventHandler(this.webView_NewWindow3);
			// 
			// splitContainerMain
			// 
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainerMain.IsSplitterFixed = true;
			this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
			this.splitContainerMain.Name = "splitContainerMain";
			this.splitContainerMain.Panel1.Controls.Add(this.panelWeb);
			this.splitContainerMain.Panel1.Controls.Add(this.panelYd);
			this.splitContainerMain.Panel2.Controls.Add(this.panelRight);
			this.splitContainerMain.Panel2.Controls.Add(this.panelHead);
			this.splitContainerMain.Size = new System.Drawing.Size(950, 600);
			this.splitContainerMain.SplitterDistance = 726;
			this.splitContainerMain.TabIndex = 3;
			// 
			// panelRight
			// 
			this.panelRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelRight.Controls.Add(this.splitContainerRight);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(0, 241);
			this.panelRight.Name = "panelRight";
			this.panelRight.Padding = new System.Windows.Forms.Padding(3);
			this.panelRight.Size = new System.Drawing.Size(220, 359);
			this.panelRight.TabIndex = 5;
			// 
			// splitContainerRight
			// 
			this.splitContainerRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainerRight.IsSplitterFixed = true;
			this.splitContainerRight.Location = new System.Drawing.Point(3, 3);
			this.splitContainerRight.Name = "splitContainerRight";
			this.splitContainerRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerRight.Panel1.Controls.Add(this.groupMostUse);
			this.splitContainerRight.Panel2.Controls.Add(this.groupShop);
			this.splitContainerRight.Size = new System.Drawing.Size(214, 353);
			this.splitContainerRight.SplitterDistance = 210;
			this.splitContainerRight.TabIndex = 0;
			// 
			// groupMostUse
			// 
			this.groupMostUse.Controls.Add(this.linkTipMore);
			this.groupMostUse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupMostUse.Location = new System.Drawing.Point(0, 0);
			this.groupMostUse.Name = "groupMostUse";
			this.groupMostUse.Size = new System.Drawing.Size(214, 210);
			this.groupMostUse.TabIndex = 3;
			this.groupMostUse.Text = RenrafenResource.personalViewGroupMostUse;
			this.groupMostUse.SizeChanged += new System.EventHandler(this.groupMostUse_SizeChanged);
			// 
			// linkTipMore
			// 
			this.linkTipMore.AutoSize = true;
			this.linkTipMore.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkTipMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkTipMore.Location = new System.Drawing.Point(171, 3);
			this.linkTipMore.Name = "linkTipMore";
			this.linkTipMore.Size = new System.Drawing.Size(31, 14);
			this.linkTipMore.TabIndex = 1;
			this.linkTipMore.TabStop = true;
			this.linkTipMore.Text = RenrafenResource.personalViewLinkMore;
			this.linkTipMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBtn_ToolsMore_LinkClicked);
			// 
			// groupShop
			// 
			this.groupShop.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.groupShop.Appearance.Options.UseBackColor = true;
			this.groupShop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.groupShop.Controls.Add(this.shopWeb);
			this.groupShop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupShop.Location = new System.Drawing.Point(0, 0);
			this.groupShop.Margin = new System.Windows.Forms.Padding(0);
			this.groupShop.Name = "groupShop";
			this.groupShop.Size = new System.Drawing.Size(214, 139);
			this.groupShop.TabIndex = 1;
			this.groupShop.Text = RenrafenResource.personalViewGroupWeb;
			// 
			// shopWeb
			// 
			this.shopWeb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.shopWeb.IsWebBrowserContextMenuEnabled = false;
			this.shopWeb.Location = new System.Drawing.Point(0, 0);
			this.shopWeb.Margin = new System.Windows.Forms.Padding(0);
			this.shopWeb.MinimumSize = new System.Drawing.Size(20, 20);
			this.shopWeb.Name = "shopWeb";
			this.shopWeb.ScriptErrorsSuppressed = true;
			this.shopWeb.ScrollBarsEnabled = false;
			this.shopWeb.Size = new System.Drawing.Size(214, 139);
			this.shopWeb.TabIndex = 0;
			this.shopWeb.WebBrowserShortcutsEnabled = false;
			// 
			// panelHead
			// 
			this.panelHead.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelHead.Controls.Add(this.groupHead);
			this.panelHead.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHead.Location = new System.Drawing.Point(0, 0);
			this.panelHead.Name = "panelHead";
			this.panelHead.Padding = new System.Windows.Forms.Padding(3);
			this.panelHead.Size = new System.Drawing.Size(220, 241);
			this.panelHead.TabIndex = 6;
			// 
			// groupHead
			// 
			this.groupHead.Controls.Add(this.picHead);
			this.groupHead.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupHead.Location = new System.Drawing.Point(3, 3);
			this.groupHead.Name = "groupHead";
			this.groupHead.Size = new System.Drawing.Size(214, 235);
			this.groupHead.TabIndex = 4;
			this.groupHead.Text = RenrafenResource.personalViewGroupHead;
			this.groupHead.SizeChanged += new System.EventHandler(this.groupHead_SizeChanged);
			// 
			// picHead
			// 
			this.picHead.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picHead.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picHead.Location = new System.Drawing.Point(2, 21);
			this.picHead.Name = "picHead";
			this.picHead.Size = new System.Drawing.Size(210, 212);
			this.picHead.TabIndex = 0;
			this.picHead.TabStop = false;
			this.picHead.Click += new System.EventHandler(this.picHead_Click);
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.xtraTabControl1.Appearance.BackColor2 = System.Drawing.Color.Transparent;
			this.xtraTabControl1.Appearance.BorderColor = System.Drawing.Color.Transparent;
			this.xtraTabControl1.Appearance.ForeColor = System.Drawing.Color.Transparent;
			this.xtraTabControl1.Appearance.Options.UseBackColor = true;
			this.xtraTabControl1.Appearance.Options.UseBorderColor = true;
			this.xtraTabControl1.Appearance.Options.UseForeColor = true;
			this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
			this.xtraTabControl1.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
			this.xtraTabControl1.Location = new System.Drawing.Point(3, 3);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.tabPageSale;
			this.xtraTabControl1.Size = new System.Drawing.Size(720, 235);
			this.xtraTabControl1.TabIndex = 1;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				this.tabPageSale,
				this.tabPageFinancial,
				this.tabPageWebsite,
				this.tabPageCustomer,
				this.tabPageSoftware});
			this.xtraTabControl1.Text = RenrafenResource.personalViewTabControl;
			this.xtraTabControl1.SizeChanged += new System.EventHandler(this.xtraTabControl1_SizeChanged);
			// 
			// tabPageSale
			// 
			this.tabPageSale.Controls.Add(this.panelSale);
			this.tabPageSale.Image = Renrafen.ToolBox.Business.Properties.Resources.tab_sale;
			this.tabPageSale.Name = "tabPageSale";
			this.tabPageSale.Size = new System.Drawing.Size(659, 226);
			this.tabPageSale.Text = RenrafenResource.personalViewTabSale;
			this.tabPageSale.SizeChanged += new System.EventHandler(this.tabPageSale_SizeChanged);
			// 
			// panelSale
			// 
			this.panelSale.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelSale.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSale.Location = new System.Drawing.Point(0, 0);
			this.panelSale.Margin = new System.Windows.Forms.Padding(0);
			this.panelSale.Name = "panelSale";
			this.panelSale.Size = new System.Drawing.Size(659, 226);
			this.panelSale.TabIndex = 7;
			// 
			// tabPageFinancial
			// 
			this.tabPageFinancial.Controls.Add(this.panelFinancial);
			this.tabPageFinancial.Image = Renrafen.ToolBox.Business.Properties.Resources.tab_financial;
			this.tabPageFinancial.Name = "tabPageFinancial";
			this.tabPageFinancial.Size = new System.Drawing.Size(662, 226);
			this.tabPageFinancial.Text = RenrafenResource.personalViewTabFinancial;
			// 
			// panelFinancial
			// 
			this.panelFinancial.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFinancial.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFinancial.Location = new System.Drawing.Point(0, 0);
			this.panelFinancial.Margin = new System.Windows.Forms.Padding(0);
			this.panelFinancial.Name = "panelFinancial";
			this.panelFinancial.Size = new System.Drawing.Size(662, 226);
			this.panelFinancial.TabIndex = 8;
			// 
			// tabPageWebsite
			// 
			this.tabPageWebsite.Controls.Add(this.panelWebsite);
			this.tabPageWebsite.Image = Renrafen.ToolBox.Business.Properties.Resources.tab_website;
			this.tabPageWebsite.Name = "tabPageWebsite";
			this.tabPageWebsite.Size = new System.Drawing.Size(662, 226);
			this.tabPageWebsite.Text = RenrafenResource.personalViewTabWebsite;
			// 
			// panelWebsite
			// 
			this.panelWebsite.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelWebsite.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWebsite.Location = new System.Drawing.Point(0, 0);
			this.panelWebsite.Margin = new System.Windows.Forms.Padding(0);
			this.panelWebsite.Name = "panelWebsite";
			this.panelWebsite.Size = new System.Drawing.Size(662, 226);
			this.panelWebsite.TabIndex = 8;
			// 
			// tabPageCustomer
			// 
			this.tabPageCustomer.Controls.Add(this.panelCustomer);
			this.tabPageCustomer.Image = Renrafen.ToolBox.Business.Properties.Resources.tab_customer;
			this.tabPageCustomer.Name = "tabPageCustomer";
			this.tabPageCustomer.Size = new System.Drawing.Size(662, 226);
			this.tabPageCustomer.Text = RenrafenResource.personalViewTabCustomer;
			// 
			// panelCustomer
			// 
			this.panelCustomer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCustomer.Location = new System.Drawing.Point(0, 0);
			this.panelCustomer.Margin = new System.Windows.Forms.Padding(0);
			this.panelCustomer.Name = "panelCustomer";
			this.panelCustomer.Size = new System.Drawing.Size(662, 226);
			this.panelCustomer.TabIndex = 8;
			// 
			// tabPageSoftware
			// 
			this.tabPageSoftware.Controls.Add(this.panelSoftware);
			this.tabPageSoftware.Image = Renrafen.ToolBox.Business.Properties.Resources.tab_software;
			this.tabPageSoftware.Name = "tabPageSoftware";
			this.tabPageSoftware.Size = new System.Drawing.Size(662, 226);
			this.tabPageSoftware.Text = RenrafenResource.personalViewTabSoftware;
			// 
			// panelSoftware
			// 
			this.panelSoftware.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelSoftware.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSoftware.Location = new System.Drawing.Point(0, 0);
			this.panelSoftware.Margin = new System.Windows.Forms.Padding(0);
			this.panelSoftware.Name = "panelSoftware";
			this.panelSoftware.Size = new System.Drawing.Size(662, 226);
			this.panelSoftware.TabIndex = 8;
			// 
			// ToolsHomeView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.splitContainerMain);
			this.Name = "ToolsHomeView";
			this.Size = new System.Drawing.Size(950, 600);
			((System.ComponentModel.ISupportInitialize)(this.panelYd)).EndInit();
			this.panelYd.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupYd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelWeb)).EndInit();
			this.panelWeb.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupWeb)).EndInit();
			this.groupWeb.ResumeLayout(false);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			this.splitContainerMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelRight)).EndInit();
			this.panelRight.ResumeLayout(false);
			this.splitContainerRight.Panel1.ResumeLayout(false);
			this.splitContainerRight.Panel2.ResumeLayout(false);
			this.splitContainerRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupMostUse)).EndInit();
			this.groupMostUse.ResumeLayout(false);
			this.groupMostUse.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupShop)).EndInit();
			this.groupShop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelHead)).EndInit();
			this.panelHead.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupHead)).EndInit();
			this.groupHead.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picHead)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.tabPageSale.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelSale)).EndInit();
			this.tabPageFinancial.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelFinancial)).EndInit();
			this.tabPageWebsite.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelWebsite)).EndInit();
			this.tabPageCustomer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelCustomer)).EndInit();
			this.tabPageSoftware.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelSoftware)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

    }
	#endregion
}
