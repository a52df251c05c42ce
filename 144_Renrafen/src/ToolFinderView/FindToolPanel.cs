/*
 * Hosts a tool-search screen with a top panel of filter inputs, a scrolling list of ToolInfoView
 * cards and a bottom pager. The inputs are a keyword box, two BeanSelector lists, a sort selector
 * and a ConditionSearchBox that collects the active filters. Each input change becomes a
 * ToolFilter handed to ucHeaderSubQuery1; when that box triggers a search, inputs with no matching
 * filter are reset and the Presenter is asked for page 1. Sort and page changes re-query the
 * Presenter with the box's current filters, and results come back through DisPlayTools, which
 * rebuilds and stacks the cards. Presenter must be set and InitialAndFindTool called before these
 * events are used, since that call wires the search and paging handlers.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

using System;
using Renrafen.ToolBox.ViewEntity;
using System.Drawing;
using DevExpress.XtraEditors;
using App.Paging;
using ToolDetails;
using Renrafen.ToolBox.View;
using ToolFilters;
using App.ToolFinding;
using App.Bean.Events;
using ToolItems;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Controls;
 

namespace ToolFinderView
{ 
    internal class FindToolPanel : DevExpress.XtraEditors.XtraUserControl , ToolFinder.IToolListView, IViewBase
    {
        #region 私有成员
           /// <summary>
           /// Set only while SetConditionNullValue resets the inputs, so that clearing txtKey there
           /// does not make txtKey_TextChanged push a keyword filter straight back into
           /// ucHeaderSubQuery1.
           /// </summary>
           private bool isLoaded = false;
           private System.ComponentModel.IContainer components = null;
           private DevExpress.XtraEditors.LabelControl labelControl1;
           private DevExpress.XtraEditors.TextEdit txtKey;
           private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
           private DevExpress.XtraEditors.LabelControl label9;
           private DevExpress.XtraEditors.LabelControl label5;
           private DevExpress.XtraEditors.LabelControl label3;
           private DevExpress.XtraEditors.LabelControl labelConditions;
           private BeanSelector cbAuthor;
           private BeanSelector cbSys;
           private BeanSelector htTools;
           private ConditionSearchBox ucHeaderSubQuery1;
           private DevExpress.XtraEditors.LabelControl labelNoSearch;
           private DevExpress.XtraEditors.GroupControl groupControlTool;
           private DevExpress.XtraEditors.PanelControl panelControlTools;
           private DevExpress.XtraEditors.PanelControl panelControlCondition;
           private PageNavigator pGTools;
           private DevExpress.XtraEditors.PanelControl panelControlPager1;
           private DevExpress.XtraEditors.PictureEdit lineConditionBottom;
           private DevExpress.XtraEditors.PictureEdit lineGary1;
        #endregion

        #region 构造
           public FindToolPanel()
            {
                InitializeComponent();
                isLoaded = false;
            }
        #endregion


        #region IToolListView 成员
           /// <summary>
           /// Every event handler below calls Presenter without a null check, so it must be
           /// assigned before the user can click, page or search.
           /// </summary>
           public FindToolViewPresenter Presenter
           {
               get;
               set;
           }

           public UserControl ToUserControl()
           {
               return this; 
           }

           /// <summary>
           /// Binds cbAuthor and cbSys with their preselected items, hides the condition box and
           /// its label until a search yields filters, and hooks the trigger-search and
           /// page-changed callbacks. Sort options are bound last.
           /// </summary>
           public void InitialAndFindTool(IList<Bean> authors, Bean bAuthor, IList<Bean> tools, Bean bTool, Bean uBeanSort)
           {
               //绑定查询条件数据
               BindSearchAuthor(authors, bAuthor);
               BindSearch(tools, bTool); 

               ucHeaderSubQuery1.Visible = false;
               labelConditions.Visible = false;
               ucHeaderSubQuery1.AddTriggerSearch(new ListConditionDelegates.ListConditionHandler(ucHeaderSubQuery1_OnTriggerSearch));
               pGTools.AddPageChanged(new FindToolViewUCL.PageChangedHandler(pGTools_PageChanged));
               BindSortHardItem(uBeanSort);
           }

           /// <summary>
           /// An empty or null result clears the old cards, shows the no-results label and hides
           /// the pager. Otherwise the pager is updated to pageIndex and pageSize before the cards
           /// are rebuilt.
           /// </summary>
           public void DisPlayTools(IList<ToolItem> tools, int pageIndex, int pageSize)
           {
               if (tools == null || tools.Count <= 0)
               {
                   ClearTools(); 
                   this.labelNoSearch.Visible = true;
                   this.pGTools.Visible = false;
                   return; 
               }
               this.labelNoSearch.Visible = false;
               this.pGTools.Visible = true;
               this.pGTools.ShowPages(pageIndex, pageSize);
               DisplayToList(tools);
           }
           private void DisplayToList(IList<ToolItem> tools)
           {
               if (tools == null || tools.Count <= 0) return;
               // Old cards are removed only when there is something to show; DisPlayTools handles
               // the empty case itself.
               ClearTools();

               for (int i = 0; i < tools.Count; i++)
               {
                   DisplayOneTool(tools[i]);
               }
               // Cards are positioned in one pass after all are added, because each card's top
               // depends on the heights of the cards before it.
               LeftChanedOneTool();
           }
           private void ClearTools()
           {
               // Only ToolInfoView children are removed, so labelNoSearch stays. The i-- is needed
               // because Remove shifts later children down one index; without it every other card
               // would be skipped.
               for (int i = 0; i < this.groupControlTool.Controls.Count; i++)
               {
                   if (this.groupControlTool.Controls[i] is ToolInfoView)
                   {
                       ToolInfoView tempUC = this.groupControlTool.Controls[i] as ToolInfoView;
                       this.groupControlTool.Controls.Remove(tempUC);
                       tempUC.Dispose();
                       i--;
                   }
               }
           }
           private void DisplayOneTool(ToolItem aTool)
           {
               // A tool with no info object is silently left out, because nearly all the fields
               // shown come from GetInfo().
               if (aTool == null || aTool.GetInfo() == null) return;
               ToolInfoView uC = new ToolInfoView();
               // The 40 pixels pair with the left offset of 20 in LeftChanedOneTool: a 950-wide
               // group gives a 910-wide card from x=20 to x=930, leaving 20 on each side.
               uC.Width = this.groupControlTool.Width - 40;
               uC.UpdateTool(aTool.GetId(), aTool.Name, aTool.GetInfo().Summary, aTool.GetInfo().Chargemode, 
                              aTool.GetInfo().Usecount, aTool.GetLogo(), aTool.GetAuthors(), aTool.GetPlatforms(), aTool.GetInfo().Types, aTool.GetInfo().IndexUrl);
               // Card clicks are forwarded to the Presenter through uC_ToolNameClick and
               // uC_OpenToolClick.
               uC.AddToolNameClick(new FindToolViewUCL.ToolNameClickEventHandler(uC_ToolNameClick));
               uC.AddOpenToolClick(new FindToolViewUCL.OpenToolClickEventHandler(uC_OpenToolClick));
               this.groupControlTool.Controls.Add(uC);
               uC.Show();
           }

           private void uC_OpenToolClick(string id, string url)
           {
               this.Presenter.OnOpenTool(id, url);
           }

           private void uC_ToolNameClick(string tid)
           {
               this.Presenter.OnViewToolDetail(tid);
           }
           private void LeftChanedOneTool()
           {
               int left = 20;
               int top = 0;
               // Scrolling back to the origin and turning AutoScroll off first makes the Top
               // values below absolute rather than offset by the current scroll. Turning it back
               // on at the end recomputes the scroll range.
               this.groupControlTool.AutoScrollPosition = new Point(0, 0); 
               this.groupControlTool.AutoScroll = false; 
               ToolInfoView tempUC = null;
               bool isFirstUC = true;
               for (int i = 0; i < this.groupControlTool.Controls.Count; i++)
               {
                   if (this.groupControlTool.Controls[i] is ToolInfoView)
                   {
                       tempUC = this.groupControlTool.Controls[i] as ToolInfoView;
                       tempUC.Left = left;
                       tempUC.Top = top;
                       // Width is recomputed here too, so resizing the group through
                       // groupControlTool_SizeChanged keeps cards at group width minus 40.
                       tempUC.Width = this.groupControlTool.Width - 40;
                       if (isFirstUC)
                       {
                           // Only the first card in control order has its divider hidden, so no
                           // line is drawn above the list.
                           tempUC.SetDividerVisible(false);
                           isFirstUC = false; 
                       }
                       // Cards stack with no gap: three cards 120 high get tops 0, 120 and 240.
                       top += tempUC.Height;
                   }
               }
               this.groupControlTool.AutoScroll = true;
           }

           #region 添加 添加
           private void BindSearchAuthor(IList<Bean> authors, Bean cb)
           {
               this.cbAuthor.BindData(authors, cb);
           }
           private void BindSearch(IList<Bean> sys, Bean cb)
           {
               this.cbSys.BindData(sys, cb);
           }
           private void BindSortHardItem(Bean sort)
           {
               // With no saved sort, the Hot entry is preselected.
               if (sort == null)
               {
                   sort = new Bean(Resources2.StringTable.GetText2(22984), ((int)ToolSortTypeEnum.Hot).ToString());
               }
               // Each option's value is the enum's integer as a string, which GetToolOrder later
               // parses back into ToolSortTypeEnum.
               IList<Bean> sorts = new List<Bean>();
               sorts.Add(new Bean(Resources2.StringTable.GetText2(22984), ((int)ToolSortTypeEnum.Hot).ToString()));
               sorts.Add(new Bean(Resources2.StringTable.GetText2(87950), ((int)ToolSortTypeEnum.Newest).ToString()));
               sorts.Add(new Bean(Resources2.StringTable.GetText2(87964), ((int)ToolSortTypeEnum.UseCount).ToString()));
               sorts.Add(new Bean(Resources2.StringTable.GetText2(87974), ((int)ToolSortTypeEnum.Rating).ToString()));
               sorts.Add(new Bean(Resources2.StringTable.GetText2(87988), ((int)ToolSortTypeEnum.Keys).ToString()));
               this.htTools.BindData(sorts, sort);
           }
           #endregion  "添加 添加"

           #region 事件 事件
           private void pGTools_PageChanged(int pageIndex)
           {
               // A page change keeps the current sort and filters and asks only for the new page.
               ToolSortTypeEnum sort = GetToolOrder(htTools.GetSelectedValue());
               Presenter.OnFindTool(this.ucHeaderSubQuery1.GetQueryData(), sort, pageIndex);
           }
           private void btSearch_Click(object sender, EventArgs e)
           {
               // The button only switches the sort selector, to Keys when a keyword is entered and
               // Hot otherwise. Any query then depends on htTools_OrderByClick being raised by
               // that selection change.
               if (this.txtKey.Text.Trim().Length > 0)
               {
                   htTools.SetSelected(new Bean(Resources2.StringTable.GetText2(87988), ((int)ToolSortTypeEnum.Keys).ToString()));
               }
               else htTools.SetSelected(new Bean(Resources2.StringTable.GetText2(22984), ((int)ToolSortTypeEnum.Hot).ToString()));
           }
           /// <summary>
           /// Wired to cbAuthor in InitializeComponent. The selection becomes a filter of type
           /// ToolSort carrying the item's name and value.
           /// </summary>
           private void rGSearchAuthor_EditValueChanged(BeanSelector sender, Bean e)
           {
               ToolFilter con = new ToolFilter();
               con.SetConType(ConditionTypeEnum.ToolSort);
               con.SetConName(e.Name);
               con.SetConValue(e.Value);
               this.ucHeaderSubQuery1.SetCondition(con); 
           }
           /// <summary>
           /// Wired to cbSys; the selection becomes a SysType filter.
           /// </summary>
           private void rGSearch_EditValueChanged(BeanSelector sender, Bean e)
           {
               ToolFilter con = new ToolFilter();
               con.SetConType(ConditionTypeEnum.SysType);
               con.SetConName(e.Name);
               con.SetConValue(e.Value);
               this.ucHeaderSubQuery1.SetCondition(con);
           }
           private void txtKey_TextChanged(object sender, EventArgs e)
           {
               // The keyword filter is rebuilt on every text change, using the trimmed text as its
               // name.
               if (isLoaded) return; 
               ToolFilter con = new ToolFilter();
               con.SetConType(ConditionTypeEnum.Keys);
               con.SetConName(this.txtKey.Text.Trim());
               con.SetConValue(con.GetConValue()); 
               this.ucHeaderSubQuery1.SetCondition(con); 
           }
           private ToolSortTypeEnum GetToolOrder(string o)
           {
               ToolSortTypeEnum tsType = ToolSortTypeEnum.None;
               try
               {
                   // For example, "3" converts to 3 and is cast; an integer that matches no enum
                   // member still casts without error. Only a thrown conversion leaves the result
                   // at None.
                   tsType = (ToolSortTypeEnum)DataConvert.ToInt(o);
               }
               catch { }
               return tsType; 
           }

           private void htTools_OrderByClick(BeanSelector c, Bean b)
           {
               ToolSortTypeEnum tsType = GetToolOrder(b.Value); 
               // Changing the sort restarts at page 1 with the filters already in
               // ucHeaderSubQuery1.
               Presenter.OnFindTool(this.ucHeaderSubQuery1.GetQueryData(), tsType, 1);
           }
           private bool CheckConditionExit(IList<ToolFilter> cons, ConditionTypeEnum type)
           {
               // Null or empty lists count as having no filter of any type.
               if (cons == null || cons.Count <= 0) return false;
               for (int i = 0; i < cons.Count; i++)
               {
                   if (cons[i].GetConType() == type) return true; 
               }
               return false; 
           }
           private void SetConditionNullValue(IList<ToolFilter> cons)
           {
               try
               {
                   // The flag is cleared in finally, so a failing reset cannot leave
                   // txtKey_TextChanged permanently muted.
                   isLoaded = true;
                   if (!CheckConditionExit(cons, ConditionTypeEnum.Keys))
                   {
                       this.txtKey.Text = ""; 
                   }
                   if (!CheckConditionExit(cons, ConditionTypeEnum.SysType))
                   {
                       // A filter type missing from the list resets its input to an item with an
                       // empty value. Here SysType maps to cbSys and ToolSort to cbAuthor,
                       // matching the two selection handlers.
                       this.cbSys.SetSelected(new Bean(Resources2.StringTable.GetText2(33994), ""));
                   }
                   if (!CheckConditionExit(cons, ConditionTypeEnum.ToolSort))
                   {
                       this.cbAuthor.SetSelected(new Bean(Resources2.StringTable.GetText2(33994), ""));
                   }
               }
               finally
               {
                   isLoaded = false; 
               }
           }
           private void ucHeaderSubQuery1_OnTriggerSearch(IList<ToolFilter> obj)
           {
               // The condition box and its label are shown only while at least one filter is
               // active.
               if (obj == null || obj.Count <= 0)
               {
                   this.labelConditions.Visible = false;
                   this.ucHeaderSubQuery1.Visible = false; 
               }
               else
               {
                   this.labelConditions.Visible = true;
                   this.ucHeaderSubQuery1.Visible = true; 
               }
               //obj:当前条件，有哪些类型，然后把其它条件重置为null
               SetConditionNullValue(obj);
               ToolSortTypeEnum tsType = GetToolOrder(this.htTools.GetSelectedValue());
               Presenter.OnFindTool(obj, tsType, 1);
           }

           /// <summary>
           /// Re-laying out on resize keeps card widths tied to the group width.
           /// </summary>
           private void groupControlTool_SizeChanged(object sender, EventArgs e)
           {
               LeftChanedOneTool();
           }

           #endregion
        #endregion 
    

        #region 创建Winform
            /// <summary> 
            /// 清理所有正在使用的资源。
            /// </summary>
            /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
            protected override void Dispose(bool disposing)
                {
                    // components holds designer-created components. It is disposed only on an
                    // explicit Dispose, before the base control releases its own resources.
                    if (disposing && (this.components != null))
                    {
                        this.components.Dispose();
                    }
                    base.Dispose(disposing);
                }

                /// <summary>
                /// Builds the layout from three docked panels: conditions on top (121 high), pager
                /// at the bottom (44 high), and the card area filling the rest. It also wires the
                /// keyword, button, resize and BeanSelector selection events; the search and paging
                /// callbacks are added later in InitialAndFindTool.
                /// </summary>
                private void InitializeComponent()
                {
                    this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
                    this.txtKey = new DevExpress.XtraEditors.TextEdit();
                    this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
                    this.label9 = new DevExpress.XtraEditors.LabelControl();
                    this.label5 = new DevExpress.XtraEditors.LabelControl();
                    this.labelConditions = new DevExpress.XtraEditors.LabelControl();
                    this.label3 = new DevExpress.XtraEditors.LabelControl();
                    this.groupControlTool = new DevExpress.XtraEditors.GroupControl();
                    this.labelNoSearch = new DevExpress.XtraEditors.LabelControl();
                    this.panelControlPager1 = new DevExpress.XtraEditors.PanelControl();
                    this.lineGary1 = new DevExpress.XtraEditors.PictureEdit();
                    this.pGTools = new PageNavigator();
                    this.panelControlTools = new DevExpress.XtraEditors.PanelControl();
                    this.panelControlCondition = new DevExpress.XtraEditors.PanelControl();
                    this.lineConditionBottom = new DevExpress.XtraEditors.PictureEdit();
                    this.htTools = new BeanSelector();
                    this.ucHeaderSubQuery1 = new ConditionSearchBox();
                    this.cbSys = new BeanSelector();
                    this.cbAuthor = new BeanSelector();
                    ((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(this.groupControlTool)).BeginInit();
                    this.groupControlTool.SuspendLayout();
                    ((System.ComponentModel.ISupportInitialize)(this.panelControlPager1)).BeginInit();
                    this.panelControlPager1.SuspendLayout();
                    ((System.ComponentModel.ISupportInitialize)(this.lineGary1.Properties)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(this.panelControlTools)).BeginInit();
                    this.panelControlTools.SuspendLayout();
                    ((System.ComponentModel.ISupportInitialize)(this.panelControlCondition)).BeginInit();
                    this.panelControlCondition.SuspendLayout();
                    ((System.ComponentModel.ISupportInitialize)(this.lineConditionBottom.Properties)).BeginInit();
                    this.SuspendLayout();
                    // 
                    // labelControl1
                    // 
                    this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    this.labelControl1.Location = new System.Drawing.Point(10, 17);
                    this.labelControl1.Name = "labelControl1";
                    this.labelControl1.Size = new System.Drawing.Size(48, 14);
                    this.labelControl1.TabIndex = 0;
                    this.labelControl1.Text = "关键字：";
                    // 
                    // txtKey
                    // 
                    this.txtKey.Location = new System.Drawing.Point(71, 14);
                    this.txtKey.Name = "txtKey";
                    this.txtKey.Size = new System.Drawing.Size(182, 21);
                    this.txtKey.TabIndex = 1;
                    this.txtKey.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
                    // 
                    // simpleButtonSearch
                    // 
                    this.simpleButtonSearch.Location = new System.Drawing.Point(259, 13);
                    this.simpleButtonSearch.Name = "simpleButtonSearch";
                    this.simpleButtonSearch.Size = new System.Drawing.Size(75, 23);
                    this.simpleButtonSearch.TabIndex = 2;
                    this.simpleButtonSearch.Text = "查询";
                    this.simpleButtonSearch.Click += new System.EventHandler(this.btSearch_Click);
                    // 
                    // label9
                    // 
                    this.label9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    this.label9.Location = new System.Drawing.Point(10, 44);
                    this.label9.Name = "label9";
                    this.label9.Size = new System.Drawing.Size(44, 14);
                    this.label9.TabIndex = 3;
                    this.label9.Text = "平台：";
                    // 
                    // label5
                    // 
                    this.label5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    this.label5.Location = new System.Drawing.Point(10, 70);
                    this.label5.Name = "label5";
                    this.label5.Size = new System.Drawing.Size(44, 14);
                    this.label5.TabIndex = 4;
                    this.label5.Text = "作者：";
                    // 
                    // labelConditions
                    // 
                    this.labelConditions.Appearance.ForeColor = System.Drawing.Color.Red;
                    this.labelConditions.Appearance.Options.UseForeColor = true;
                    this.labelConditions.Location = new System.Drawing.Point(10, 97);
                    this.labelConditions.Name = "labelConditions";
                    this.labelConditions.Size = new System.Drawing.Size(84, 14);
                    this.labelConditions.TabIndex = 10;
                    this.labelConditions.Text = "当前搜索条件：";
                    // 
                    // label3
                    // 
                    this.label3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    this.label3.Location = new System.Drawing.Point(558, 97);
                    this.label3.Name = "label3";
                    this.label3.Size = new System.Drawing.Size(24, 14);
                    this.label3.TabIndex = 5;
                    this.label3.Text = "排序:";
                    // 
                    // groupControlTool
                    // 
                    this.groupControlTool.Appearance.BackColor = System.Drawing.Color.White;
                    this.groupControlTool.Appearance.BackColor2 = System.Drawing.Color.White;
                    this.groupControlTool.Appearance.Options.UseBackColor = true;
                    this.groupControlTool.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    this.groupControlTool.Controls.Add(this.labelNoSearch);
                    this.groupControlTool.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.groupControlTool.Location = new System.Drawing.Point(0, 0);
                    this.groupControlTool.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                    this.groupControlTool.LookAndFeel.UseDefaultLookAndFeel = false;
                    this.groupControlTool.Name = "groupControlTool";
                    this.groupControlTool.Size = new System.Drawing.Size(950, 435);
                    this.groupControlTool.TabIndex = 2;
                    this.groupControlTool.SizeChanged += new System.EventHandler(this.groupControlTool_SizeChanged);
                    // 
                    // labelNoSearch
                    // 
                    this.labelNoSearch.Location = new System.Drawing.Point(373, 16);
                    this.labelNoSearch.Name = "labelNoSearch";
                    this.labelNoSearch.Size = new System.Drawing.Size(132, 14);
                    this.labelNoSearch.TabIndex = 0;
                    this.labelNoSearch.Text = "没有搜索到相关工具信息";
                    // 
                    // panelControlPager1
                    // 
                    this.panelControlPager1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    this.panelControlPager1.Controls.Add(this.lineGary1);
                    this.panelControlPager1.Controls.Add(this.pGTools);
                    this.panelControlPager1.Dock = System.Windows.Forms.DockStyle.Bottom;
                    this.panelControlPager1.Location = new System.Drawing.Point(0, 556);
                    this.panelControlPager1.Name = "panelControlPager1";
                    this.panelControlPager1.Size = new System.Drawing.Size(950, 44);
                    this.panelControlPager1.TabIndex = 5;
                    // 
                    // lineGary1
                    // 
                    this.lineGary1.Dock = System.Windows.Forms.DockStyle.Top;
                    this.lineGary1.Location = new System.Drawing.Point(0, 0);
                    this.lineGary1.Name = "lineGary1";
                    this.lineGary1.Properties.ShowMenu = false;
                    this.lineGary1.Size = new System.Drawing.Size(950, 1);
                    this.lineGary1.TabIndex = 5;
                    // 
                    // pGTools
                    // 
                    this.pGTools.Anchor = System.Windows.Forms.AnchorStyles.None;
                    this.pGTools.Location = new System.Drawing.Point(247, 6);
                    this.pGTools.Name = "pGTools";
                    this.pGTools.Size = new System.Drawing.Size(496, 32);
                    this.pGTools.TabIndex = 4;
                    // 
                    // panelControlTools
                    // 
                    this.panelControlTools.Appearance.BackColor = System.Drawing.Color.White;
                    this.panelControlTools.Appearance.Options.UseBackColor = true;
                    this.panelControlTools.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    this.panelControlTools.Controls.Add(this.groupControlTool);
                    this.panelControlTools.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.panelControlTools.Location = new System.Drawing.Point(0, 121);
                    this.panelControlTools.Name = "panelControlTools";
                    this.panelControlTools.Size = new System.Drawing.Size(950, 435);
                    this.panelControlTools.TabIndex = 0;
                    // 
                    // panelControlCondition
                    // 
                    this.panelControlCondition.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    this.panelControlCondition.Controls.Add(this.lineConditionBottom);
                    this.panelControlCondition.Controls.Add(this.htTools);
                    this.panelControlCondition.Controls.Add(this.label3);
                    this.panelControlCondition.Controls.Add(this.ucHeaderSubQuery1);
                    this.panelControlCondition.Controls.Add(this.labelControl1);
                    this.panelControlCondition.Controls.Add(this.simpleButtonSearch);
                    this.panelControlCondition.Controls.Add(this.cbSys);
                    this.panelControlCondition.Controls.Add(this.label9);
                    this.panelControlCondition.Controls.Add(this.cbAuthor);
                    this.panelControlCondition.Controls.Add(this.txtKey);
                    this.panelControlCondition.Controls.Add(this.labelConditions);
                    this.panelControlCondition.Controls.Add(this.label5);
                    this.panelControlCondition.Dock = System.Windows.Forms.DockStyle.Top;
                    this.panelControlCondition.Location = new System.Drawing.Point(0, 0);
                    this.panelControlCondition.Name = "panelControlCondition";
                    this.panelControlCondition.Size = new System.Drawing.Size(950, 121);
                    this.panelControlCondition.TabIndex = 4;
                    // 
                    // lineConditionBottom
                    // 
                    this.lineConditionBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
                    this.lineConditionBottom.Location = new System.Drawing.Point(0, 120);
                    this.lineConditionBottom.Name = "lineConditionBottom";
                    this.lineConditionBottom.Properties.ShowMenu = false;
                    this.lineConditionBottom.Size = new System.Drawing.Size(950, 1);
                    this.lineConditionBottom.TabIndex = 15;
                    // 
                    // htTools
                    // 
                    this.htTools.Location = new System.Drawing.Point(588, 91);
                    this.htTools.Name = "htTools";
                    this.htTools.Size = new System.Drawing.Size(348, 21);
                    this.htTools.TabIndex = 13;
                    this.htTools.AddSelectedChanged(new BeanEventHandler(this.htTools_OrderByClick));
                    // 
                    // ucHeaderSubQuery1
                    // 
                    this.ucHeaderSubQuery1.Location = new System.Drawing.Point(101, 95);
                    this.ucHeaderSubQuery1.Name = "ucHeaderSubQuery1";
                    this.ucHeaderSubQuery1.Size = new System.Drawing.Size(439, 21);
                    this.ucHeaderSubQuery1.TabIndex = 14;
                    // 
                    // cbSys
                    // 
                    this.cbSys.Location = new System.Drawing.Point(71, 67);
                    this.cbSys.Name = "cbSys";
                    this.cbSys.Size = new System.Drawing.Size(439, 21);
                    this.cbSys.TabIndex = 12;
                    this.cbSys.AddSelectedChanged(new BeanEventHandler(this.rGSearch_EditValueChanged));
                    // 
                    // cbAuthor
                    // 
                    this.cbAuthor.Location = new System.Drawing.Point(71, 41);
                    this.cbAuthor.Name = "cbAuthor";
                    this.cbAuthor.Size = new System.Drawing.Size(439, 21);
                    this.cbAuthor.TabIndex = 11;
                    this.cbAuthor.AddSelectedChanged(new BeanEventHandler(this.rGSearchAuthor_EditValueChanged));
                    // 
                    // FindToolPanel
                    // 
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
                    this.Controls.Add(this.panelControlTools);
                    this.Controls.Add(this.panelControlPager1);
                    this.Controls.Add(this.panelControlCondition);
                    this.Name = "UCToolFile";
                    this.Size = new System.Drawing.Size(950, 600);
                    ((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).EndInit();
                    ((System.ComponentModel.ISupportInitialize)(this.groupControlTool)).EndInit();
                    this.groupControlTool.ResumeLayout(false);
                    this.groupControlTool.PerformLayout();
                    ((System.ComponentModel.ISupportInitialize)(this.panelControlPager1)).EndInit();
                    this.panelControlPager1.ResumeLayout(false);
                    ((System.ComponentModel.ISupportInitialize)(this.lineGary1.Properties)).EndInit();
                    ((System.ComponentModel.ISupportInitialize)(this.panelControlTools)).EndInit();
                    this.panelControlTools.ResumeLayout(false);
                    ((System.ComponentModel.ISupportInitialize)(this.panelControlCondition)).EndInit();
                    this.panelControlCondition.ResumeLayout(false);
                    this.panelControlCondition.PerformLayout();
                    ((System.ComponentModel.ISupportInitialize)(this.lineConditionBottom.Properties)).EndInit();
                    this.ResumeLayout(false);

                }
        #endregion 
    
    }
}
