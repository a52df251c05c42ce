/*
 * Hosts the main window of the toolbox, showing each opened tool as a page in one DevExpress tab
 * control. The presenter adds tool views with AddToolView, and each page is tagged with a
 * TabPageViewEntity holding the tool code and whether the view is disposed on close. Later
 * lookups, activation and closing all find pages through GetTabItem, which matches that stored
 * code and then compares the tool's open arguments. Closing runs through one private
 * CloseToolView, whether it starts from the presenter, the tab close button, a header double-click
 * or the header context menu. That last path relies on two fields set in MouseDown and read when
 * the menu opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Engine;
using XtraTab = DevExpress.XtraTab;

namespace Renrafen.ToolBox.Business.View
{
    internal class NewMainView : DevExpress.XtraEditors.XtraForm, IMainView, IViewBase
    {
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarStaticItem barCorpName;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripForTab;
        private System.Windows.Forms.ToolStripMenuItem tsMenuCloseTab;
        private System.Windows.Forms.Panel panel2;
        private XtraTab.XtraTabControl xtraTabCtl;
        private IMainPresenter _presenter;
        /// <summary>
        /// Set by a right-button press on a page header and cleared by any other press, so the
        /// context menu's Close item knows which page to close.
        /// </summary>
        private XtraTab.XtraTabPage _tabPageHeaderClicked = null;//鼠标在标签头部按下的那个标签项
        /// <summary>
        /// Armed together with _tabPageHeaderClicked and disarmed by the menu's Opening handler, so
        /// each header right-click allows exactly one menu.
        /// </summary>
        private bool _showContextMenuAfterHeaderClicked = false;
        private System.ComponentModel.IContainer components = null;

        public NewMainView( )
        {
            InitializeComponent( );
        }

        //////////////////////////方法扩展////////////////////////////
        private void pbAvatar_Paint( object sender , PaintEventArgs e )
        {
            // Clips the picture box to a rounded outline, recomputed on every paint so the clip
            // follows the control's current size.
            PictureBox _currentPictureBox = ( PictureBox ) sender;
            System.Drawing.Drawing2D.GraphicsPath _path = new System.Drawing.Drawing2D.GraphicsPath( );
            // The rectangle starts at -1,-1 and is one pixel wider than the control, pushing the
            // outline slightly past the left and right edges.
            System.Drawing.Rectangle _rect = new System.Drawing.Rectangle( -1 , -1 , _currentPictureBox.Width + 1 , _currentPictureBox.Height );
            _path = GetRoundedRectPath( _rect , 50 );
            _currentPictureBox.Region = new Region( _path );
        }
        /// <summary>
        /// Builds a closed path of four 90-degree arcs, one per corner, joined by the straight
        /// edges CloseFigure and the arc ends leave. Despite its name, radius is used as the corner
        /// diameter.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath( System.Drawing.Rectangle rect , int radius )
        {
            int _diameter = radius;
            System.Drawing.Rectangle _arcRect = new System.Drawing.Rectangle( rect.Location , new System.Drawing.Size( _diameter , _diameter ) );
            System.Drawing.Drawing2D.GraphicsPath _path = new System.Drawing.Drawing2D.GraphicsPath( );
            _path.AddArc( _arcRect , 185 , 90 );
            // Example with rect (-1,-1,201,100) and radius 50: the first arc box is at (-1,-1),
            // this moves it to X = 200 - 50 = 150, the next step to Y = 99 - 50 = 49, and the last
            // corner box is (-1,49) sized 52x52.
            _arcRect.X = rect.Right - _diameter;
            _path.AddArc( _arcRect , 275 , 90 );
            _arcRect.Y = rect.Bottom - _diameter;
            _path.AddArc( _arcRect , 356 , 90 );
            _arcRect.X = rect.Left;
            // The bottom-left arc box grows by two pixels in each direction, so that corner is
            // drawn slightly larger than the other three.
            _arcRect.Width += 2;
            _arcRect.Height += 2;
            _path.AddArc( _arcRect , 90 , 90 );
            _path.CloseFigure( );
            return _path;
        }






        /// <summary>
        /// 业务层实现类
        /// </summary>
        public IMainPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        /// <summary>
        /// 关闭一个工具对应的界面
        /// </summary>
        /// <param name="toolCode">工具代码</param>
        /// <param name="args">工具打开的参数</param>
        public void CloseToolView( string toolCode , params string[ ] args )
        {
            XtraTab.XtraTabPage _item = GetTabItem( toolCode , args );
            CloseToolView( _item );
        }


        public void ShowUseDialog( )
        {
            // Application.Run blocks until this form closes and makes the form the message loop's
            // main form, so closing it ends the loop.
            this.WindowState = FormWindowState.Maximized;

            Application.Run( this );
        }

        /// <summary>
        /// 初始化该界面
        /// </summary>
        /// <param name="noReadMsgCount">未读消息总数</param>
        /// <param name="ver">版本号</param>
        /// <param name="mainVer">是否为发布版本</param>
        /// <param name="backFile">皮肤文件</param>
        /// <param name="toolBoxIsOrder">是否正式号</param>
        /// <param name="exparydate">版本过期日期</param>
        /// <param name="exparyday">剩余天数</param>
        public void Initial( int noReadMsgCount , string ver , string mainVer , string backFile , bool toolBoxIsOrder , string exparydate , int exparyday )
        {
            // The skin file is read only when a path is given and the file exists; Image.FromFile
            // throws if the file is not a readable image.
            if ( !string.IsNullOrEmpty( backFile ) && System.IO.File.Exists( backFile ) )
            {
                Image _image = Image.FromFile( backFile );
                if ( _image != null )
                {
                }
            }

            this.Text = "" ;
            barCorpName.Caption = "示例科技有限公司版权所有";
            barStaticItem1.Caption = "版本号" + ver;
        }

        /// <summary>
        /// 增加一个工具界面
        /// </summary>
        /// <param name="toolView"></param>
        /// <param name="disposeWhenRemove">当该工具界面关闭时，是否对其调用Dispose方法释放其资源</param>
        public void AddToolView( ToolViewBase toolView , bool disposeWhenRemove )
        {
            // A null view is ignored, but a view without a Code is rejected, because every later
            // lookup matches pages by that code.
            if ( toolView == null )
                return;

            if ( string.IsNullOrEmpty( toolView.Code ) )
            {
                throw new Exception( "toolView参数的Code属性未赋值" );
            }

            TabPageViewEntity _entity = new TabPageViewEntity( );
            _entity.ToolCode = toolView.Code;
            _entity.NeedDispose = disposeWhenRemove;


            XtraTab.XtraTabPage _item = new XtraTab.XtraTabPage( );
            _item.Text = toolView.Caption;
            // The tag entity is what GetTabItem and CloseToolView read back. Pages without one are
            // never found by code and are not disposed on close.
            _item.Tag = _entity;

            _item.Controls.Add( toolView );

            toolView.Dock = DockStyle.Fill;

            toolView.Show( );

            // The page is appended after the existing pages but not selected; DisplayPage is
            // needed to bring it to the front.
            xtraTabCtl.TabPages.Add( _item );
        }

        /// <summary>
        /// 获取一个工具界面
        /// </summary>
        /// <param name="toolCode">工具代码</param>
        /// <param name="args">工具打开参数</param>
        /// <returns></returns>
        public ToolViewBase GetToolView( string toolCode , params string[ ] args )
        {
            if ( string.IsNullOrEmpty( toolCode ) )
                return null;

            // Leading and trailing spaces are dropped before matching, so " A " finds a page whose
            // tool code is "A".
            toolCode = toolCode.Trim( );
            XtraTab.XtraTabPage _item = GetTabItem( toolCode , args );

            if ( _item != null )
            {
                ToolViewBase _toolView = GetToolViewBaseFromTabItem( _item );

                if ( _toolView != null )
                {
                    return _toolView;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取当前标签页显示的工具界面
        /// </summary>
        /// <returns></returns>
        public ToolViewBase GetCurrentTool( )
        {
            // Returns the view on the selected page, or null when there is no selected page or
            // that page holds no ToolViewBase.
            XtraTab.XtraTabPage _item = xtraTabCtl.SelectedTabPage;

            if ( _item == null )
                return null;

            ToolViewBase _toolView = GetToolViewBaseFromTabItem( _item );

            if ( _toolView != null )
            {
                return _toolView;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 激活某已存在的工具界面
        /// </summary>
        /// <param name="toolCode">工具代码</param>
        /// <param name="toolName">新的标签名</param>
        /// <param name="args">工具打开参数</param>
        public void DisplayPage( string toolCode , string toolName , params string[ ] args )
        {
            if ( string.IsNullOrEmpty( toolCode ) )
                return;

            toolCode = toolCode.Trim( );

            XtraTab.XtraTabPage _tabPage = GetTabItem( toolCode , args );

            if ( _tabPage != null )
            {
                // The page is renamed only when it is not already selected. Example: with page A
                // selected, DisplayPage(A, "New") keeps A's old caption.
                if ( xtraTabCtl.SelectedTabPage != _tabPage )
                {
                    if ( !string.IsNullOrEmpty( toolName ) )
                        _tabPage.Text = toolName;

                    xtraTabCtl.SelectedTabPage = _tabPage;
                }
            }
        }

        /// <summary>
        /// Scales an image to the given height while keeping its aspect ratio. Example: 400x300 to
        /// height 60 gives width 60 / 300 * 400 = 80. The original image comes back for a null
        /// image, a non-positive height or a computed width of zero or less; null comes back after
        /// a logged exception.
        /// </summary>
        private Image SmallPic( Image oldPic , int newHeight )
        {
            int _newWidth = 0;
            Image m_img = null;
            Image.GetThumbnailImageAbort _callBack;

            if ( oldPic == null || newHeight <= 0 )
                return oldPic;

            try
            {
                _newWidth = DataConvert.ToInt( newHeight * 1.0 / oldPic.Height * oldPic.Width );

                if ( _newWidth <= 0 )
                {
                    return oldPic;
                }

                m_img = null;
                _callBack = new Image.GetThumbnailImageAbort( ThumbnailCallback );
                m_img = oldPic.GetThumbnailImage( _newWidth , newHeight , _callBack , IntPtr.Zero );
                return m_img;
            }
            catch ( Exception ex )
            {
                Log.WriteLog( "转换图片时出现异常，" , ex );
            }

            return null;
        }

        /// <summary>
        /// GetThumbnailImage requires an abort callback; returning false means the thumbnail is
        /// never aborted.
        /// </summary>
        private bool ThumbnailCallback( )
        {
            return false;
        }


        /// <summary>
        /// 获取某工具对应的内容界面
        /// </summary>
        /// <param name="toolCode">代码</param>
        /// <param name="args">工具打开的参数</param>
        /// <returns></returns>
        private XtraTab.XtraTabPage GetTabItem( string toolCode , string[ ] args )
        {
            if ( string.IsNullOrEmpty( toolCode ) )
                return null;

            string _toolCode = "";
            XtraTab.XtraTabPage _pageWaiting = null;//待打开的页面
            XtraTab.XtraTabPage _targetPage = null;//已存在的目标页面

            for ( int i = 0 ; i < xtraTabCtl.TabPages.Count ; i++ )
            {
                // Pages added without a TabPageViewEntity tag are skipped, so they never match any
                // code.
                TabPageViewEntity _entity = xtraTabCtl.TabPages[ i ].Tag as TabPageViewEntity;

                if ( _entity == null )
                    continue;

                _toolCode = _entity.ToolCode;

                if ( _toolCode == toolCode )
                {
                    ToolViewBase _toolView = GetToolViewBaseFromTabItem( xtraTabCtl.TabPages[ i ] );

                    if ( !_toolView.AllowSameCode )
                    {
                        _pageWaiting = xtraTabCtl.TabPages[ i ];
                    }

                    if ( IsRightToolView( _toolView , toolCode , args ) )
                    {
                        //本页面第一匹配
                        _targetPage = xtraTabCtl.TabPages[ i ];
                        break;
                    }
                }
            }

            if ( _targetPage != null )
            {
                return _targetPage;
            }
            else
            {
                return _pageWaiting;
            }
        }

        /// <summary>
        /// 从界面项中得到工具界面
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private ToolViewBase GetToolViewBaseFromTabItem( XtraTab.XtraTabPage item )
        {
            ToolViewBase _toolView = null;

            if ( item != null )
            {
                for ( int i = 0 ; i < item.Controls.Count ; i++ )
                {
                    if ( item.Controls[ i ] is ToolViewBase )
                    {
                        _toolView = item.Controls[ i ] as ToolViewBase;
                        break;
                    }
                }
            }

            return _toolView;
        }

        /// <summary>
        /// 判断给定的工具界面是否符合指定工具代码和参数两个条件
        /// </summary>
        /// <param name="toolView"></param>
        /// <param name="toolCode"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool IsRightToolView( ToolViewBase toolView , string toolCode , string[ ] args )
        {
            // The code must match exactly. Two empty argument sets count as equal whether each is
            // null or of length zero.
            if ( toolView == null || toolView.Code != toolCode )
                return false;

            if ( ( toolView.Args == null || toolView.Args.Length <= 0 ) &&
                ( args == null || args.Length <= 0 ) )
            {
                return true;
            }

            // Past the empty case, a null on one side against a non-empty other side fails, then
            // the lengths must match and each element must compare equal as strings, in order.
            if ( ( ( toolView.Args == null && args != null && args.Length > 0 )
                || ( toolView.Args != null && toolView.Args.Length > 0 && args == null ) )
                || toolView.Args.Length != args.Length )
                return false;

            for ( int i = 0 ; i < args.Length ; i++ )
            {
                if ( toolView.Args[ i ] != args[ i ] )
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 关闭一个工具界面
        /// </summary>
        /// <param name="item"></param>
        private void CloseToolView( XtraTab.XtraTabPage item )
        {
            if ( item == null )
                return;

            if ( item.Text == "起始页" )
            {
                return;
            }

            bool _cancel = false;
            ToolViewBase _toolView = GetToolViewBaseFromTabItem( item );

            if ( _toolView != null )
            {
                // A page without a tool view cannot cancel, so _cancel stays false and the page is
                // still removed.
                _toolView.CloseTool( false , out _cancel );

                if ( !_cancel )
                {
                    UploadFunUse( _toolView.Code , _toolView.Name );
                }
            }

            
            if ( !_cancel )
            {
                xtraTabCtl.TabPages.Remove( item );

                TabPageViewEntity _entity = item.Tag as TabPageViewEntity;

                if ( _entity != null )
                {
                    // Disposal is skipped when the page is already being disposed or is disposed,
                    // so a page is never disposed twice here.
                    if ( _entity.NeedDispose &&
                        ( !item.Disposing && !item.IsDisposed ) )
                    {
                        if ( _toolView != null )
                        {
                            // The view is detached from the page before being disposed, and the
                            // page from the tab control before its own disposal.
                            _toolView.Parent = null;
                            _toolView.Dispose( );
                        }

                        item.Parent = null;
                        item.Dispose( );
                    }
                }
            }
        }

        /// <summary>
        /// 上传功能使用情况统计
        /// </summary>
        /// <param name="toolCode"></param>
        private void UploadFunUse( string toolCode , string toolName )
        {
            // Reports one use of the tool with the login details held in GatherBaseInfo and the
            // current time; the response returned through the out parameter is not read.
            user.Analysis.SDK.Response.FunUseResponse _response = null;
            user.Analysis.SDK.ApiClient.UploadFunUse( ViewEntity.GatherBaseInfo.AdminName , ViewEntity.GatherBaseInfo.AdminPwd ,
                ViewEntity.GatherBaseInfo.LoginId , toolCode , toolName , 1 , "1" , DateTime.Now , true , out _response );
        }





        private void tsMenuCloseTab_Click( object sender , EventArgs e )
        {
            // Closes the page whose header was right-clicked, not the selected page, which can
            // differ.
            if ( _tabPageHeaderClicked != null )
            {
                CloseToolView( _tabPageHeaderClicked );
            }
        }

        private void xtraTabCtl_CloseButtonClick( object sender , EventArgs e )
        {
            // The close button acts on the selected page.
            XtraTab.XtraTabPage _item = xtraTabCtl.SelectedTabPage;

            if ( _item == null )
                return;

            CloseToolView( _item );
        }

        private void xtraTabCtl_MouseDoubleClick( object sender , MouseEventArgs e )
        {
            if ( e.Button == MouseButtons.Left )
            {
                // Only a left double-click that lands on a page header closes that page;
                // double-clicks in the page body do nothing here.
                XtraTab.ViewInfo.XtraTabHitInfo _info = xtraTabCtl.CalcHitInfo( e.Location );
                if ( _info.IsValid && _info.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader )
                {
                    CloseToolView( _info.Page );
                }
            }
        }


        private void contextMenuStripForTab_Opening( object sender , System.ComponentModel.CancelEventArgs e )
        {
            // The menu opens only right after a header right-click. Opening it clears the flag, so
            // a later opening without a new header press, such as a right-click in the page body,
            // is cancelled.
            if ( _tabPageHeaderClicked == null || !_showContextMenuAfterHeaderClicked )
            {
                e.Cancel = true;
            }
            else
            {
                _showContextMenuAfterHeaderClicked = false;
            }
        }

        private void xtraTabCtl_MouseDown( object sender , MouseEventArgs e )
        {
            if ( e.Button == MouseButtons.Right )
            {
                // A right press on a header records that page and arms the menu; any other press,
                // or a right press elsewhere, clears the recorded page.
                XtraTab.ViewInfo.XtraTabHitInfo _info = xtraTabCtl.CalcHitInfo( e.Location );
                if ( _info.IsValid && _info.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader )
                {
                    _tabPageHeaderClicked = _info.Page;
                    _showContextMenuAfterHeaderClicked = true;
                    return;
                }
            }
            _tabPageHeaderClicked = null;
        }

        private void btnSettings_Click( object sender , EventArgs e )
        {
            this.Presenter.OnSet( );
        }

        private void btnLog_Click( object sender , EventArgs e )
        {
            // The log file is taken from the application directory. Creating an empty file first
            // means the started process always has an existing file to open, even before anything
            // has been logged.
            String _path = AppConfig.CurrentDomainDirectory + "sysLog.txt";
            if ( !System.IO.File.Exists( _path ) )
            {
                System.IO.File.Create( _path ).Dispose( );
            }
            System.Diagnostics.Process _prc = new System.Diagnostics.Process( ) { StartInfo = { FileName = _path } };
            _prc.Start( );
        }

        private void NewMainView_Load( object sender , EventArgs e )
        {
        }

        private void NewMainView_FormClosing( object sender , FormClosingEventArgs e )
        {
        }

        protected override void Dispose( bool disposing )
        {
            // The container owns the components created with it in InitializeComponent, such as
            // the context menu and bar manager, so disposing it releases them.
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent( )
        {
            this.components = new System.ComponentModel.Container( );
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( NewMainView ) );
            this.contextMenuStripForTab = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.tsMenuCloseTab = new System.Windows.Forms.ToolStripMenuItem( );
            this.barManager1 = new DevExpress.XtraBars.BarManager( this.components );
            this.bar3 = new DevExpress.XtraBars.Bar( );
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem( );
            this.barCorpName = new DevExpress.XtraBars.BarStaticItem( );
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl( );
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl( );
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl( );
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl( );
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem( );
            this.xtraTabCtl = new XtraTab.XtraTabControl( );
            this.panel2 = new System.Windows.Forms.Panel( );
            this.contextMenuStripForTab.SuspendLayout( );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.barManager1 ) ).BeginInit( );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.xtraTabCtl ) ).BeginInit( );
            this.panel2.SuspendLayout( );
            this.SuspendLayout( );
            // 
            // contextMenuStripForTab
            // 
            this.contextMenuStripForTab.Items.AddRange( new System.Windows.Forms.ToolStripItem[ ] {
            this.tsMenuCloseTab} );
            this.contextMenuStripForTab.Name = "contextMenuStripForTab";
            this.contextMenuStripForTab.Size = new System.Drawing.Size( 101 , 26 );
            this.contextMenuStripForTab.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuStripForTab_Opening );
            // 
            // tsMenuCloseTab
            // 
            this.tsMenuCloseTab.Name = "tsMenuCloseTab";
            this.tsMenuCloseTab.Size = new System.Drawing.Size( 100 , 22 );
            this.tsMenuCloseTab.Text = "关闭";
            this.tsMenuCloseTab.Click += new System.EventHandler( this.tsMenuCloseTab_Click );
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange( new DevExpress.XtraBars.Bar[ ] {
            this.bar3} );
            this.barManager1.DockControls.Add( this.barDockControlTop );
            this.barManager1.DockControls.Add( this.barDockControlBottom );
            this.barManager1.DockControls.Add( this.barDockControlLeft );
            this.barManager1.DockControls.Add( this.barDockControlRight );
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange( new DevExpress.XtraBars.BarItem[ ] {
            this.barStaticItem1,
            this.barStaticItem2,
            this.barCorpName} );
            this.barManager1.MaxItemId = 3;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[ ] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barCorpName, DevExpress.XtraBars.BarItemPaintStyle.Caption)} );
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem1.Caption = "版本号 1.00";
            this.barStaticItem1.Id = 0;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barCorpName
            // 
            this.barCorpName.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barCorpName.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barCorpName.Id = 2;
            this.barCorpName.Name = "barCorpName";
            this.barCorpName.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barStaticItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem2.Id = 1;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItem2.Width = 600;
            // 
            // xtraTabCtl
            // 
            this.xtraTabCtl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xtraTabCtl.ContextMenuStrip = this.contextMenuStripForTab;
            this.xtraTabCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabCtl.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabCtl.Location = new System.Drawing.Point( 0 , 0 );
            this.xtraTabCtl.Name = "xtraTabCtl";
            this.xtraTabCtl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabCtl.Size = new System.Drawing.Size( 843 , 539 );
            this.xtraTabCtl.TabIndex = 0;
            this.xtraTabCtl.Text = "xtraTabControl1";
            this.xtraTabCtl.CloseButtonClick += new System.EventHandler( this.xtraTabCtl_CloseButtonClick );
            this.xtraTabCtl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.xtraTabCtl_MouseDoubleClick );
            this.xtraTabCtl.MouseDown += new System.Windows.Forms.MouseEventHandler( this.xtraTabCtl_MouseDown );
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add( this.xtraTabCtl );
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point( 0 , 0 );
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 843 , 539 );
            this.panel2.TabIndex = 1;
            // 
            // NewMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F , 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 843 , 562 );
            this.Controls.Add( this.panel2 );
            this.Controls.Add( this.barDockControlLeft );
            this.Controls.Add( this.barDockControlRight );
            this.Controls.Add( this.barDockControlBottom );
            this.Controls.Add( this.barDockControlTop );
            this.Icon = ( ( System.Drawing.Icon ) ( resources.GetObject( "$this.Icon" ) ) );
            this.MinimumSize = new System.Drawing.Size( 800 , 600 );
            this.Name = "NewMainView";
            this.Text = "NewMainView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.NewMainView_FormClosing );
            this.Load += new System.EventHandler( this.NewMainView_Load );
            this.contextMenuStripForTab.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.barManager1 ) ).EndInit( );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.xtraTabCtl ) ).EndInit( );
            this.panel2.ResumeLayout( false );
            this.ResumeLayout( false );
        }

    }

}
