/*
 * Hosts tool views as pages of a tab control inside the main window and passes toolbar,
 * header-panel and tray-icon actions on to Presenter. Each tool page carries a ToolOptions tag
 * holding the tool's code, and display, fetch and close all find pages again through
 * GetXtraTabPage by that code plus an argument list. Closing a page asks its view first, uploads a
 * usage record, removes the page and disposes it only when the tag's flag allows; when the last
 * page is gone the presenter is told. Closing the window asks the presenter whether to cancel,
 * exit or hide to the tray. ExitProgram closes every tool before ending the message loop that
 * ShowUseDialog started.
 */
using App.Main.Presentation;
using Configuration;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Properties;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ToolSettings;
using user.Analysis.SDK;
using user.Analysis.SDK.Response;

namespace ToolBoxMainWindow
{
    internal class MainForm : DevExpress.XtraEditors.XtraForm, IToolViewHost, IViewBase
    {

        #region 初始化|启动|停止

        /// <summary>
        /// form
        /// </summary>
        public MainForm()
        {
            // The designer controls must exist before the fields and icons below are set; the two
            // icon assignments replace the icons the designer loads from resources.
            InitializeComponent();

            this.isExiting = false;
            this.popupMenuMousePoint = new Point();
            this.moveTab = null;
            this.isTpClose = false;

            this.Icon = ToolServer.ToolBoxIcon;
            this.notifyIcon1.Icon = ToolServer.ToolBoxIcon;

            // The handler is attached here rather than in the designer code; it is how the
            // presenter learns that the tab control has become empty.
            xtpMain.ControlRemoved += new ControlEventHandler(xtraTabPage_ControlRemoved);
        }

        /// <summary>
        /// 当关闭一个工具后，检查是否全部关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void xtraTabPage_ControlRemoved(object sender, ControlEventArgs e)
        {
            // This also runs when ExitProgram or a close request empties the control, so
            // OnAllToolPageClosed can follow any page removal, not only a user close.
            if (xtpMain.TabPages.Count <= 0)
            {
                Presenter.OnAllToolPageClosed();
            }
        }


        /// <summary>
        /// 返回标签页底下的ToolView
        /// </summary>
        /// <param name="tp"></param>
        /// <returns></returns>
        private ToolViewBase GetToolView(DevExpress.XtraTab.XtraTabPage tp)
        {
            ToolViewBase toolView = null;

            if (tp != null)
            {
                // Only the first child that is a ToolViewBase counts; AddToolView puts exactly one
                // view on each page, so that is the page's tool.
                for (int i = 0; i < tp.Controls.Count; i++)
                {
                    if (tp.Controls[i] is ToolViewBase)
                    {
                        toolView = tp.Controls[i] as ToolViewBase;
                        break;
                    }
                }
            }

            return toolView;
        }

        /// <summary>
        /// 返回特定code,args的工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        private DevExpress.XtraTab.XtraTabPage GetXtraTabPage(string toolCode, string[] args)
        {
            if (string.IsNullOrEmpty(toolCode))
                return null;


            string code = "";
            DevExpress.XtraTab.XtraTabPage result = null;
            DevExpress.XtraTab.XtraTabPage result2 = null;

            // Pages are scanned in tab order. A page whose code and arguments both match wins at
            // once. Otherwise the last page with the same code whose view has AllowSameCode false
            // is used as a fallback. Example: pages A(code "x", args {"1"}) and B(code "x", args
            // {"2"}), both disallowing same code. A request for "x" with {"2"} returns B; a
            // request with {"3"} also returns B, because result2 is overwritten on every code
            // match.
            for (int i = 0; i < this.xtpMain.TabPages.Count; i++)
            {
                ToolOptions tag = this.xtpMain.TabPages[i].Tag as ToolOptions;
                // Pages without a ToolOptions tag were not added through AddToolView and are never
                // returned.
                if (tag == null)
                    continue;

                code = tag.GetLabel();
                if (code == toolCode)
                {
                    ToolViewBase toolView = GetToolView(this.xtpMain.TabPages[i]);

                    // When the view refuses duplicates of its code, any page with that code can
                    // serve the request, even if its arguments differ.
                    if(!toolView.AllowSameCode)
                        result2 = this.xtpMain.TabPages[i];

                    if (GetToolView(toolView, toolCode, args))
                    {
                        result = this.xtpMain.TabPages[i];
                        break;
                    }
                }


            }

            // An exact match is preferred over the fallback, and null means no page with this code
            // qualifies.
            if (result != null)
                return result;

            if (result2 != null)
                return result2;

            return null;
        }

        /// <summary>
        /// 判断当前工具是否是指定code,args
        /// </summary>
        /// <param name="toolView"></param>
        /// <param name="toolCode"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool GetToolView(ToolViewBase toolView, string toolCode, string[] args)
        {
            // The match needs the same code and an argument list that is equal element by element,
            // using ordinal string comparison.
            if (toolView == null || toolView.Code != toolCode)
                return false;

            // A null list and an empty list are treated as the same, so a tool opened with no
            // arguments matches a request that passes none, whichever form each side uses.
            if ((toolView.Args == null || toolView.Args.Length <= 0) && (args == null || args.Length <= 0))
            {
                return true;
            }

            if ((toolView.Args == null && args != null && args.Length > 0) ||
                (toolView.Args != null && toolView.Args.Length > 0 && args == null) ||
                (toolView.Args.Length != args.Length))
            {
                return false;
            }

            // At this point both lists have the same length. Example: {"a","b"} against {"a","b"}
            // gives true, and {"a","b"} against {"a","c"} fails at index 1.
            for (int i = 0; i < args.Length; i++)
            {
                if (toolView.Args[i] != args[i])
                    return false;
            }

            return true;
        }

        #endregion

        #region IToolBoxMainView 成员

        /// <summary>
        /// 主控制器
        /// </summary>
        public IMainPresenter Presenter { get; set; }

