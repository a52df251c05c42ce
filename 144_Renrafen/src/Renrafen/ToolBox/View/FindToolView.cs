/*
 * Provides a DevExpress user control for searching a tool catalogue by keyword, category and
 * platform, with a sort order and paged results, and passes every change to an IFindToolPresenter.
 * Clicks in the category and platform selectors and edits to the keyword box become
 * ConditionViewEntity items placed in curConditionPanel. Its ConditionChanged event resets the
 * inputs whose condition was removed and asks the presenter for page 1. The presenter answers
 * through DisPlayTools, which rebuilds the ToolPanel children of panelTools and stacks them
 * vertically. Presenter must be set before any handler runs, because every handler dereferences
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.View.FindToolViewUCL;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 查找工具
    /// </summary>
    internal class FindToolView : XtraUserControl, IFindToolView, Renrafen.ToolBox.Common.IViewBase
    {
        #region 定义变量
        
        private LabelControl label1;
        private TextEdit txtKeyWord;
        private SimpleButton btnFind;
        private LabelControl label2;
        private LabelControl label3;
        private LabelControl label4;
        private LabelControl lblCurCondition;
        private ConditionLayoutPanel clpToolSort;
        private ConditionLayoutPanel clpToolSys;
        private ConditionLayoutPanel clpSort;
        private CurConditionLayoutPanel curConditionPanel;
        private LabelControl lblNoTool;
        private GroupControl panelTools;
        private PanelControl panel2;
        private PanelControl panel1;
        private ToolPageInfoUCL toolPageInfoUCL1;
        private PanelControl panel3;
        private PictureEdit pictureEdit1;
        private PictureEdit pictureEdit2;
        /// <summary>
        /// Receives every search, open-tool and detail request from this view; it is only read,
        /// never created here.
        /// </summary>
        private IFindToolPresenter _presenter;
        /// <summary>
        /// True while ClearConditionWhereNotSelect resets inputs, so the keyword TextChanged
        /// handler does not add a Keys condition back during the reset.
        /// </summary>
        private bool _inClearCondition = false;
        #endregion

        public FindToolView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表示层
        /// </summary>
        public IFindToolPresenter Presenter
        {
            set { _presenter = value; }
            get { return _presenter; }
        }

        /// <summary>
        /// 返回窗体本体
        /// </summary>
        /// <returns></returns>
        public UserControl ToUserControl()
        {
            return this;
        }

        /// <summary>
        /// 初始化并查找工具
        /// </summary>
        /// <param name="listToolSort"></param>
        /// <param name="defaultToolSort"></param>
        /// <param name="listToolSys"></param>
        /// <param name="defaultToolSys"></param>
        /// <param name="defaultSortType"></param>
        public void InitialAndFindTool(IList<Bean> listToolSort,Bean defaultToolSort,IList<Bean> listToolSys,Bean defaultToolSys,Bean defaultSortType)
        {
            // Selectors are filled first, then the condition and page handlers are attached, and
            // the sort options come last.
            InitialToolSort(listToolSort,defaultToolSort);

            InitialToolSys(listToolSys,defaultToolSys);

            // The current-condition row starts hidden and becomes visible once
            // curConditionPanel_ConditionChanged receives a non-empty list.
            curConditionPanel.Visible = false;

            lblCurCondition.Visible = false;

            // These subscriptions happen here rather than in InitializeComponent, so call this
            // method once: a second call adds the handlers again and each change would reach the
            // presenter twice.
            curConditionPanel.ConditionChanged += new ConditionChangedHandler(curConditionPanel_ConditionChanged);

            toolPageInfoUCL1.PageChanged += new PageChangedHandler(toolPageInfoUCL1_PageChanged);

            InitialSortType(defaultSortType);
        }

        /// <summary>
        /// 显示工具
        /// </summary>
        /// <param name="toolList"></param>
        /// <param name="totalPage"></param>
        /// <param name="curPage"></param>
        public void DisPlayTools(IList<ToolViewEntity> toolList,int totalPage,int curPage)
        {
            // On a null or empty result, the old panels are removed, the "no tool" label is shown
            // and the pager is hidden; totalPage and curPage are ignored.
            if (toolList == null || toolList.Count <= 0)
            {
                RemoveTools();

                lblNoTool.Visible = true;

                toolPageInfoUCL1.Visible = false;

                return;
            }
            else
            {
                lblNoTool.Visible = false;

                toolPageInfoUCL1.Visible = true;

                // The pager is set up before the panels are built, so it shows the new page
                // numbers even while the list is being rebuilt.
                toolPageInfoUCL1.Initial(totalPage, curPage);

                DisPlayTools(toolList);
            }
        }
        
        /// <summary>
        /// Returns early on empty input and leaves the old panels in place; the public overload
        /// handles that case before calling here.
        /// </summary>
        private void DisPlayTools(IList<ToolViewEntity> toolList)
        {
            if (toolList == null || toolList.Count <= 0)
                return;

            RemoveTools();

            for (int i = 0; i < toolList.Count; i++)
            {
                DisPlayTool(toolList[i]);
            }

            // Positions are assigned only after all panels are added, in a single pass.
            SortTool();
        }

        private void RemoveTools()
        {
            // Removing a control shifts the later ones down by one, so i-- makes the loop revisit
            // the same index. Example: with lblNoTool at 0 and panels at 1 and 2, removing index 1
            // moves the second panel to 1, which is checked next. Non-ToolPanel children such as
            // lblNoTool are kept.
            for (int i = 0; i < panelTools.Controls.Count; i++)
            {
                if (panelTools.Controls[i] is ToolPanel)
                {
                    ToolPanel o = panelTools.Controls[i] as ToolPanel;

                    panelTools.Controls.Remove(o);

                    // Remove only detaches the control, so it is disposed here to release its
                    // resources.
                    o.Dispose();

                    i--;
                }
            }
        }
        
        private void DisPlayTool(ToolViewEntity tool)
        {
            // A null entry or one without ToolInfo is skipped, so fewer panels than list items may
            // appear.
            if (tool == null || tool.ToolInfo == null)
                return;

            ToolPanel toolPanel = new ToolPanel();

            // Width leaves 20 pixels on each side to match SortTool's left of 20; for example, a
            // width of 950 gives 910, spanning 20 to 930.
            toolPanel.Width = panelTools.Width - 40;
            toolPanel.Initial(tool.Code,
                              tool.Name,
                              tool.ToolInfo.Summary,
                              tool.ToolInfo.Chargemode,
                              tool.ToolInfo.Usecount,
                              tool.Img,
                              tool.SysImgs,
                              tool.InfoImgs,
                              tool.ToolInfo.Types,
                              tool.ToolInfo.IndexUrl);

            toolPanel.ToolNameClick += new ToolNameClickEventHandler(toolPanel_ToolNameClick);
            
            toolPanel.OpenToolClick += new OpenToolClickEventHandler(toolPanel_OpenToolClick);

            panelTools.Controls.Add(toolPanel);

            toolPanel.Show();
        }
        
        /// <summary>
        /// Forwards the panel's open request, with its code and name, straight to the presenter.
        /// </summary>
        private void toolPanel_OpenToolClick(string toolCode,string toolName)
        {
            this.Presenter.OnOpenTool(toolCode, toolName);
        }
        
        /// <summary>
        /// Forwards a click on a tool name to the presenter as a detail request.
        /// </summary>
        private void toolPanel_ToolNameClick(string toolCode)
        {
            this.Presenter.OnViewToolDetail(toolCode);
        }

        private void SortTool()
        {
            // Panels are stacked in a single column starting at the top.
            int left = 20;

            int top = 0;

            // Scrolling is reset and turned off so that the Top values are measured from the start
            // of the content, not from the current scroll offset.
            panelTools.AutoScrollPosition = new Point(0, 0);

            panelTools.AutoScroll = false;

            ToolPanel lastToolPanel = null;

            bool isFirst = true;

            for (int i = 0; i < panelTools.Controls.Count; i++)
            {
                if (panelTools.Controls[i] is ToolPanel)
                {
                    lastToolPanel = panelTools.Controls[i] as ToolPanel;

                    lastToolPanel.Left = left;

                    lastToolPanel.Top = top;

                    lastToolPanel.Width = panelTools.Width - 40;

                    // Only the first panel has its border display turned off; the others keep
                    // whatever value they already have.
                    if (isFirst)
                    {
                        lastToolPanel.DilayBoder = false;

                        isFirst = false;
                    }

                    // Each panel starts where the previous one ends; with heights of 100 and 120,
                    // the panels get tops of 0, 100 and 220.
                    top += lastToolPanel.Height;
                }
            }

            // Turning AutoScroll back on lets the scroll range be worked out from the new panel
            // bounds.
            panelTools.AutoScroll = true;
        }

        /// <summary>
        /// 初始化平台
        /// </summary>
        /// <param name="listToolSys"></param>
        /// <param name="defaultToolSys"></param>
        private void InitialToolSys(IList<Bean> listToolSys,Bean defaultToolSys)
        {
            clpToolSys.DisplayItems(listToolSys, defaultToolSys);
        }

        /// <summary>
        /// 初始化工具分类
        /// </summary>
        /// <param name="listToolSort"></param>
        /// <param name="defaultToolSort"></param>
        private void InitialToolSort(IList<Bean> listToolSort,Bean defaultToolSort)
        {
            clpToolSort.DisplayItems(listToolSort,defaultToolSort);
        }

        /// <summary>
        /// 初始化排序类型
        /// </summary>
        /// <param name="defaultSortType"></param>
        private void InitialSortType(Bean defaultSortType)
        {
            // A null default falls back to the default-order entry, so the sort selector always
            // has a selection to show.
            if (defaultSortType == null)
            {
                defaultSortType = new Bean("按默认方式", ((int)ToolSortTypeEnum.Default).ToString());
            }

            // The five fixed options store the enum's integer value as a string, which GetSortType
            // converts back.
            IList<Bean> list = new List<Bean>();
            
            list.Add(new Bean("按默认方式", ((int)ToolSortTypeEnum.Default).ToString()));

            list.Add(new Bean("按热门指数", ((int)ToolSortTypeEnum.Recommend).ToString()));

            list.Add(new Bean("按名称", ((int)ToolSortTypeEnum.Name).ToString()));

            list.Add(new Bean("按发布时间", ((int)ToolSortTypeEnum.CreateTime).ToString()));

            list.Add(new Bean("按查找匹配度", ((int)ToolSortTypeEnum.Find).ToString()));

            clpSort.DisplayItems(list, defaultSortType);
        }

        /// <summary>
        /// Changing the page keeps the current conditions and sort selection and requests only the
        /// new page number.
        /// </summary>
        private void toolPageInfoUCL1_PageChanged(int page)
        {
            ToolSortTypeEnum st = GetSortType(clpSort.SelectedValue);

            this.Presenter.OnFindTool(curConditionPanel.GetCurrentConditions(),st, page);
        }

        /// <summary>
        /// Does not call the presenter directly. A keyword that is non-blank after trimming selects
        /// match-degree order; otherwise default order is selected. The Bean uses the same name and
        /// value as the entry built in InitialSortType.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            if (txtKeyWord.Text.Trim().Length > 0)
            {
                clpSort.SelectItem(new Bean("按查找匹配度", ((int)ToolSortTypeEnum.Find).ToString()));
            }
            else
            {
                clpSort.SelectItem(new Bean("按默认方式", ((int)ToolSortTypeEnum.Default).ToString()));
            }
        }
        
        private void clpToolSort_ConditionClick(ConditionLayoutPanel sender, Bean bean)
        {
            // A category click replaces or adds the ToolSort condition; the search itself is
            // triggered through curConditionPanel's ConditionChanged.
            ConditionViewEntity condition = new ConditionViewEntity();

            condition.ConditionType = ConditionTypeEnum.ToolSort;

            condition.ConditionName = bean.Name;

            condition.ConditionValue = bean.Value;

            curConditionPanel.SetCondition(condition);
        }
        
        private void clpToolSys_ConditionClick(ConditionLayoutPanel sender, Bean bean)
        {
            // Builds a SysType condition in the same way as for a category click.
            ConditionViewEntity condition = new ConditionViewEntity();

            condition.ConditionType = ConditionTypeEnum.SysType;

            condition.ConditionName = bean.Name;

            condition.ConditionValue = bean.Value;

            curConditionPanel.SetCondition(condition);
        }

        private void txtKeyWord_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change; blank text still sets a Keys condition, with an empty
            // name and value.
            if (!_inClearCondition)
            {
                ConditionViewEntity condition = new ConditionViewEntity();

                condition.ConditionType = ConditionTypeEnum.Keys;

                condition.ConditionName = txtKeyWord.Text.Trim();

                condition.ConditionValue = condition.ConditionName;

                curConditionPanel.SetCondition(condition);
            }
        }
        
        /// <summary>
        /// Returns None when DataConvert.ToInt throws; otherwise it casts the integer without a
        /// range check. A value built from ((int)ToolSortTypeEnum.Name).ToString() maps back to
        /// Name.
        /// </summary>
        private ToolSortTypeEnum GetSortType(string sortValue)
        {
            ToolSortTypeEnum st = ToolSortTypeEnum.None;

            try
            {
                st = (ToolSortTypeEnum)DataConvert.ToInt(sortValue);
            }
            catch
            {

            }
            return st;
        }

        /// <summary>
        /// Choosing a sort order always restarts at page 1 with the current conditions.
        /// </summary>
        private void clpSort_ConditionClick(ConditionLayoutPanel sender, Bean bean)
        {
            ToolSortTypeEnum st = GetSortType(bean.Value);

            this.Presenter.OnFindTool(curConditionPanel.GetCurrentConditions(), st, 1);
        }

        /// <summary>
        /// A null or empty list has no conditions; otherwise it performs a linear scan that stops
        /// at the first match.
        /// </summary>
        private bool HasCondition(IList<ConditionViewEntity> listCondition,ConditionTypeEnum conditionType)
        {
            if(listCondition == null || listCondition.Count <= 0)
            {
                return false;
            }

            for(int i=0;i<listCondition.Count;i++)
            {
                if(listCondition[i].ConditionType == conditionType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Brings the inputs in line with the condition list: any input whose condition is missing
        /// is reset. The flag is cleared in finally, so an exception cannot leave keyword edits
        /// ignored.
        /// </summary>
        private void ClearConditionWhereNotSelect(IList<ConditionViewEntity> listCondition)
        {
            try
            {
                _inClearCondition = true;

                if (!HasCondition(listCondition, ConditionTypeEnum.Keys))
                {
                    txtKeyWord.Text = "";
                }

                if(!HasCondition(listCondition,ConditionTypeEnum.SysType))
                {
                    // The "不限" bean with an empty value is used to reset both the platform and
                    // category selectors.
                    clpToolSys.SelectItem(new Bean("不限", ""));
                }

                if(!HasCondition(listCondition,ConditionTypeEnum.ToolSort))
                {
                    clpToolSort.SelectItem(new Bean("不限", ""));
                }
            }
            finally
            {
                _inClearCondition = false;
            }
        }

        private void curConditionPanel_ConditionChanged(IList<ConditionViewEntity> listCondition)
        {
            // The label and the condition row are shown or hidden together, depending on whether
            // any condition remains.
            if (listCondition == null || listCondition.Count <= 0)
            {
                lblCurCondition.Visible = false;

                curConditionPanel.Visible = false;
            }
            else
            {
                lblCurCondition.Visible = true;

                curConditionPanel.Visible = true;
            }

            // Inputs are synchronized before the search, so the inputs and the query reflect the
            // same condition list; any condition change restarts at page 1.
            ClearConditionWhereNotSelect(listCondition);

            ToolSortTypeEnum st = GetSortType(clpSort.SelectedValue);

            this.Presenter.OnFindTool(listCondition,st, 1);
        }
            
        /// <summary>
        /// Resizing reruns the layout, so panel widths follow the new panelTools width.
        /// </summary>
        private void panelTools_SizeChanged(object sender, EventArgs e)
        {
            SortTool();
        }




        #region 组件设计器生成的代码
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-managed components only when called from Dispose(true), not when
            // finalizing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.txtKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.btnFind = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.lblCurCondition = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.panelTools = new DevExpress.XtraEditors.GroupControl();
            this.lblNoTool = new DevExpress.XtraEditors.LabelControl();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.toolPageInfoUCL1 = new Renrafen.ToolBox.View.FindToolViewUCL.ToolPageInfoUCL();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.clpSort = new Renrafen.ToolBox.View.FindToolViewUCL.ConditionLayoutPanel();
            this.curConditionPanel = new Renrafen.ToolBox.View.FindToolViewUCL.CurConditionLayoutPanel();
            this.clpToolSys = new Renrafen.ToolBox.View.FindToolViewUCL.ConditionLayoutPanel();
            this.clpToolSort = new Renrafen.ToolBox.View.FindToolViewUCL.ConditionLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTools)).BeginInit();
            this.panelTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.label1.Location = new System.Drawing.Point(10, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "关键字：";
            // 
            // txtKeyWord
            // 
            this.txtKeyWord.Location = new System.Drawing.Point(71, 14);
            this.txtKeyWord.Name = "txtKeyWord";
            this.txtKeyWord.Size = new System.Drawing.Size(182, 21);
            this.txtKeyWord.TabIndex = 1;
            this.txtKeyWord.TextChanged += new System.EventHandler(this.txtKeyWord_TextChanged);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(259, 13);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 2;
            this.btnFind.Text = "查找";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // label2
            // 
            this.label2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.label2.Location = new System.Drawing.Point(10, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "类  型：";
            // 
            // label3
            // 
            this.label3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.label3.Location = new System.Drawing.Point(10, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "平  台：";
            // 
            // lblCurCondition
            // 
            this.lblCurCondition.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblCurCondition.Appearance.Options.UseForeColor = true;
            this.lblCurCondition.Location = new System.Drawing.Point(10, 97);
            this.lblCurCondition.Name = "lblCurCondition";
            this.lblCurCondition.Size = new System.Drawing.Size(84, 14);
            this.lblCurCondition.TabIndex = 10;
            this.lblCurCondition.Text = "当前查找条件：";
            // 
            // label4
            // 
            this.label4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.label4.Location = new System.Drawing.Point(558, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 14);
            this.label4.TabIndex = 5;
            this.label4.Text = "排序";
            // 
            // panelTools
            // 
            this.panelTools.Appearance.BackColor = System.Drawing.Color.White;
            this.panelTools.Appearance.BackColor2 = System.Drawing.Color.White;
            this.panelTools.Appearance.Options.UseBackColor = true;
            this.panelTools.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTools.Controls.Add(this.lblNoTool);
            this.panelTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTools.Location = new System.Drawing.Point(0, 0);
            this.panelTools.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelTools.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelTools.Name = "panelTools";
            this.panelTools.Size = new System.Drawing.Size(950, 435);
            this.panelTools.TabIndex = 2;
            this.panelTools.SizeChanged += new System.EventHandler(this.panelTools_SizeChanged);
            // 
            // lblNoTool
            // 
            this.lblNoTool.Location = new System.Drawing.Point(373, 16);
            this.lblNoTool.Name = "lblNoTool";
            this.lblNoTool.Size = new System.Drawing.Size(132, 14);
            this.lblNoTool.TabIndex = 0;
            this.lblNoTool.Text = "没有找到符合条件的工具";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.pictureEdit2);
            this.panel3.Controls.Add(this.toolPageInfoUCL1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 556);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(950, 44);
            this.panel3.TabIndex = 5;
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Size = new System.Drawing.Size(950, 1);
            this.pictureEdit2.TabIndex = 5;
            // 
            // toolPageInfoUCL1
            // 
            this.toolPageInfoUCL1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.toolPageInfoUCL1.Location = new System.Drawing.Point(247, 6);
            this.toolPageInfoUCL1.Name = "toolPageInfoUCL1";
            this.toolPageInfoUCL1.Size = new System.Drawing.Size(496, 32);
            this.toolPageInfoUCL1.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Appearance.BackColor = System.Drawing.Color.White;
            this.panel2.Appearance.Options.UseBackColor = true;
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.panelTools);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 121);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(950, 435);
            this.panel2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.pictureEdit1);
            this.panel1.Controls.Add(this.clpSort);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.curConditionPanel);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnFind);
            this.panel1.Controls.Add(this.clpToolSys);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.clpToolSort);
            this.panel1.Controls.Add(this.txtKeyWord);
            this.panel1.Controls.Add(this.lblCurCondition);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(950, 121);
            this.panel1.TabIndex = 4;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 120);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(950, 1);
            this.pictureEdit1.TabIndex = 15;
            // 
            // clpSort
            // 
            this.clpSort.Location = new System.Drawing.Point(588, 91);
            this.clpSort.Name = "clpSort";
            this.clpSort.Size = new System.Drawing.Size(348, 21);
            this.clpSort.TabIndex = 13;
            this.clpSort.ConditionClick += new Renrafen.ToolBox.View.FindToolViewUCL.ConditionClickHandler(this.clpSort_ConditionClick);
            // 
            // curConditionPanel
            // 
            this.curConditionPanel.Location = new System.Drawing.Point(101, 95);
            this.curConditionPanel.Name = "curConditionPanel";
            this.curConditionPanel.Size = new System.Drawing.Size(439, 21);
            this.curConditionPanel.TabIndex = 14;
            // 
            // clpToolSys
            // 
            this.clpToolSys.Location = new System.Drawing.Point(71, 67);
            this.clpToolSys.Name = "clpToolSys";
            this.clpToolSys.Size = new System.Drawing.Size(439, 21);
            this.clpToolSys.TabIndex = 12;
            this.clpToolSys.ConditionClick += new Renrafen.ToolBox.View.FindToolViewUCL.ConditionClickHandler(this.clpToolSys_ConditionClick);
            // 
            // clpToolSort
            // 
            this.clpToolSort.Location = new System.Drawing.Point(71, 41);
            this.clpToolSort.Name = "clpToolSort";
            this.clpToolSort.Size = new System.Drawing.Size(439, 21);
            this.clpToolSort.TabIndex = 11;
            this.clpToolSort.ConditionClick += new Renrafen.ToolBox.View.FindToolViewUCL.ConditionClickHandler(this.clpToolSort_ConditionClick);
            // 
            // FindToolView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "FindToolView";
            this.Size = new System.Drawing.Size(950, 600);
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTools)).EndInit();
            this.panelTools.ResumeLayout(false);
            this.panelTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
