/*
 * Hosts each tool as a page in a DevExpress tab control and passes button, menu and tray-icon
 * clicks to the presenter held in Presenter. AddToolView tags every new page with a
 * TabPageViewEntity holding the tool code and a dispose flag. DisplayPage, GetToolView and
 * CloseToolView find pages again through GetTabItem, which matches that code and then the tool's
 * own Code and Args. Closing runs through the private CloseToolView: the tool may veto, use is
 * reported, the page is removed and disposed on request, and removing the last page notifies the
 * presenter. The window's close button lets the presenter choose exit, cancel or hide to tray, and
 * Exit sets _beforeAppExit so that later closing skips the presenter.
 */
using Renrafen.ToolBox.IPresenter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.ViewEntity;
using Renrafen.ToolBox.Windows;


namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 描述：主界面
    /// </summary>
    internal partial class MainView : DevExpress.XtraEditors.XtraForm, Renrafen.ToolBox.IView.IMainView, Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 程序启动的时候小工具托盘
        /// </summary>
        private NotifyIcon notifyIcon;
        /// <summary>
        /// 右击的菜单项
        /// </summary>
        private ContextMenuStrip notifyMenuStrip;
        /// <summary>
        /// Tray menu item that brings the window back through ShowOrHide(true).
        /// </summary>
        private ToolStripMenuItem tsMenuOpen;
        /// <summary>
        /// 退出菜单项
        /// </summary>
        private ToolStripMenuItem tsMenuExit;
        /// <summary>
        /// Backing field for Presenter; nearly every handler below dereferences it, so it must be
        /// assigned before the form starts handling events.
        /// </summary>
        private IMainPresenter jk;
        /// <summary>
        /// Set by Exit so that a FormClosing raised afterwards returns at once instead of asking
        /// the presenter again; ShowUseDialog clears it before the message loop starts.
        /// </summary>
        private bool _beforeAppExit = false;
        /// <summary>
        /// Screen position of the last right-button press on the tray icon, used by
        /// notifyIcon_MouseUp to place the tray menu.
        /// </summary>
        private Point _ptMouseDown = new Point();
        public MainView()
        {            
            InitializeComponent();

            // Replaces the icon loaded by InitializeComponent, and the tray icon copies it, so the
            // window and the tray show the same image.
            this.Icon = ToolServer.ToolBoxIcon;
            this.notifyIcon.Icon = this.Icon;
            
            // Subscribed in code rather than in the designer; fires whenever a page leaves the tab
            // control, including through CloseToolView.
            this.xtraTabCtl.ControlRemoved += new ControlEventHandler(xtraTabCtl_ControlRemoved);
            
        }

        /// <summary>
        /// The presenter is told only when a removal leaves no pages; closing the second-to-last
        /// page does nothing here, and closing the last one calls OnAllToolPageClosed.
        /// </summary>
        private void xtraTabCtl_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (this.xtraTabCtl.TabPages.Count <= 0)
            {
                this.Presenter.OnAllToolPageClosed();
            }
        }

        #region IMainView 成员

        /// <summary>
        /// 获取或设置主界面对应的主持人对象
        /// </summary>
        public IMainPresenter Presenter
        {
            get { return jk; }
            set { jk = value; }
        }

        /// <summary>
        /// Hides the test button, clears the exit flag and maximizes the window, then
        /// Application.Run blocks here running the message loop until Exit or an error path calls
        /// Application.ExitThread.
        /// </summary>
        public void ShowUseDialog()
        {
            this.btnIntoTest.Visible = false;
            _beforeAppExit = false;
            this.WindowState = FormWindowState.Maximized;
            Application.Run(this);
        }

        /// <summary>
        /// 打开指定代码标识的工具页面
        /// </summary>
        /// <param name="toolCode">工具代码</param>
        /// <param name="toolName">工具标题</param>
        /// <param name="args">用于原先工具赋初值的参数</param>
        public void DisplayPage(string toolCode, string toolName, params string[] args)
        {
            // A null or empty code does nothing; this method never creates a page, so a code with
            // no open page is silently ignored.
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }

            toolCode = toolCode.Trim();
            
            DevExpress.XtraTab.XtraTabPage tabItem = this.GetTabItem(toolCode, args);
            if (null != tabItem)
            {
                // The page is renamed only when it was not already selected; re-displaying the
                // current page leaves its caption unchanged even if toolName differs.
                if (this.xtraTabCtl.SelectedTabPage != tabItem)
                {
                    if (!string.IsNullOrEmpty(toolName))
                    {
                        tabItem.Text = toolName;
                    }
                    
                    this.xtraTabCtl.SelectedTabPage = tabItem;
                }
            }
        }

        /// <summary>
        /// 获取当前用户正在使用的工具
        /// </summary>
        /// <returns></returns>
        public ToolViewBase GetCurrentTool()
        {
            // Returns null when no page is selected or when the selected page holds no
            // ToolViewBase.
            DevExpress.XtraTab.XtraTabPage curTabPage = this.xtraTabCtl.SelectedTabPage;
            if (null == curTabPage)
            {
                return null;
            }

            ToolViewBase toolBase = GetToolViewBaseFromTabItem(curTabPage);
            if (null != toolBase)
            {
                return toolBase;
            }
            return null;
        }

        /// <summary>
        /// 获取指定位置的TabPage
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private DevExpress.XtraTab.XtraTabPage GetTabItem(string toolCode, string[] args)
        {
            // Matches first on the ToolCode stored in each page's tag, then on the tool's own Code
            // and Args.
            if (string.IsNullOrEmpty(toolCode))
            {
                return null;
            }

            string sz = "";
            DevExpress.XtraTab.XtraTabPage sameCode = null;
            DevExpress.XtraTab.XtraTabPage important = null;
            
            // Pages without a TabPageViewEntity tag or with a different code are skipped. For
            // example, with pages B(args [1]) and C(args [2]) of the same code, a request for [2]
            // returns C; a request for [3] returns C only if its tool has AllowSameCode false,
            // otherwise null.
            for (int i = 0; i < this.xtraTabCtl.TabPages.Count; i++)
            {
                TabPageViewEntity entity = this.xtraTabCtl.TabPages[i].Tag as TabPageViewEntity;
                if (null == entity)
                {
                    continue;
                }

                sz = entity.ToolCode;
                if (sz != toolCode)
                {
                    continue;
                }

                ToolViewBase toolView = this.GetToolViewBaseFromTabItem(this.xtraTabCtl.TabPages[i]);
                //不允许存在相同工具，必须优先显示
                if (!toolView.AllowSameCode)
                {
                    // Overwritten by each later match, so the last single-instance page of this
                    // code is the fallback when no exact match exists.
                    sameCode = this.xtraTabCtl.TabPages[i];
                }
                if (this.IsRightToolView(toolView, toolCode, args))
                {
                    important = this.xtraTabCtl.TabPages[i];
                    break;//存在指定工具，直接显示这个工具
                }

            }

            // An exact code-and-args match always takes precedence over the single-instance
            // fallback.
            if (null != important)
            {
                return important;
            }
            else
            {
                return sameCode;
            }
        }

        /// <summary>
        /// 判断ToolViewBase是否该参数指定的工具
        /// </summary>
        /// <param name="toolView"></param>
        /// <param name="toolCode"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool IsRightToolView(ToolViewBase toolView, string toolCode, string[] args)
        {
            // Code is compared exactly, so callers trim toolCode first; null and empty argument
            // arrays count as equal, e.g. tool Args null against a request of [] returns true at
            // the next check.
            if (null == toolView)
            {
                return false;
            }

            if (toolView.Code != toolCode)
            {
                return false;
            }

            if ((null == toolView.Args || toolView.Args.Length <= 0)
                && (null == args || args.Length <= 0))
            {
                return true;
            }

            // Past the previous check at least one side has elements, so this rejects a null side
            // against a non-empty one and any length mismatch, e.g. [a] against [a, b] gives
            // false.
            if ((null == toolView.Args && null != args && args.Length > 0)
                || (null != toolView.Args && toolView.Args.Length > 0 && null == args)
                || toolView.Args.Length != args.Length)
            {
                return false;
            }

            // Arguments are compared position by position with case-sensitive string equality; [a,
            // b] against [b, a] gives false.
            for (int i = 0; i < args.Length; i++)
            {
                if (toolView.Args[i] != args[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 改变主页面上的面板小工具的大小
        /// </summary>
        private void ChangePanelSmallToolSize()
        {
            // Under display scaling (factor other than 1x1) the panel is pinned at x = 239,
            // stretched to the window's outer width, and its height becomes panel2.Top times the
            // vertical factor; if panel2.Top were 66 at factor 1.25, the height would be 82
            // because the cast truncates 82.5. At 1x1 only the width changes.
            SizeF scaleSize = this.AutoScaleFactor;
            if (scaleSize != new System.Drawing.SizeF(1, 1))
            {
                this.panelSmallTool.BackgroundImageLayout = ImageLayout.Stretch;
                this.panelSmallTool.Left = 239;
                this.panelSmallTool.Width = this.Width - this.panelSmallTool.Left;
                this.panelSmallTool.Height = (int)(this.panel2.Top * scaleSize.Height);
            }
            else
            {
                this.panelSmallTool.Width = this.Width - 239;
            }
        }

        /// <summary>
        /// Only a non-empty path to an existing file replaces the background; otherwise the
        /// designer image stays. The size is recomputed afterwards so that the layout applies to
        /// the panel whichever image it ends up with.
        /// </summary>
        public void Initial(int noReadMsgCount, string ver,string mainVer, string backFile, bool toolBoxIsOrder, string exparydate, int exparyday)
        {
            if (!string.IsNullOrEmpty(backFile) && File.Exists(backFile))
            {
                Image img = Image.FromFile(backFile);
                if (null != img)
                {
                    this.panelSmallTool.BackgroundImage = img;
                }
            }
            this.ChangePanelSmallToolSize();
            // The unread count is shown as a plain number inside the "消息(" and ")" labels.
            this.lblNoReadMsgCount.Text = noReadMsgCount.ToString();
            this.lblNoReadMsgCount.ForeColor = Color.Red;
            // Overwrites the designer title, appending mainVer; the status bar shows ver.
            this.Text = "示例工具箱5.0beta - 商品抓取专家" + mainVer;
            this.barStaticItem1.Caption = "版本号" + ver;            
        }

        /// <summary>
        /// 将指定工具窗体添加到主页面上
        /// </summary>
        /// <param name="toolView"></param>
        /// <param name="disposeWhenRemove">当Tab被删除时是否Dispose</param>
        public void AddToolView(Tool.ToolViewBase toolView, bool disposeWhenRemove)
        {
            // A null view is ignored, while an empty Code throws, because every later lookup finds
            // the page by that code. A new page is added even if one with the same code already
            // exists.
            if (null == toolView)
            {
                return;
            }

            if (string.IsNullOrEmpty(toolView.Code))
            {
                throw new Exception("toolView参数的Code属性未赋值");
            }

            // This tag is what GetTabItem matches on and what CloseToolView reads to decide
            // whether to dispose the page.
            TabPageViewEntity vm = new TabPageViewEntity();
            vm.ToolCode = toolView.Code;
            vm.NeedDispose = disposeWhenRemove;

            DevExpress.XtraTab.XtraTabPage tabPage = new DevExpress.XtraTab.XtraTabPage();
            tabPage.Text = toolView.Caption;
            tabPage.Tag = vm;

            // The tool image is scaled to a 16-pixel-high tab icon.
            tabPage.Image = SmallPic(toolView.Img, 16);

            // The tool fills the page before the page is added to the tab control.
            tabPage.Controls.Add(toolView);
            toolView.Dock = DockStyle.Fill;
            toolView.Show();

            this.xtraTabCtl.TabPages.Add(tabPage);
        }

        /// <summary>
        /// 获取按照高度比例缩小的图片
        /// </summary>
        /// <param name="oldPic"></param>
        /// <param name="newHeight"></param>
        /// <returns></returns>
        private System.Drawing.Image SmallPic(System.Drawing.Image oldPic, int newHeight)
        {
            // Returns the original image when there is nothing to scale or when newHeight is not
            // positive.
            if (null == oldPic || newHeight<=0)
            {
                return oldPic;
            }

            try
            {
                // Keeps the aspect ratio: a 48-wide, 32-high image with newHeight 16 gives 16 / 32
                // × 48 = 24 pixels wide.
                int newWidth = DataConvert.ToInt(newHeight*1.0 / oldPic.Height * oldPic.Width);
                if (newWidth <= 0)
                {
                    return oldPic;
                }

                Image retImage = null;
                // ThumbnailCallback always returns false, meaning the scaling is never aborted.
                System.Drawing.Image.GetThumbnailImageAbort tAbout = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
                retImage = oldPic.GetThumbnailImage(newWidth, newHeight, tAbout, IntPtr.Zero);
                return retImage;
            }
            catch (Exception ex)
            {
                // After a failure the method returns null, so the tab is shown without an image.
                Renrafen.CommonUtil.Log.WriteLog("转换图片时出现异常，", ex);
            }                       
            return null;
        }

        private bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// 获取该参数指定的工具窗体
        /// </summary>
        /// <returns></returns>
        public Tool.ToolViewBase GetToolView(string toolCode, params string[] args)
        {
            // Same lookup as DisplayPage but without selecting the page; returns null when no page
            // matches or the matched page holds no tool.
            if (string.IsNullOrEmpty(toolCode))
            {
                return null;
            }

            toolCode = toolCode.Trim();

            DevExpress.XtraTab.XtraTabPage tabItem = this.GetTabItem(toolCode, args);
            if (null != tabItem)
            {
                ToolViewBase toolBase = this.GetToolViewBaseFromTabItem(tabItem);
                if (null != toolBase)
                {
                    return toolBase;
                }
            }

            return null;
        }

        /// <summary>
        /// toolCode is used as given, without trimming; no match yields null, which the private
        /// overload ignores.
        /// </summary>
        public void CloseToolView(string toolCode, params string[] args)
        {
            DevExpress.XtraTab.XtraTabPage tabPage = this.GetTabItem(toolCode, args);
            this.CloseToolView(tabPage);
        }

        /// <summary>
        /// Reports use of the closed tool through the analysis SDK with the stored admin
        /// credentials and login id; the response is not read.
        /// </summary>
        private void UploadFunUse(string toolCode, string toolName)
        {
            user.Analysis.SDK.Response.FunUseResponse resp = null;
            user.Analysis.SDK.ApiClient.UploadFunUse(GatherBaseInfo.AdminName
                , GatherBaseInfo.AdminPwd
                , GatherBaseInfo.LoginId
                , toolCode
                , toolName
                , 1
                , "1"
                , DateTime.Now
                , true
                , out resp);
        }

        #endregion

        private void btnIntoTest_Click(object sender, EventArgs e)
        {
            TestForm testView = new TestForm();
            testView.ShowDialog();
        }

        private void MainView_Load(object sender, EventArgs e)
        {
            // Sends message code 7 to the settings button's window handle through WindowsApi once
            // the form has loaded.
            WindowsApi.SendMessage(this.btnSet.Handle, 7, IntPtr.Zero, null);
        }

        /// <summary>
        /// 右击退出工具箱
        /// </summary>
        private void tsMenuExit_Click(object sender, EventArgs e)
        {
            try
            {
                // The tray exit passes false and ignores the presenter's result, so Exit always
                // follows unless OnEixt throws.
                this.Presenter.OnEixt(false);
                Exit();
            }
            catch (Exception ex)
            {

                // A failure while closing is logged and still ends the message loop started in
                // ShowUseDialog.
                Renrafen.CommonUtil.Log.ErrorHandler("关闭系统时出现异常", ex);
                Application.ExitThread();
            }
        }

        /// <summary>
        /// 在托盘图标中点击右击菜单项  显示主界面
        /// </summary>
        private void tsMenuOpen_Click(object sender, EventArgs e)
        {
            ShowOrHide(true);
        }

        /// <summary>
        /// 点击界面上的关闭按钮
        /// </summary>
        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // True only once Exit has started, so the close proceeds without consulting the
            // presenter.
            if (this._beforeAppExit)
            {
                return;
            }
            try
            {
                // A negative result cancels the close, zero exits the application, and a positive
                // result cancels the close and hides the window to the tray.
                int res = this.Presenter.OnEixt(true);
                if (res < 0)
                {
                    e.Cancel = true;
                    return;
                }
                if (res == 0)
                {
                    Exit();
                }
                else
                {
                    e.Cancel = true;
                    ShowOrHide(false);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.ErrorHandler("关闭系统时出现异常", ex);
                Application.ExitThread();
            }
        }

        /// <summary>
        /// 真正退出系统
        /// </summary>
        private void Exit()
        {
            // Set first, so that any FormClosing raised by the shutdown below skips the presenter.
            this._beforeAppExit = true;

            ToolViewBase toolBase = null;
            bool isCancel = false;

            DevExpress.XtraTab.XtraTabPage curTabPage = null;
            for (int i = 0; i < this.xtraTabCtl.TabPages.Count; i++)
            {
                curTabPage = this.xtraTabCtl.TabPages[i];
                toolBase = this.GetToolViewBaseFromTabItem(curTabPage);
                if (null != toolBase)
                {
                    try
                    {
                        // Every page's tool is closed in turn; isCancel is not checked, and an
                        // exception is logged per tool so that the remaining tools are still
                        // closed.
                        toolBase.CloseTool(true, out isCancel);
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("关闭工具" + toolBase.Caption + "时出现异常", ex);
                    }
                }                
            }

            Application.ExitThread();
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.ShowOrHide(true);
        }

        /// <summary>
        /// 前台显示或隐藏主窗体
        /// </summary>
        /// <param name="visible"></param>
        private void ShowOrHide(bool visible)
        {
            // Showing uses SW_SHOWNOACTIVATE, so the window appears without taking focus; hiding
            // minimizes the window and removes it from the taskbar, leaving the tray icon as the
            // way back.
            if (visible)
            {
                //前台显示界面
                this.ShowInTaskbar = true;
                WindowsApi.ShowWinow(this.Handle, WindowsApi.ShowWindowFlags.SW_SHOWNOACTIVATE);
            }
            else
            {
                //前台隐藏界面
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
            }
        }

        private void notifyIcon_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Screen coordinates are captured on press because the menu is shown by hand on
                // release.
                _ptMouseDown = Control.MousePosition;
            }
        }

        private void notifyIcon_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu always opens above the press point, to the left when its width would pass
            // the primary screen's working-area width; a press at X 1900 with width 137 on a
            // 1920-wide area gives 2037 > 1920, so it opens AboveLeft.
            if (e.Button == MouseButtons.Right)
            { 
                //避免出现菜单栏显示到屏幕外边去
                if (this._ptMouseDown.X + this.notifyMenuStrip.Width > Screen.PrimaryScreen.WorkingArea.Width)//存在误差
                {
                    this.notifyMenuStrip.Show(_ptMouseDown, ToolStripDropDownDirection.AboveLeft);
                }
                else
                {
                    this.notifyMenuStrip.Show(_ptMouseDown, ToolStripDropDownDirection.AboveRight);
                }
            }
        }

        #region 按钮按下

        /// <summary>
        /// The message icon, both bracket labels and the count label all call OnViewMsg, so the
        /// group acts as one clickable link.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        private void lblNoReadMsgCount_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        private void label2_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        private void tsMenuHelp_Click(object sender, EventArgs e)
        {
            this.Presenter.OnHelp();
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            this.Presenter.OnAbout();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.Presenter.OnHelp();
        }

        private void btnAsk_Click(object sender, EventArgs e)
        {
            this.Presenter.OnAsk();
        }

        private void btnSkin_Click(object sender, EventArgs e)
        {
            this.Presenter.OnChangeSkin();
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            this.Presenter.OnSet();
        }

        private void barItemStartPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Presenter.OnOpenStartPage();
        }

        private void barItemFindTool_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Presenter.OnOpenFindTool();
        }

        private void barItemShopSet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Presenter.OnOpenShopSet();
        }

        #endregion

        #region 关闭工具

        /// <summary>
        /// Acts on the currently selected page rather than on a page taken from the event.
        /// </summary>
        private void xtraTabCtl_CloseButtonClick(object sender, EventArgs e)
        {
            DevExpress.XtraTab.XtraTabPage selectPage = this.xtraTabCtl.SelectedTabPage;
            if (null == selectPage)
            {
                return;
            }

            this.CloseToolView(selectPage);
        }
        #endregion

        private void panelSmallTool_Paint(object sender, PaintEventArgs e)
        {

        }

        private void MainView_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the top panel spanning the window whenever it is resized.
            this.ChangePanelSmallToolSize();
        }

        /// <summary>
        /// 关闭指定的工具页面
        /// </summary>
        /// <param name="item"></param>
        private void CloseToolView(DevExpress.XtraTab.XtraTabPage item)
        {
            // When the page holds no ToolViewBase, isCancel stays false, so the page is removed
            // without a veto and without a usage report.
            if (null == item)
            {
                return;
            }

            bool isCancel = false;

            ToolViewBase toolBase = this.GetToolViewBaseFromTabItem(item);
            if (null != toolBase)
            {
                // Passes false, unlike Exit, which passes true; the tool can veto by setting
                // isCancel.
                toolBase.CloseTool(false, out isCancel);
                if (!isCancel)
                {
                    UploadFunUse(toolBase.Code, toolBase.Name);
                }
            }

            if (!isCancel)
            {
                // Removal fires xtraTabCtl_ControlRemoved, which may notify the presenter before
                // the page is disposed below.
                xtraTabCtl.TabPages.Remove(item);

                TabPageViewEntity tabPageEntity = item.Tag as TabPageViewEntity;

                // Disposal happens only when AddToolView was asked for it and the page is not
                // already being disposed; parents are cleared first so that each control is
                // detached before disposal.
                if (null != tabPageEntity && tabPageEntity.NeedDispose &&
                    !item.Disposing && !item.IsDisposed)
                {
                    if (null != toolBase)
                    {
                        toolBase.Parent = null;
                        toolBase.Dispose();
                    }
                    item.Parent = null;
                    item.Dispose();
                }
            }
        }

        /// <summary>
        /// Header page under the last right-button press; any other press clears it, so the close
        /// menu item acts only on a right-clicked header.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage _tabPageHeaderClicked = null;
        private bool _showContextMenuAfterHeaderClicked = false;//表示是否在页签的头部按下鼠标右键后显示关闭上下文菜单

        /// <summary>
        /// 鼠标按下，获取其所在的TabPage
        /// 右键：记录TabPage，设置_showContextMenuStrip为true
        /// 左键：记录TabPage，设置_showContextMenuStrip为false
        /// </summary>
        private void xtraTabCtl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right-button press on a page header records the page and arms the menu; any
            // other press, or a right-button press elsewhere, clears the page.
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.XtraTab.ViewInfo.XtraTabHitInfo info = this.xtraTabCtl.CalcHitInfo(e.Location);
                if (info.IsValid && info.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader)
                {
                    this._tabPageHeaderClicked = info.Page;
                    this._showContextMenuAfterHeaderClicked = true;
                    return;
                }
            }
            this._tabPageHeaderClicked = null;
        }

        //页签标题按下鼠标左键且左键双击时关闭工具
        private void xtraTabCtl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DevExpress.XtraTab.ViewInfo.XtraTabHitInfo info = this.xtraTabCtl.CalcHitInfo(e.Location);
                if (info.IsValid && info.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader)
                {
                    this.CloseToolView( info.Page);
                }
            }
        }

        //关闭页签
        private void tsMenuCloseTab_Click(object sender, EventArgs e)
        {
            if (this._tabPageHeaderClicked != null)
            {
                this.CloseToolView(this._tabPageHeaderClicked);
            }
        }

        //Opening事件在ContextMenuStrip显示前被触发
        private void contextMenuStripForTab_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu opens only when the last press was a right-click on a header. Clearing the
            // flag makes the menu open once per press, e.g. a right-click on the page body leaves
            // the page null and cancels the menu.
            if (this._tabPageHeaderClicked == null || !this._showContextMenuAfterHeaderClicked)
            {
                e.Cancel = true;
            }
            else
            {
                this._showContextMenuAfterHeaderClicked = false;
            }
        }

        /// <summary>
        /// 从TabPage中获取工具控件
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private ToolViewBase GetToolViewBaseFromTabItem(DevExpress.XtraTab.XtraTabPage item)
        {
            // Returns the first child control that is a ToolViewBase, or null when the page is
            // null or holds none.
            ToolViewBase toolBase = null;
            if (null != item)
            {
                for (int i = 0; i < item.Controls.Count; i++)
                {
                    if (item.Controls[i] is ToolViewBase)
                    {
                        toolBase = item.Controls[i] as ToolViewBase;
                        break;
                    }
                }
            }

            return toolBase;
        }

        private void lnkOrderToolBox_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.OnOrderToolBox();
        }

        private void lnkToRenrafen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.OnLinkToRenrafen();
        }

        private void btnViewSysLog_Click(object sender, EventArgs e)
        {
            // An empty log file is created if missing so that the start below has a file to open
            // with its associated program.
            string sFile = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "sysLog.txt";
            if(!File.Exists(sFile))
            {
                File.Create(sFile).Close();
            }
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = sFile;
            proc.Start();
        }

        private void picFencheng_Click(object sender, EventArgs e)
        {
            try
            {
                string sUrl = "http://www.vendor.example/tg/Generalize.aspx";
                // The current login user's Sequence is appended as the secId parameter; any
                // exception is logged and the click then does nothing.
                sUrl = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(sUrl, "secId", Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);

                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(sUrl);//PC端不需要编码
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        private void btnMainSite_Click(object sender, EventArgs e)
        {
            try
            {
                string sUrl = "http://www.vendor.example";
                // Same as the promotion image click, but opens the main site with the same secId
                // parameter.
                sUrl = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(sUrl, "secId", Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);

                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(sUrl);//PC端不需要编码
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        private void barLargeButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Forwards the training toolbar button to the presenter.
            this.Presenter.OnOpenTraining();
        }
    }
}