        /// <summary>
        /// 实始化以用户形式显示操作面板
        /// </summary>
        public void ShowUseDialog()
        {
            // The test button is hidden for normal use, and isExiting is reset so that the next
            // close request goes through the presenter again.
            btnTest.Visible = false;
            isExiting = false;
            this.WindowState = FormWindowState.Maximized;
            // Application.Run blocks here and runs the message loop on this form until
            // Application.ExitThread is called from ExitProgram or from an error handler.
            Application.Run(this);
        }

        /// <summary>
        /// 显示指定工具的标签页
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="title"></param>
        /// <param name="args"></param>
        public void DisplayPage(string toolCode, string title, params string[] args)
        {
            if (string.IsNullOrEmpty(toolCode))
                return;

            // The code is trimmed before lookup because pages are matched against their label by
            // exact equality.
            toolCode = toolCode.Trim();

            DevExpress.XtraTab.XtraTabPage tp = GetXtraTabPage(toolCode, args);
            // Nothing is created when no page matches. The title is changed only when the
            // selection actually moves, so displaying the page that is already selected leaves its
            // text alone.
            if (tp != null && xtpMain.SelectedTabPage != tp)
            {
                if (!string.IsNullOrEmpty(title))
                    tp.Text = title;

                this.xtpMain.SelectedTabPage = tp;
            }
        }

        /// <summary>
        /// 返回当前工具
        /// </summary>
        /// <returns></returns>
        public ToolViewBase GetCurrentTool()
        {
            DevExpress.XtraTab.XtraTabPage tp = this.xtpMain.SelectedTabPage;

            if (tp == null)
                return null;

            ToolViewBase toolView = GetToolView(tp);
            if (toolView != null)
                return toolView;

            return null;
        }

        /// <summary>
        /// 窗口大小调整
        /// </summary>
        private void FormResize()
        {
            // AutoScaleFactor differs from 1,1 when the form was scaled for a different font or
            // DPI than the one it was designed for.
            SizeF scale = this.AutoScaleFactor;
            if (scale != new SizeF(1, 1))
            {
                toolTabControlPanel.BackgroundImageLayout = ImageLayout.Stretch;
                // The header panel starts 239 pixels from the left edge, the same X as its
                // designer location, and fills the rest of the form's width.
                toolTabControlPanel.Left = 239;
                toolTabControlPanel.Width = this.Width - toolTabControlPanel.Left;
                // The panel height follows the main panel's Top, scaled. Example: with Top 66 and
                // a height scale of 1.25 it becomes 82, because the int cast truncates 82.5.
                toolTabControlPanel.Height = (int)(mainTabControlPanel.Top * scale.Height);
            }
            else
            {
                toolTabControlPanel.Width = this.Width - 239;
            }
        }

        /// <summary>
        /// 绑定参数数据
        /// </summary>
        /// <param name="gid"></param>
        /// <param name="loginName"></param>
        /// <param name="shopName"></param>
        public void Initial(int gid, string loginName, string shopName, string runImg, bool showShopName, string appTitle, int appWidth)
        {
            // A custom background is loaded only when the file exists; otherwise the designer's
            // banner background stays.
            if (!string.IsNullOrEmpty(runImg) && File.Exists(runImg))
            {
                Image img = Image.FromFile(runImg);
                if (img != null)
                {
                    this.toolTabControlPanel.BackgroundImage = img;
                }
            }
            // The layout is recomputed at once because the panel's background and size may have
            // just changed.
            FormResize();
            // gid is shown as text in the red counter label, and shopName is appended to a fixed
            // window title.
            this.runCount.Text = gid + "";
            this.runCount.ForeColor = Color.Red;
            this.Text = "示例软件公司   示例工具箱" + shopName;

            // The loginName argument is what is appended after the "V" in the status bar caption.
            this.lpVersion.Caption = "示例工具箱 V" + loginName;
        }

        /// <summary>
        /// 添加工具
        /// </summary>
        /// <param name="view"></param>
        /// <param name="isAutoDispose"></param>
        public void AddToolView(ToolViewBase view, bool isAutoDispose)
        {
            if (view == null)
                return;

            // Pages are found later only by this code, so a tool without one could never be
            // displayed, fetched or closed by code.
            if (string.IsNullOrEmpty(view.Code))
                throw new Exception("视图状态工具所在页编号不允许为空");

            ToolOptions tag = new ToolOptions();
            tag.SetLabel(view.Code);
            // The isAutoDispose value is kept in the tag's visible flag; CloseTabPageTabPage reads
            // it to decide whether the page and view are disposed after removal.
            tag.SetIsVisible(isAutoDispose);

            DevExpress.XtraTab.XtraTabPage tp = new DevExpress.XtraTab.XtraTabPage();
            tp.Text = view.Caption;
            tp.Tag = tag;
            // The tab image is the view's image scaled to 16 pixels high; MakeThumbnail may return
            // null, which leaves the tab without an image.
            tp.Image = MakeThumbnail(view.Img, 16);

            tp.Controls.Add(view);
            // The view is added to the page before docking so that Fill sizes it to the page.
            view.Dock = DockStyle.Fill;
            view.Show();

            xtpMain.TabPages.Add(tp);
        }

        /// <summary>
        /// 使图片变小
        /// </summary>
        /// <param name="ig"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private Image MakeThumbnail(Image ig, int height)
        {
            // A missing image or a non-positive height returns the input unchanged rather than
            // null.
            if (ig == null || height <= 0)
                return ig;

            try
            {
                // The width keeps the aspect ratio. Example: a 64x48 image at height 16 gives 16 /
                // 48 * 64 = 21.33, which DataConvert.ToInt turns into an integer width.
                int width = DataConvert.ToInt(height * 1d / ig.Height * ig.Width);
                if (width <= 0)
                    return ig;

                Image imgs = null;
                Image.GetThumbnailImageAbort imgCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                imgs = ig.GetThumbnailImage(width, height, imgCallback, (IntPtr)0);

                return imgs;
            }
            catch (Exception err)
            {
                // Any failure while making the thumbnail is logged and the method returns null
                // instead of the original image.
                Log.WriteLog("", err);
            }

            return null;
        }

        /// <summary>
        /// Passed to GetThumbnailImage as its abort callback; returning false lets the thumbnail
        /// always complete.
        /// </summary>
        private bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// 返回指点编号和参数的工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public ToolViewBase GetToolView(string toolCode, params string[] args)
        {
            if (string.IsNullOrEmpty(toolCode))
                return null;

            // The same trimming and lookup as DisplayPage, so both resolve to the same page for
            // the same code and arguments.
            toolCode = toolCode.Trim();

            DevExpress.XtraTab.XtraTabPage tp = GetXtraTabPage(toolCode, args);
            if (tp != null)
            {
                ToolViewBase toolView = GetToolView(tp);
                if (toolView != null)
                    return toolView;
            }

            return null;

        }

        public void CloseToolView(string toolCode, params string[] args)
        {
            // If no page matches, tp is null and CloseTabPageTabPage returns without doing
            // anything.
            DevExpress.XtraTab.XtraTabPage tp = GetXtraTabPage(toolCode, args);
            CloseTabPageTabPage(tp);
        }

        /// <summary>
        /// 请求记录功能使用日志
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="name"></param>
        private void RequestRecordFunUseLog(string toolCode, string name)
        {
            // The upload uses values read from ConfigTextStore together with the tool's code and
            // name, a count of 1, the "PC" source and the local time. The response that comes back
            // is not read, and any exception is left to the caller.
            FunUseResponse response = null;
            ApiClient.UploadFunUse(
                ConfigTextStore.ReadConfigTextA(),
                ConfigTextStore.ReadConfigTextB(),
                ConfigTextStore.GetActiveCount(),
                toolCode,
                name,
                1, "PC",
                DateTime.Now,
                true,
                out response);
        }

        #endregion

        #region 托盘菜单
        /// <summary>
        /// 测试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTest_Click(object sender, EventArgs e)
        {
            InfoDialog form = new InfoDialog();
            form.ShowDialog();
        }

        /// <summary>
        /// 窗体加载时使设置按钮获得焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            WindowsApi.SendMessage(this.btnSet.Handle, 7, IntPtr.Zero, null);
        }

        /// <summary>
        /// 退出系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmExit_Click(object sender, EventArgs e)
        {
            try
            {
                // The value returned by OnEixt is ignored here: choosing Exit from the tray menu
                // always goes on to ExitProgram, while a window close passes true and acts on the
                // result.
                Presenter.OnEixt(false);

                ExitProgram();
            }
            catch (Exception ex)
            {
                // If the presenter or a tool throws, the error is logged and the message loop is
                // still ended, so Exit always quits.
                Log.ErrorHandler("", ex);
                Application.ExitThread();
            }
        }

        /// <summary>
        /// 点击“显示主界面”菜单项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmDisplay_Click(object sender, EventArgs e)
        {
            Display(true);
        }

        #endregion

        /// <summary>
        /// 当用户关闭窗口时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ExitProgram sets isExiting before it ends the loop, so the FormClosing raised during
            // shutdown returns here and does not ask the presenter again.
            if (isExiting)
                return;

            try
            {
                // The presenter's answer picks the action: a negative value cancels the close, 0
                // exits the program, and any positive value cancels the close and hides the window
                // to the tray.
                int closeResult = Presenter.OnEixt(true);
                if (closeResult < 0)
                {
                    e.Cancel = true;
                    return;
                }

                if (closeResult == 0)
                {
                    ExitProgram();
                }
                else
                {
                    e.Cancel = true;
                    Display(false);
                }
            }
            catch (Exception ex)
            {
                Log.ErrorHandler("", ex);
                Application.ExitThread();
            }
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        private void ExitProgram()
        {
            // This must be set before any tool is closed or the thread is ended, so that the
            // FormClosing events raised during shutdown pass straight through.
            this.isExiting = true;

            ToolViewBase view = null;
            bool cancel = false;
            DevExpress.XtraTab.XtraTabPage tp = null;
            for (int i = 0; i < xtpMain.TabPages.Count; i++)
            {
                tp = xtpMain.TabPages[i];
                view = GetToolView(tp);
                if (view != null)
                {
                    try
                    {
                        // Each tool is closed with true and its cancel answer is ignored; an
                        // exception from one tool is logged so the remaining tools are still
                        // closed.
                        view.CloseTool(true, out cancel, new string[0]);
                    }
                    catch (Exception err)
                    {
                        Log.WriteLog("关闭工具“" + view.Caption + "”出错", err);
                    }
                }
            }

            Application.ExitThread();
        }

        /// <summary>
        /// 双击托盘图标，显示主界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Display(true);
        }

        /// <summary>
        /// 放回桌面
        /// </summary>
        private void Display(bool view)
        {
            // true restores the window through the native show-window call and puts it back on the
            // taskbar; false minimises it and removes it from the taskbar, leaving only the tray
            // icon.
            if (view)
            {
                this.ShowInTaskbar = true;
                WindowsApi.ShowWinow(this.Handle, WindowsApi.ShowWindowFlags.SW_RESTORE);
            }
            else
            {
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
            }
        }

        #region 按钮样式

        /// <summary>
        /// The designer wires this handler, and the MouseUp one below, to the tray icon, not to a
        /// button; the pointer position is captured on the right-button press.
        /// </summary>
        private void btnSkin_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                popupMenuMousePoint = Control.MousePosition;
            }
        }

        private void btnSkin_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The tray menu opens to the left when it would run past the right edge of the
                // primary screen's working area. Example: a working width of 1920, X = 1850 and a
                // menu width of 137 give 1987 > 1920, so it opens AboveLeft.
                if (popupMenuMousePoint.X + traySkinPopMenu.Width > Screen.PrimaryScreen.WorkingArea.Width)
                {
                    //向左
                    traySkinPopMenu.Show(popupMenuMousePoint, ToolStripDropDownDirection.AboveLeft);
                }
                else
                {
                    traySkinPopMenu.Show(popupMenuMousePoint, ToolStripDropDownDirection.AboveRight);
                }
            }
        }

        /// <summary>
        /// The message icon, the counter label, the time label and the task-count label all lead to
        /// the same presenter call.
        /// </summary>
        private void lblTaskCount_MouseClick(object sender, EventArgs e)
        {
            Presenter.OnViewMsg();
        }

        private void lblTime_Click(object sender, EventArgs e)
        {
            Presenter.OnViewMsg();
        }

        private void runCount_Click(object sender, EventArgs e)
        {
            Presenter.OnViewMsg();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            Presenter.OnViewMsg();
        }

        /// <summary>
        /// 帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnHelp_Click(object sender, EventArgs e)
        {
            Presenter.OnHelp();
        }

        /// <summary>
        /// 关于
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAbout_Click(object sender, EventArgs e)
        {
            Presenter.OnAbout();
        }

        /// <summary>
        /// 点击用户帮助按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            // The designer wires the help button's Click to this handler.
            Presenter.OnHelp();
        }

        /// <summary>
        /// 点击建议按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFeedback_Click(object sender, EventArgs e)
        {
            Presenter.OnAsk();
        }

        /// <summary>
        /// 切换界面风格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangeSkin_Click(object sender, EventArgs e)
        {
            Presenter.OnChangeSkin();
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSet_Click(object sender, EventArgs e)
        {
            Presenter.OnSet();
        }

        /// <summary>
        /// 开始页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Presenter.OnOpenStartPage();
        }

        /// <summary>
        /// 查找工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFindTool_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Presenter.OnOpenFindTool();
        }

        /// <summary>
        /// 点击打开设置页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenShopSet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Presenter.OnOpenShopSet();
        }
        #endregion

        #region 工具栏

        /// <summary>
        /// 主标签点击关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainTabControl_CloseButtonClick(object sender, EventArgs e)
        {
            // The close button in the header acts on the selected page, not on the page under the
            // pointer.
            DevExpress.XtraTab.XtraTabPage tp = this.xtpMain.SelectedTabPage;
            if (tp == null) return;

            CloseTabPageTabPage(tp);
        }

        private void toolTabControlPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// SizeChangeEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            FormResize();
        }

        #region 关闭tab

        /// <summary>
        /// 关闭工具标签页
        /// </summary>
        /// <param name="tp"></param>
        private void CloseTabPageTabPage(DevExpress.XtraTab.XtraTabPage tp)
        {
            // A null page is ignored, which lets callers pass the result of a lookup that found
            // nothing.
            if (tp == null)
                return;

            bool closeCancel = false;
            ToolViewBase toolView = GetToolView(tp);
            if (toolView != null)
            {
                // false asks the tool to close as a normal user close, and the tool can veto it
                // through closeCancel; pages without a view have nothing to ask and are always
                // removed.
                toolView.CloseTool(false, out closeCancel, new string[0]);

                if (!closeCancel)
                {
                    // Usage is uploaded only for closes that were not cancelled, using the view's
                    // Code and its control Name.
                    RequestRecordFunUseLog(toolView.Code, toolView.Name);
                }

            }

            if (!closeCancel)
            {
                // Removing the page from the tab control can leave it empty, and that case is
                // picked up by the ControlRemoved handler attached in the constructor.
                this.xtpMain.TabPages.Remove(tp);

                ToolOptions tag = tp.Tag as ToolOptions;

                // The page and view are disposed only if they were added with isAutoDispose true
                // and are not already being disposed; otherwise they are just detached and stay
                // usable.
                if (tag != null && tag.GetIsVisible() && !tp.Disposing && !tp.IsDisposed)
                {
                    if (toolView != null)
                    {
                        // The view is detached from the page before it is disposed, and the page
                        // is detached from its parent before its own Dispose.
                        toolView.Parent = null;
                        toolView.Dispose();
                    }
                    tp.Parent = null;
                    tp.Dispose();
                }
            }

        }

        #endregion

        #region 关闭指定的tab

        /// <summary>
        /// Set only by ExitProgram and cleared by ShowUseDialog; while true, FormClosing skips the
        /// presenter.
        /// </summary>
        bool isExiting;

        /// <summary>
        /// 记录点击标签的xy
        /// </summary>
        Point popupMenuMousePoint;
        /// <summary>
        /// The page whose header was last right-clicked; the "close this" menu item closes it, and
        /// it is cleared by any other mouse press on the tab control.
        /// </summary>
        DevExpress.XtraTab.XtraTabPage moveTab;
        /// <summary>
        /// Allows the tab context menu to open once per right-click on a header; the Opening
        /// handler resets it.
        /// </summary>
        bool isTpClose;

        /// <summary>
        /// 鼠标右键点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xtpMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Only a hit on a page header counts, so right-clicking inside a page's content
                // clears moveTab and the menu will not open.
                DevExpress.XtraTab.ViewInfo.XtraTabHitInfo info = xtpMain.CalcHitInfo(e.Location);
                if (info.IsValid && info.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader)
                {
                    moveTab = info.Page;
                    isTpClose = true;
                    return;
                }
            }

            moveTab = null;
        }

        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xtpMain_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                DevExpress.XtraTab.ViewInfo.XtraTabHitInfo info = xtpMain.CalcHitInfo(e.Location);
                // Double-clicking a header with the left button closes that page through the same
                // path as the close button, including the tool's veto.
                if (info.IsValid && info.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader)
                {
                    CloseTabPageTabPage(info.Page);
                }
            }
        }

        /// <summary>
        /// 点击了关闭标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmiCloseThis_Click(object sender, EventArgs e)
        {
            if (moveTab != null)
            {
                CloseTabPageTabPage(moveTab);
            }
        }

        /// <summary>
        /// 右键端标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu opens only directly after a right-click on a header; clearing the flag here
            // means a second Opening without a new header click is cancelled.
            if (moveTab == null || !isTpClose)
            {
                e.Cancel = true;
            }
            else
            {
                isTpClose = false;
            }
        }

        #endregion

        #endregion

        #region ToolboxMainView 成员

        private void linkOrderToolBox_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Presenter.OnOrderToolBox();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Presenter.OnLinkToRenrafen();
        }

        #endregion

        /// <summary>
        /// 打开日志文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnviromentVariableSetting_Click(object sender, System.EventArgs e)
        {
            // The log file and its folder are created when missing, so opening it with the shell
            // never fails on a missing file.
            string filename = Path.Combine(AppConfig.CurrentDomainDirectory, "_Logs", "GlobalError.txt");
            if (!File.Exists(filename))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filename));
                File.Create(filename).Close();
            }

            Process process = new Process();
            process.StartInfo.FileName = filename;
            process.Start();

        }

        /// <summary>
        /// 打开视频教程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenUseVedioLitTurial_Click(object sender, EventArgs e)
        {

            try
            {
                string url = "http://toolshop.example/?scene=taobao_shop";
                // The login sequence is added as the loginName query parameter; the designer wires
                // the banner picture's Click to this handler.
                url = UrlUtil.AddParmToUrl(url, "loginName", CurrentLoginUser.Sequence);
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
            catch (Exception ex)
            {
                // Failures building or opening the link are only logged, so the click does nothing
                // visible.
                Log.WriteLog(ex);
            }
        }

        private void btnSupport_Click(object sender, EventArgs e)
        {
            try
            {
                string url = "http://toolshop.example/support.htm";
                // Builds the support link the same way as the banner link, with the same loginName
                // parameter.
                url = UrlUtil.AddParmToUrl(url, "loginName", CurrentLoginUser.Sequence);
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 打开视频培训
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenTraining_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Presenter.OnOpenTraining();
        }


        protected override void Dispose(bool disposing)
        {
            // components holds the designer's tray icon, menus, bar manager and image list, so
            // disposing it frees those together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip traySkinPopMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmDisplay;
        private System.Windows.Forms.ToolStripMenuItem tsmExit;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barTools;
        private DevExpress.XtraBars.Bar barStatus;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarLargeButtonItem btnStartPage;
        private DevExpress.XtraBars.BarLargeButtonItem btnFindTool;
        private DevExpress.XtraBars.BarLargeButtonItem btnOpenShopSet;
        private DevExpress.XtraBars.BarStaticItem lpVersion;
        private DevExpress.XtraBars.BarStaticItem lblStatusInfo;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Bar barStatus2;
        private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repositoryItemZoomTrackBar1;
        private DevExpress.XtraBars.BarStaticItem lblStatusSpace;
        private DevExpress.XtraTab.XtraTabControl xtpMain;
        private DevExpress.XtraEditors.PanelControl mainTabControlPanel;
        private DevExpress.XtraEditors.PanelControl toolTabControlPanel;
        private DevExpress.XtraEditors.PictureEdit pictureBox2;
        private DevExpress.XtraEditors.SimpleButton btnSet;
        private DevExpress.XtraEditors.LabelControl lblTaskCount;
        private DevExpress.XtraEditors.LabelControl lblTime;
        private DevExpress.XtraEditors.SimpleButton btnHelp;
        private DevExpress.XtraEditors.LabelControl runCount;
        private DevExpress.XtraEditors.SimpleButton btnChangeSkin;
        private DevExpress.XtraEditors.SimpleButton btnTest;
        private DevExpress.XtraEditors.SimpleButton btnAbout;
        private DevExpress.XtraEditors.SimpleButton btnFeedback;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tmiCloseThis;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label lblContact;
        private DevExpress.XtraEditors.SimpleButton btnOpenLog;
        private System.Windows.Forms.PictureBox picBanner;
        private DevExpress.XtraEditors.SimpleButton btnSupport;
        private DevExpress.XtraBars.BarLargeButtonItem btnFindTool2;
        private DevExpress.XtraBars.BarLargeButtonItem btnOpenTraining;

        /// <summary>
        /// Lays out the toolbar and status bars, the tray icon and its menu, the tab control with
        /// its right-click menu, and the top header panel. All event handlers named in this class
        /// are attached here except ControlRemoved. Captions and names come from StringTable, and
        /// several handlers are shared by more than one control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.traySkinPopMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barTools = new DevExpress.XtraBars.Bar();
            this.btnStartPage = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnFindTool = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnOpenTraining = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnOpenShopSet = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.lpVersion = new DevExpress.XtraBars.BarStaticItem();
            this.lblStatusSpace = new DevExpress.XtraBars.BarStaticItem();
            this.lblStatusInfo = new DevExpress.XtraBars.BarStaticItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.repositoryItemZoomTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.barStatus2 = new DevExpress.XtraBars.Bar();
            this.xtpMain = new DevExpress.XtraTab.XtraTabControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmiCloseThis = new System.Windows.Forms.ToolStripMenuItem();
            this.mainTabControlPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnFeedback = new DevExpress.XtraEditors.SimpleButton();
            this.btnAbout = new DevExpress.XtraEditors.SimpleButton();
            this.btnTest = new DevExpress.XtraEditors.SimpleButton();
            this.btnChangeSkin = new DevExpress.XtraEditors.SimpleButton();
            this.runCount = new DevExpress.XtraEditors.LabelControl();
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            this.lblTime = new DevExpress.XtraEditors.LabelControl();
            this.lblTaskCount = new DevExpress.XtraEditors.LabelControl();
            this.btnSet = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox2 = new DevExpress.XtraEditors.PictureEdit();
            this.toolTabControlPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnSupport = new DevExpress.XtraEditors.SimpleButton();
            this.picBanner = new System.Windows.Forms.PictureBox();
            this.btnOpenLog = new DevExpress.XtraEditors.SimpleButton();
            this.lblContact = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btnFindTool2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.traySkinPopMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtpMain)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControlPanel)).BeginInit();
            this.mainTabControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabControlPanel)).BeginInit();
            this.toolTabControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.traySkinPopMenu;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetText2(90906))));
            this.notifyIcon1.Text = StringTable.GetText2(23778);
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            this.notifyIcon1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSkin_MouseDown);
            this.notifyIcon1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSkin_MouseUp);
            // 
            // traySkinPopMenu
            // 
            this.traySkinPopMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDisplay,
            this.tsmExit});
            this.traySkinPopMenu.Name = StringTable.GetText2(90940);
            this.traySkinPopMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.traySkinPopMenu.Size = new System.Drawing.Size(137, 48);
            // 
            // tsmDisplay
            // 
            this.tsmDisplay.Name = StringTable.GetText2(90976);
            this.tsmDisplay.Size = new System.Drawing.Size(136, 22);
            this.tsmDisplay.Text = StringTable.GetText2(91000);
            this.tsmDisplay.Click += new System.EventHandler(this.tsmDisplay_Click);
            // 
            // tsmExit
            // 
            this.tsmExit.Name = StringTable.GetText2(91014);
            this.tsmExit.Size = new System.Drawing.Size(136, 22);
            this.tsmExit.Text = StringTable.GetText2(91038);
            this.tsmExit.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barTools,
            this.barStatus});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnStartPage,
            this.btnFindTool,
            this.btnOpenShopSet,
            this.lpVersion,
            this.lblStatusInfo,
            this.lblStatusSpace,
            this.btnOpenTraining});
            this.barManager1.MaxItemId = 10;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemZoomTrackBar1});
            this.barManager1.StatusBar = this.barStatus;
            // 
            // barTools
            // 
            this.barTools.Appearance.Options.UseTextOptions = true;
            this.barTools.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.barTools.BarName = StringTable.GetText2(91046);
            this.barTools.DockCol = 0;
            this.barTools.DockRow = 0;
            this.barTools.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnStartPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFindTool),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenTraining),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenShopSet)});
            this.barTools.OptionsBar.AllowQuickCustomization = false;
            this.barTools.OptionsBar.DrawDragBorder = false;
            this.barTools.Text = StringTable.GetText2(91046);
            // 
            // btnStartPage
            // 
            this.btnStartPage.Caption = StringTable.GetText2(85510);
            this.btnStartPage.Id = 0;
            this.btnStartPage.LargeGlyph = Resources.StartPageIcon;
            this.btnStartPage.MinSize = new System.Drawing.Size(60, 60);
            this.btnStartPage.Name = StringTable.GetText2(91060);
            this.btnStartPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStartPage_ItemClick);
            // 
            // btnFindTool
            // 
            this.btnFindTool.Caption = StringTable.GetText2(85486);
            this.btnFindTool.Id = 1;
            this.btnFindTool.LargeGlyph = Resources.查找;
            this.btnFindTool.MinSize = new System.Drawing.Size(60, 60);
            this.btnFindTool.Name = StringTable.GetText2(91096);
            this.btnFindTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFindTool_ItemClick);
            // 
            // btnOpenTraining
            // 
            this.btnOpenTraining.Caption = StringTable.GetText2(29614);
            this.btnOpenTraining.Id = 9;
            this.btnOpenTraining.LargeGlyph = Resources.视频教程;
            this.btnOpenTraining.MinSize = new System.Drawing.Size(60, 60);
            this.btnOpenTraining.Name = StringTable.GetText2(91130);
            this.btnOpenTraining.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenTraining_ItemClick);
            // 
            // btnOpenShopSet
            // 
            this.btnOpenShopSet.Caption = StringTable.GetText2(85498);
            this.btnOpenShopSet.Id = 2;
            this.btnOpenShopSet.LargeGlyph = Resources.配置;
            this.btnOpenShopSet.MinSize = new System.Drawing.Size(60, 60);
            this.btnOpenShopSet.Name = StringTable.GetText2(91172);
            this.btnOpenShopSet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenShopSet_ItemClick);
            // 
            // barStatus
            // 
            this.barStatus.Appearance.Image = Resources.StatusBarBackground;
            this.barStatus.Appearance.Options.UseImage = true;
            this.barStatus.BarName = StringTable.GetText2(91204);
            this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lpVersion),
            new DevExpress.XtraBars.LinkPersistInfo(this.lblStatusSpace),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.lblStatusInfo, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.UseWholeRow = true;
            this.barStatus.Text = StringTable.GetText2(91204);
            // 
            // lpVersion
            // 
            this.lpVersion.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lpVersion.Caption = StringTable.GetText2(91228);
            this.lpVersion.Id = 3;
            this.lpVersion.Name = StringTable.GetText2(91252);
            this.lpVersion.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lblStatusSpace
            // 
            this.lblStatusSpace.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.lblStatusSpace.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblStatusSpace.Id = 8;
            this.lblStatusSpace.Name = StringTable.GetText2(91284);
            this.lblStatusSpace.TextAlignment = System.Drawing.StringAlignment.Near;
            this.lblStatusSpace.Width = 600;
            // 
            // lblStatusInfo
            // 
            this.lblStatusInfo.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblStatusInfo.Caption = StringTable.GetText2(91316);
            this.lblStatusInfo.Id = 4;
            this.lblStatusInfo.Name = StringTable.GetText2(91360);
            this.lblStatusInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetText2(91392))));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, StringTable.GetText2(91440));
            this.imageList1.Images.SetKeyName(1, StringTable.GetText2(91480));
            this.imageList1.Images.SetKeyName(2, StringTable.GetText2(91510));
            this.imageList1.Images.SetKeyName(3, StringTable.GetText2(91540));
            this.imageList1.Images.SetKeyName(4, StringTable.GetText2(91568));
            this.imageList1.Images.SetKeyName(5, StringTable.GetText2(91602));
            this.imageList1.Images.SetKeyName(6, StringTable.GetText2(91644));
            // 
            // repositoryItemZoomTrackBar1
            // 
            this.repositoryItemZoomTrackBar1.Name = StringTable.GetText2(91704);
            this.repositoryItemZoomTrackBar1.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            // 
            // barStatus2
            // 
            this.barStatus2.Appearance.Options.UseImage = true;
            this.barStatus2.BarName = StringTable.GetText2(91204);
            this.barStatus2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatus2.DockCol = 0;
            this.barStatus2.DockRow = 0;
            this.barStatus2.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.lblStatusInfo, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.barStatus2.OptionsBar.AllowQuickCustomization = false;
            this.barStatus2.OptionsBar.DrawDragBorder = false;
            this.barStatus2.OptionsBar.UseWholeRow = true;
            this.barStatus2.Text = StringTable.GetText2(91204);
            // 
            // xtpMain
            // 
            this.xtpMain.ContextMenuStrip = this.contextMenuStrip;
            this.xtpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtpMain.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.xtpMain.HeaderButtons = DevExpress.XtraTab.TabButtons.Close | DevExpress.XtraTab.TabButtons.Default;
            this.xtpMain.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
            this.xtpMain.Location = new System.Drawing.Point(3, 3);
            this.xtpMain.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.xtpMain.Name = StringTable.GetText2(86962);
            this.xtpMain.Size = new System.Drawing.Size(969, 600);
            this.xtpMain.TabIndex = 6;
            this.xtpMain.Text = StringTable.GetText2(86986);
            this.xtpMain.CloseButtonClick += new System.EventHandler(this.mainTabControl_CloseButtonClick);
            this.xtpMain.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtpMain_MouseDoubleClick);
            this.xtpMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtpMain_MouseDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiCloseThis});
            this.contextMenuStrip.Name = StringTable.GetText2(91762);
            this.contextMenuStrip.Size = new System.Drawing.Size(101, 26);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // tmiCloseThis
            // 
            this.tmiCloseThis.Name = StringTable.GetText2(91810);
            this.tmiCloseThis.Size = new System.Drawing.Size(100, 22);
            this.tmiCloseThis.Text = StringTable.GetText2(86082);
            this.tmiCloseThis.Click += new System.EventHandler(this.tmiCloseThis_Click);
            // 
            // mainTabControlPanel
            // 
            this.mainTabControlPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainTabControlPanel.Controls.Add(this.xtpMain);
            this.mainTabControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControlPanel.Location = new System.Drawing.Point(0, 66);
            this.mainTabControlPanel.Name = StringTable.GetText2(88298);
            this.mainTabControlPanel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.mainTabControlPanel.Size = new System.Drawing.Size(972, 603);
            this.mainTabControlPanel.TabIndex = 7;
            // 
            // btnFeedback
            // 
            this.btnFeedback.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnFeedback.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFeedback.Location = new System.Drawing.Point(506, 9);
            this.btnFeedback.Name = StringTable.GetText2(91842);
            this.btnFeedback.Size = new System.Drawing.Size(44, 23);
            this.btnFeedback.TabIndex = 22;
            this.btnFeedback.Text = StringTable.GetText2(91858);
            this.btnFeedback.Click += new System.EventHandler(this.btnFeedback_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAbout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAbout.Location = new System.Drawing.Point(603, 9);
            this.btnAbout.Name = StringTable.GetText2(91866);
            this.btnAbout.Size = new System.Drawing.Size(44, 23);
            this.btnAbout.TabIndex = 23;
            this.btnAbout.Text = StringTable.GetText2(91886);
            this.btnAbout.Click += new System.EventHandler(this.BtnAbout_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(23, 4);
            this.btnTest.Name = StringTable.GetText2(91894);
            this.btnTest.Size = new System.Drawing.Size(51, 20);
            this.btnTest.TabIndex = 20;
            this.btnTest.Text = StringTable.GetText2(91920);
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnChangeSkin
            // 
            this.btnChangeSkin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnChangeSkin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChangeSkin.Location = new System.Drawing.Point(365, 9);
            this.btnChangeSkin.Name = StringTable.GetText2(91928);
            this.btnChangeSkin.Size = new System.Drawing.Size(44, 23);
            this.btnChangeSkin.TabIndex = 24;
            this.btnChangeSkin.Text = StringTable.GetText2(91946);
            this.btnChangeSkin.Click += new System.EventHandler(this.btnChangeSkin_Click);
            // 
            // runCount
            // 
            this.runCount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.runCount.Appearance.ForeColor = System.Drawing.Color.Red;
            this.runCount.Appearance.Options.UseForeColor = true;
            this.runCount.Appearance.Options.UseTextOptions = true;
            this.runCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.runCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.runCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.runCount.Location = new System.Drawing.Point(413, 40);
            this.runCount.Name = StringTable.GetText2(91954);
            this.runCount.Size = new System.Drawing.Size(23, 14);
            this.runCount.TabIndex = 18;
            this.runCount.Text = StringTable.GetText2(23594);
            this.runCount.Click += new System.EventHandler(this.runCount_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.Location = new System.Drawing.Point(555, 9);
            this.btnHelp.Name = StringTable.GetText2(91992);
            this.btnHelp.Size = new System.Drawing.Size(44, 23);
            this.btnHelp.TabIndex = 25;
            this.btnHelp.Text = StringTable.GetText2(92010);
            this.btnHelp.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // lblTime
            // 
            this.lblTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblTime.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblTime.Appearance.Options.UseForeColor = true;
            this.lblTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTime.Location = new System.Drawing.Point(433, 39);
            this.lblTime.Name = StringTable.GetText2(52650);
            this.lblTime.Size = new System.Drawing.Size(5, 14);
            this.lblTime.TabIndex = 17;
            this.lblTime.Text = StringTable.GetText2(1628);
            this.lblTime.Click += new System.EventHandler(this.lblTime_Click);
            // 
            // lblTaskCount
            // 
            this.lblTaskCount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblTaskCount.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblTaskCount.Appearance.Options.UseForeColor = true;
            this.lblTaskCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTaskCount.Location = new System.Drawing.Point(386, 39);
            this.lblTaskCount.Name = StringTable.GetText2(52760);
            this.lblTaskCount.Size = new System.Drawing.Size(29, 14);
            this.lblTaskCount.TabIndex = 16;
            this.lblTaskCount.Text = StringTable.GetText2(92018);
            this.lblTaskCount.Click += new System.EventHandler(this.lblTaskCount_MouseClick);
            // 
            // btnSet
            // 
            this.btnSet.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSet.Location = new System.Drawing.Point(414, 9);
            this.btnSet.Name = StringTable.GetText2(92028);
            this.btnSet.Size = new System.Drawing.Size(38, 23);
            this.btnSet.TabIndex = 21;
            this.btnSet.Text = StringTable.GetText2(92044);
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.EditValue = Resources.MessageIcon;
            this.pictureBox2.Location = new System.Drawing.Point(365, 39);
            this.pictureBox2.Name = StringTable.GetText2(85986);
            this.pictureBox2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBox2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureBox2.Size = new System.Drawing.Size(18, 19);
            this.pictureBox2.TabIndex = 15;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // toolTabControlPanel
            // 
            this.toolTabControlPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.toolTabControlPanel.Appearance.Options.UseBackColor = true;
            this.toolTabControlPanel.BackgroundImage = Resources.TopBannerBackground;
            this.toolTabControlPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolTabControlPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.toolTabControlPanel.Controls.Add(this.btnSupport);
            this.toolTabControlPanel.Controls.Add(this.picBanner);
            this.toolTabControlPanel.Controls.Add(this.btnOpenLog);
            this.toolTabControlPanel.Controls.Add(this.lblContact);
            this.toolTabControlPanel.Controls.Add(this.linkLabel1);
            this.toolTabControlPanel.Controls.Add(this.pictureBox2);
            this.toolTabControlPanel.Controls.Add(this.btnSet);
            this.toolTabControlPanel.Controls.Add(this.lblTaskCount);
            this.toolTabControlPanel.Controls.Add(this.lblTime);
            this.toolTabControlPanel.Controls.Add(this.btnHelp);
            this.toolTabControlPanel.Controls.Add(this.runCount);
            this.toolTabControlPanel.Controls.Add(this.btnChangeSkin);
            this.toolTabControlPanel.Controls.Add(this.btnTest);
            this.toolTabControlPanel.Controls.Add(this.btnAbout);
            this.toolTabControlPanel.Controls.Add(this.btnFeedback);
            this.toolTabControlPanel.Location = new System.Drawing.Point(239, 0);
            this.toolTabControlPanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.toolTabControlPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.toolTabControlPanel.Name = StringTable.GetText2(92052);
            this.toolTabControlPanel.Size = new System.Drawing.Size(732, 66);
            this.toolTabControlPanel.TabIndex = 5;
            this.toolTabControlPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.toolTabControlPanel_Paint);
            // 
            // btnSupport
            // 
            this.btnSupport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSupport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupport.Location = new System.Drawing.Point(652, 9);
            this.btnSupport.Name = StringTable.GetText2(92084);
            this.btnSupport.Size = new System.Drawing.Size(44, 23);
            this.btnSupport.TabIndex = 35;
            this.btnSupport.Text = StringTable.GetText2(92110);
            this.btnSupport.Click += new System.EventHandler(this.btnSupport_Click);
            // 
            // picBanner
            // 
            this.picBanner.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picBanner.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBanner.ImageLocation = StringTable.GetText2(92118);
            this.picBanner.Location = new System.Drawing.Point(94, 4);
            this.picBanner.Name = StringTable.GetText2(92202);
            this.picBanner.Size = new System.Drawing.Size(252, 50);
            this.picBanner.TabIndex = 34;
            this.picBanner.TabStop = false;
            this.picBanner.Click += new System.EventHandler(this.btnOpenUseVedioLitTurial_Click);
            // 
            // btnOpenLog
            // 
            this.btnOpenLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOpenLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenLog.Location = new System.Drawing.Point(458, 9);
            this.btnOpenLog.Name = StringTable.GetText2(92228);
            this.btnOpenLog.Size = new System.Drawing.Size(44, 23);
            this.btnOpenLog.TabIndex = 33;
            this.btnOpenLog.Text = StringTable.GetText2(92258);
            this.btnOpenLog.Click += new System.EventHandler(this.EnviromentVariableSetting_Click);
            // 
            // lblContact
            // 
            this.lblContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblContact.AutoSize = true;
            this.lblContact.ForeColor = System.Drawing.Color.Black;
            this.lblContact.Location = new System.Drawing.Point(465, 40);
            this.lblContact.Name = StringTable.GetText2(85678);
            this.lblContact.Size = new System.Drawing.Size(175, 14);
            this.lblContact.TabIndex = 32;
            this.lblContact.Text = StringTable.GetText2(92266);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(640, 40);
            this.linkLabel1.Name = StringTable.GetText2(92298);
            this.linkLabel1.Size = new System.Drawing.Size(55, 14);
            this.linkLabel1.TabIndex = 31;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = StringTable.GetText2(92320);
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btnFindTool2
            // 
            this.btnFindTool2.Caption = StringTable.GetText2(85486);
            this.btnFindTool2.Id = 1;
            this.btnFindTool2.LargeGlyph = Resources.FindToolIcon;
            this.btnFindTool2.MinSize = new System.Drawing.Size(60, 60);
            this.btnFindTool2.Name = StringTable.GetText2(92332);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 692);
            this.Controls.Add(this.mainTabControlPanel);
            this.Controls.Add(this.toolTabControlPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetText2(52846))));
            this.MinimumSize = new System.Drawing.Size(980, 700);
            this.Name = StringTable.GetText2(92374);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.GetText2(92394);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.traySkinPopMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtpMain)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControlPanel)).EndInit();
            this.mainTabControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabControlPanel)).EndInit();
            this.toolTabControlPanel.ResumeLayout(false);
            this.toolTabControlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBanner)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
