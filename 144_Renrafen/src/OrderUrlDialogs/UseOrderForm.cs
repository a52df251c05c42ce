/*
 * Shows a modal order prompt that either loads an order page in an embedded browser or shows a
 * local message panel with buttons and an advert image. A presenter calls ShowUseDialog, which
 * resets per-show state, fills the texts, picks the tab and blocks in ShowDialog until HideDialog
 * runs. HideDialog is reached from a button, the advert, a browser new-window or the close box.
 * The browser's DocumentComplete and a 15-second timer decide whether the web page stays or the
 * form falls back to the message tab. Afterwards, HasClickOrder tells the caller whether the user
 * went on to an order action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.Web;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

using App.OrderServicePresentation;

namespace OrderUrlDialogs
{
	/// <summary>
	/// 提示框订单页(内部包含浏览器控件)
	/// </summary>
	internal class UseOrderForm : DevExpress.XtraEditors.XtraForm, ClickOrderView.IClickOrderView, IViewBase
{
    /// <summary>
    /// Order number from the last ShowUseDialog call. The two order handlers pass it to the
    /// presenter, and it is appended to the browser URL.
    /// </summary>
    private string _orderSn = null;
    /// <summary>
    /// Set true by every path that opens an order or link, and false on cancel. It is reset at the
    /// start of each ShowUseDialog.
    /// </summary>
    private bool _hasClickOrder = false;
    /// <summary>
    /// True once a page whose URL contains the marker text has finished loading. timer_Tick reads
    /// it to decide whether to fall back to the message tab.
    /// </summary>
    private bool isActiveXOk = false;
    private bool exceptionLocationCancel = false;
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.LabelControl lblProductName;
    private DevExpress.XtraEditors.MemoEdit txtShowMsg;
    private DevExpress.XtraEditors.SimpleButton lblBtnLeft;
    private DevExpress.XtraEditors.SimpleButton lblBtnRight;
    private DevExpress.XtraEditors.SimpleButton btnBrowser;
    private System.Windows.Forms.PictureBox PicBrowser;
    private System.Windows.Forms.Label lblExplorer;
    private System.Windows.Forms.Label lblBtnMsgLeft;
    private System.Windows.Forms.PictureBox picAdvertisement;
    private DevExpress.XtraTab.XtraTabControl xtraTabControl;
    private DevExpress.XtraTab.XtraTabPage tp1;
    private DevExpress.XtraTab.XtraTabPage tp2;
    private System.Windows.Forms.Timer timer;
    private DevExpress.XtraEditors.GroupControl grpMain;
    private csExWB.cEXWB cexwb;

    public UseOrderForm()
    {
        InitializeComponent();
        this.Icon = ToolServer.ToolBoxIcon;
        // Both browser events drive the form. DocumentComplete decides whether the page is
        // accepted, and NewWindow3 turns pop-ups into default-browser launches.
        cexwb.DocumentComplete += new csExWB.DocumentCompleteEventHandler(cexwb_DocumentComplete);
        cexwb.NewWindow3 += new csExWB.NewWindow3EventHandler(cexwb_NewWindow3);
        // 15000 ms, so a page not accepted 15 seconds after a non-matching load falls back to the
        // message tab. ShowUseDialog sets the same value again.
        timer.Interval = 15000;
    }

    /// <summary>
    /// 浏览器打开新窗口时改用默认浏览器打开
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void cexwb_NewWindow3(object sender, csExWB.NewWindow3EventArgs e)
    {
        // Every new window is suppressed. Only URLs containing the marker text are handed to the
        // default browser; all others are dropped without any action.
        e.Cancel = true;
        if (e.url != null && e.url.IndexOf(Resources2.StringTable.GetText2(86052)) >= 0)
        {
            _hasClickOrder = true;
            string url = e.url;
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            HideDialog();
        }
    }

    /// <summary>
    /// 页面加载完成
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void cexwb_DocumentComplete(object sender, csExWB.DocumentCompleteEventArgs e)
    {
        // Uses the same marker text as cexwb_NewWindow3. Any other completed load starts the timer
        // instead, and a later matching load sets isActiveXOk before the tick arrives.
        if (e.url != null && e.url.IndexOf(Resources2.StringTable.GetText2(86052)) >= 0)
        {
            xtraTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            isActiveXOk = true;
            // The form was made TopMost while navigating. Once the page is accepted it drops that
            // and hands keyboard focus to the browser through three calls.
            this.TopMost = false;
            cexwb.Select();
            cexwb.Focus();
            cexwb.SetFocus();
        }
        else
        {
            timer.Enabled = true;
        }
    }

    /// <summary>
    /// 移除浏览器控件并隐藏窗体
    /// </summary>
    private void HideDialog()
    {
        // The browser is detached from the form on every hide. ShowUseDialog puts it back on tp1,
        // so any other path that shows this form must reattach it first. The modal dialog is
        // ended through DialogResult, which re-enables its owner (Hide leaves it disabled on Mono).
        cexwb.Parent = null;
        this.DialogResult = DialogResult.Cancel;
    }

    #region IClickOrderView 成员

    public IClickOrderPresenter Presenter { get; set; }

    /// <summary>
    /// 是否点击了订单业务的流程
    /// </summary>
    public bool HasClickOrder
    {
        get
        {
            return _hasClickOrder;
        }
    }

    /// <summary>
    /// Returns at once on a null model without showing anything. Otherwise it blocks in ShowDialog
    /// until HideDialog sets DialogResult, so callers read HasClickOrder after it returns.
    /// </summary>
    public void ShowUseDialog(OrderInfo model)
    {
        if (model == null)

        {
            return;
        }
        try
        {
            // Reattaches the browser that HideDialog detached. It then clears all per-show state,
            // so a previous show's timer, flags or order number cannot carry into this one.
            cexwb.Parent = this.tp1;
            timer.Interval = 15000;
            timer.Enabled = false;
            isActiveXOk = false;
            exceptionLocationCancel = false;
            _hasClickOrder = false;
            _orderSn = model.GetOrderSn();

            lblProductName.Text = model.Title;
            this.txtShowMsg.Text = model.GetPromptText();
            var prompt = lblProductName.Text;
            // The right button's text follows the title. A title containing the first lookup text
            // reuses that text, one containing the second gets 继续验货, and anything else gets 继续修改.
            // The first match wins.
            if (prompt.IndexOf(Resources2.StringTable.GetText2(28284)) >= 0)
            {
                this.lblBtnRight.Text = Resources2.StringTable.GetText2(28284);
            }
            else if (prompt.IndexOf(Resources2.StringTable.GetText2(21704)) >= 0)
            {
                this.lblBtnRight.Text = "继续验货";
            }
            else
            {
                this.lblBtnRight.Text = "继续修改";
            }
            //京东
            if (model.IsJDPrompt())
            {
                this.btnBrowser.Visible = true;
                this.PicBrowser.Visible = true;
                this.lblExplorer.Visible = true;
            }
            else
            {
                btnBrowser.Visible = false;
                PicBrowser.Visible = false;
                lblExplorer.Visible = false;
            }
            // A title containing this lookup text adds three lines to the message and moves the
            // left button to x=177. The else branch puts it back at x=6, so each show sets the
            // position explicitly.
            if (lblProductName.Text.IndexOf(Resources2.StringTable.GetText2(84726)) >= 0)//旺旺通知
            {
                txtShowMsg.Text = txtShowMsg.Text + System.Environment.NewLine + System.Environment.NewLine + Resources2.StringTable.GetText2(86090) + System.Environment.NewLine + Resources2.StringTable.GetText2(86104) + System.Environment.NewLine + Resources2.StringTable.GetText2(86164);
                this.lblBtnLeft.Text = "点击与买家聊天";
                this.lblBtnLeft.Left = 177;
                this.Text = "旺旺消息";
                lblBtnMsgLeft.Visible = true;
                lblExplorer.Visible = false;
                PicBrowser.Visible = true;
            }
            else
            {
                this.lblBtnLeft.Left = 6;
                this.lblBtnLeft.Text = "进入我的灵动";
                this.Text = "订单验货";
                lblBtnMsgLeft.Visible = false;
            }

            // Runs after the previous block, so for a title matching this text the window title
            // ends as 错误 and the left button is hidden, overriding what was set above.
            if (lblProductName.Text.IndexOf(Resources2.StringTable.GetText2(21704)) >= 0)
            {
                lblBtnMsgLeft.Visible = false;
                lblExplorer.Visible = false;
                lblBtnLeft.Visible = false;
                this.Text = "错误";
            }
            else
            {
                lblBtnLeft.Visible = true;
            }
            LoadAdvertisement();
       
            // Titles matching any of these four texts go straight to the message tab tp2 without
            // loading a page. All others load the order page on tp1, and the tab header is hidden
            // either way.
            if (lblProductName.Text.IndexOf(Resources2.StringTable.GetText2(84726)) >= 0 || lblProductName.Text.IndexOf(Resources2.StringTable.GetText2(21704)) >= 0 || lblProductName.Text.IndexOf("宝贝详情") >= 0 || lblProductName.Text.IndexOf("买家信息") >= 0)
            {
                xtraTabControl.SelectedTabPage = xtraTabControl.TabPages[1];
                xtraTabControl.ShowTabHeader =  DevExpress.Utils.DefaultBoolean.False;
            }
            else
            {

                xtraTabControl.SelectedTabPage = xtraTabControl.TabPages[0];
                xtraTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                // Example: for order number 123 the URL is the lookup prefix followed by
                // 123&promptId=<user sequence>&isOk=1&mac=<URL-encoded MAC>.
                var url = Resources2.StringTable.GetText2(86330) + _orderSn + "&promptId=" + CurrentLoginUser.Sequence + "&isOk=1&mac=" + HttpUtility.UrlEncode(Renrafen.ApiClient.MacGetter.GetMacAddress());
                url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url);
                cexwb.Navigate2(url);
                // TopMost keeps the form in front while the page loads. cexwb_DocumentComplete or
                // timer_Tick clear it.
                this.TopMost = true;
            }
            this.ShowDialog();
        }
        catch (Exception ex)
        {
            // Any exception while preparing or showing is only logged. The caller then sees
            // whatever HasClickOrder holds at that point.
            Renrafen.CommonUtil.Log.WriteLog("查看灵动没有此单提示异常", ex);
        }
    }

    private void LoadAdvertisement()
    {
        // Appending "" turns a null config value into an empty string. One IsNullOrEmpty check
        // then covers both missing and blank settings, which fall back to built-in defaults.
        string noOrderUrlPrefix = ToolServer.ConfigData.GetSysConfig("OaAuthority", "Url", "NoOrderUrlPic", "") + "";
        if (string.IsNullOrEmpty(noOrderUrlPrefix))
        {
            noOrderUrlPrefix = "http://api.erp.shop-tools.example/images/NoOrderAd1.png";
        }

        string noOrderUrl = ToolServer.ConfigData.GetSysConfig("OaAuthority", "Url", "NoOrderUrlAd1", "") + "";
        if (string.IsNullOrEmpty(noOrderUrl))
        {
            noOrderUrl = "http://www.shop-tools.example";
        }

        // The click target URL is stored in Tag for PicAdvertisement_Click. ImageLocation only
        // sets the image source to load.
        noOrderUrl = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(noOrderUrl, "promptId", CurrentLoginUser.Sequence);
        this.picAdvertisement.Tag = noOrderUrl;
        this.picAdvertisement.ImageLocation = noOrderUrlPrefix;
    }

    /// <summary>
    /// 点击广告(默认浏览器打开)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void PicAdvertisement_Click(object sender, EventArgs e)
    {
        try
        {
            string url = "";
            // Tag is set by each ShowUseDialog before the form is shown, so this fallback applies
            // only when a click comes without that.
            if (this.picAdvertisement.Tag != null)
            {
                url = Renrafen.CommonUtil.DataConvert.ToString(picAdvertisement.Tag);
            }
            else
            {

                url = "http://www.shop-tools.example";
                url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "promptId", CurrentLoginUser.Sequence);
            }
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            _hasClickOrder = true;
            HideDialog();
        }
        catch (Exception ex)
        {
            Renrafen.CommonUtil.Log.WriteLog(ex);

        }
    }

    /// <summary>
    /// Wired to btnBrowser's Click, not lblBtnRight's. It passes true to the presenter, while
    /// lblBtnLeft_Click passes false for the same order.
    /// </summary>
    void lblBtnRight_Click(object sender, EventArgs e)
    {
        _hasClickOrder = true;
        this.Presenter.OnOpenOrderUrl(_orderSn, true);
        HideDialog();
    }

    /// <summary>
    /// 打开订单
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void lblBtnLeft_Click(object sender, EventArgs e)
    {
        _hasClickOrder = true;
        this.Presenter.OnOpenOrderUrl(_orderSn, false);
        HideDialog();
    }

    //取消
    void lblBtnSure_Click(object sender, EventArgs e)
    {
        // This is the handler for lblBtnRight's Click. It closes without marking an order action.
        _hasClickOrder = false;
        HideDialog();
    }

    /// <summary>
    /// timer定时器
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void timer_Tick(object sender, EventArgs e)
    {
        // Runs once per arming: the timer disables itself, and only another non-matching load
        // re-arms it. Example: a non-matching load at 0 s with no matching load by 15 s switches
        // to tp2 and clears TopMost.
        timer.Enabled = false;
        if (!isActiveXOk)
        {
            
            xtraTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            if (xtraTabControl.SelectedTabPage == xtraTabControl.TabPages[0])
            {
                
                xtraTabControl.SelectedTabPage = xtraTabControl.TabPages[1];
            }
                this.TopMost = false;
            
        }
        if (exceptionLocationCancel)
        {
            exceptionLocationCancel = false;
            HideDialog();
        }
    }


    #endregion

    /// <summary>
    /// 重写窗体关闭时间处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void Form_Closing(object sender, FormClosingEventArgs e)
    {
        // The close proceeds, but HideDialog still runs, so the browser is detached and
        // DialogResult set, as with the buttons.
        e.Cancel = false;
        HideDialog();

    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the browser fills tp1, and tp2 holds grpMain with every message control.
    /// Switching tabs therefore switches between the web page and the local message view.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UseOrderForm));
        this.lblProductName = new DevExpress.XtraEditors.LabelControl();
        this.txtShowMsg = new DevExpress.XtraEditors.MemoEdit();
        this.lblBtnLeft = new DevExpress.XtraEditors.SimpleButton();
        this.lblBtnRight = new DevExpress.XtraEditors.SimpleButton();
        this.btnBrowser = new DevExpress.XtraEditors.SimpleButton();
        this.PicBrowser = new System.Windows.Forms.PictureBox();
        this.lblExplorer = new System.Windows.Forms.Label();
        this.lblBtnMsgLeft = new System.Windows.Forms.Label();
        this.picAdvertisement = new System.Windows.Forms.PictureBox();
        this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
        this.tp1 = new DevExpress.XtraTab.XtraTabPage();
        this.cexwb = new csExWB.cEXWB();
        this.tp2 = new DevExpress.XtraTab.XtraTabPage();
        this.grpMain = new DevExpress.XtraEditors.GroupControl();
        this.timer = new System.Windows.Forms.Timer(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.txtShowMsg.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.PicBrowser)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picAdvertisement)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
        this.xtraTabControl.SuspendLayout();
        this.tp1.SuspendLayout();
        this.tp2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grpMain)).BeginInit();
        this.grpMain.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblProductName
        // 
        this.lblProductName.Appearance.Font = new System.Drawing.Font(Resources2.StringTable.GetText2(86672), 9F, System.Drawing.FontStyle.Bold);
        this.lblProductName.Appearance.Options.UseFont = true;
        this.lblProductName.Location = new System.Drawing.Point(8, 103);
        this.lblProductName.Name = Resources2.StringTable.GetText2(86688);
        this.lblProductName.Size = new System.Drawing.Size(26, 14);
        this.lblProductName.TabIndex = 5;
        this.lblProductName.Text = Resources2.StringTable.GetText2(86708);
        // 
        // txtShowMsg
        // 
        this.txtShowMsg.EditValue = "";
        this.txtShowMsg.Location = new System.Drawing.Point(7, 144);
        this.txtShowMsg.Name = Resources2.StringTable.GetText2(86716);
        this.txtShowMsg.Properties.AcceptsTab = true;
        this.txtShowMsg.Properties.ReadOnly = true;
        this.txtShowMsg.Size = new System.Drawing.Size(482, 157);
        this.txtShowMsg.TabIndex = 6;
        // 
        // lblBtnLeft
        // 
        this.lblBtnLeft.Location = new System.Drawing.Point(10, 307);
        this.lblBtnLeft.Name = Resources2.StringTable.GetText2(86748);
        this.lblBtnLeft.Size = new System.Drawing.Size(111, 23);
        this.lblBtnLeft.TabIndex = 2;
        this.lblBtnLeft.Text = "进入我的灵动";
        this.lblBtnLeft.Click += new System.EventHandler(this.lblBtnLeft_Click);
        // 
        // lblBtnRight
        // 
        this.lblBtnRight.Location = new System.Drawing.Point(419, 307);
        this.lblBtnRight.Name = Resources2.StringTable.GetText2(52540);
        this.lblBtnRight.Size = new System.Drawing.Size(75, 23);
        this.lblBtnRight.TabIndex = 3;
        this.lblBtnRight.Text = "继续修改";
        this.lblBtnRight.Click += new System.EventHandler(this.lblBtnSure_Click);
        // 
        // btnBrowser
        // 
        this.btnBrowser.Location = new System.Drawing.Point(291, 307);
        this.btnBrowser.Name = Resources2.StringTable.GetText2(86768);
        this.btnBrowser.Size = new System.Drawing.Size(122, 23);
        this.btnBrowser.TabIndex = 1;
        this.btnBrowser.Text = Resources2.StringTable.GetText2(86812);
        this.btnBrowser.Visible = false;
        this.btnBrowser.Click += new System.EventHandler(this.lblBtnRight_Click);
        // 
        // PicBrowser
        // 
        this.PicBrowser.Image = Renrafen.ToolBox.Business.Properties.Resources.Browser;
        this.PicBrowser.Location = new System.Drawing.Point(10, 333);
        this.PicBrowser.Name = Resources2.StringTable.GetText2(85986);
        this.PicBrowser.Size = new System.Drawing.Size(23, 24);
        this.PicBrowser.TabIndex = 6;
        this.PicBrowser.TabStop = false;
        this.PicBrowser.Visible = false;
        // 
        // lblExplorer
        // 
        this.lblExplorer.ForeColor = System.Drawing.Color.FromArgb(0, 0, 200);
        this.lblExplorer.Location = new System.Drawing.Point(36, 337);
        this.lblExplorer.Name = Resources2.StringTable.GetText2(52760);
        this.lblExplorer.Size = new System.Drawing.Size(342, 19);
        this.lblExplorer.TabIndex = 9;
        this.lblExplorer.Text = Resources2.StringTable.GetText2(86834);
        this.lblExplorer.Visible = false;
        // 
        // lblBtnMsgLeft
        // 
        this.lblBtnMsgLeft.ForeColor = System.Drawing.Color.Blue;
        this.lblBtnMsgLeft.Location = new System.Drawing.Point(36, 338);
        this.lblBtnMsgLeft.Name = Resources2.StringTable.GetText2(52650);
        this.lblBtnMsgLeft.Size = new System.Drawing.Size(346, 19);
        this.lblBtnMsgLeft.TabIndex = 10;
        this.lblBtnMsgLeft.Text = Resources2.StringTable.GetText2(86884);
        this.lblBtnMsgLeft.Visible = false;
        // 
        // picAdvertisement
        // 
        this.picAdvertisement.Cursor = System.Windows.Forms.Cursors.Hand;
        this.picAdvertisement.Location = new System.Drawing.Point(7, 8);
        this.picAdvertisement.Name = Resources2.StringTable.GetText2(86940);
        this.picAdvertisement.Size = new System.Drawing.Size(482, 110);
        this.picAdvertisement.TabIndex = 12;
        this.picAdvertisement.TabStop = false;
        this.picAdvertisement.Click += new System.EventHandler(this.PicAdvertisement_Click);
        // 
        // xtraTabControl
        // 
        this.xtraTabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.xtraTabControl.Appearance.Options.UseBackColor = true;
        this.xtraTabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.xtraTabControl.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
        this.xtraTabControl.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
        this.xtraTabControl.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
        this.xtraTabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
        this.xtraTabControl.Location = new System.Drawing.Point(3, 3);
        this.xtraTabControl.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
        this.xtraTabControl.Name = Resources2.StringTable.GetText2(86962);
        this.xtraTabControl.SelectedTabPage = this.tp1;
        this.xtraTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
        this.xtraTabControl.Size = new System.Drawing.Size(498, 386);
        this.xtraTabControl.TabIndex = 14;
        this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tp1,
            this.tp2});
        this.xtraTabControl.Text = Resources2.StringTable.GetText2(86986);
        // 
        // tp1
        // 
        this.tp1.Controls.Add(this.cexwb);
        this.tp1.Name = Resources2.StringTable.GetText2(87020);
        this.tp1.Size = new System.Drawing.Size(489, 354);
        this.tp1.Text = Resources2.StringTable.GetText2(87052);
        // 
        // cexwb
        // 
        this.cexwb.BackColor = System.Drawing.Color.White;
        this.cexwb.Border3DEnabled = false;
        this.cexwb.Dock = System.Windows.Forms.DockStyle.Fill;
        this.cexwb.DocumentSource = Resources2.StringTable.GetText2(87060);
        this.cexwb.DocumentTitle = "";
        this.cexwb.DownloadActiveX = true;
        this.cexwb.DownloadFrames = true;
        this.cexwb.DownloadImages = true;
        this.cexwb.DownloadJava = true;
        this.cexwb.DownloadScripts = true;
        this.cexwb.DownloadSounds = true;
        this.cexwb.DownloadVideo = true;
        this.cexwb.FileDownloadDirectory = Resources2.StringTable.GetText2(87146);
        this.cexwb.IsLeftMouseClicked = false;
        this.cexwb.Location = new System.Drawing.Point(0, 0);
        this.cexwb.LocationUrl = Resources2.StringTable.GetText2(32606);
        this.cexwb.MinimumSize = new System.Drawing.Size(20, 20);
        this.cexwb.Name = Resources2.StringTable.GetText2(87240);
        this.cexwb.ObjectForScripting = null;
        this.cexwb.OffLine = false;
        this.cexwb.RegisterAsBrowser = true;
        this.cexwb.RegisterAsDropTarget = false;
        this.cexwb.RegisterForInternalDragDrop = true;
        this.cexwb.ScrollBarsEnabled = false;
        this.cexwb.SendSourceOnDocumentCompleteWBEx = false;
        this.cexwb.Silent = true;
        this.cexwb.Size = new System.Drawing.Size(489, 354);
        this.cexwb.TabIndex = 1;
        this.cexwb.TextSize = IfacesEnumsStructsClasses.TextSizeWB.Medium;
        this.cexwb.UseInternalDownloadManager = true;
        this.cexwb.WBDOCDOWNLOADCTLFLAG = 112;
        this.cexwb.WBDOCHOSTUIDBLCLK = IfacesEnumsStructsClasses.DOCHOSTUIDBLCLK.DEFAULT;
        this.cexwb.WBDOCHOSTUIFLAG = 262156;
        // 
        // tp2
        // 
        this.tp2.Controls.Add(this.grpMain);
        this.tp2.Name = Resources2.StringTable.GetText2(87266);
        this.tp2.Size = new System.Drawing.Size(489, 354);
        this.tp2.Text = Resources2.StringTable.GetText2(87298);
        // 
        // grpMain
        // 
        this.grpMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.grpMain.Controls.Add(this.picAdvertisement);
        this.grpMain.Controls.Add(this.btnBrowser);
        this.grpMain.Controls.Add(this.lblExplorer);
        this.grpMain.Controls.Add(this.lblBtnRight);
        this.grpMain.Controls.Add(this.lblProductName);
        this.grpMain.Controls.Add(this.lblBtnLeft);
        this.grpMain.Controls.Add(this.txtShowMsg);
        this.grpMain.Controls.Add(this.PicBrowser);
        this.grpMain.Controls.Add(this.lblBtnMsgLeft);
        this.grpMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grpMain.Location = new System.Drawing.Point(0, 0);
        this.grpMain.Name = Resources2.StringTable.GetText2(87306);
        this.grpMain.Size = new System.Drawing.Size(489, 354);
        this.grpMain.TabIndex = 13;
        // 
        // timer
        // 
        this.timer.Tick += new System.EventHandler(this.timer_Tick);
        // 
        // UseOrderForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(504, 392);
        this.Controls.Add(this.xtraTabControl);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(Resources2.StringTable.GetText2(52846))));
        this.MaximizeBox = false;
        this.MaximumSize = new System.Drawing.Size(520, 430);
        this.MinimizeBox = false;
        this.Name = Resources2.StringTable.GetText2(87336);
        this.Padding = new System.Windows.Forms.Padding(3);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "订单验货";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
        ((System.ComponentModel.ISupportInitialize)(this.txtShowMsg.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.PicBrowser)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picAdvertisement)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
        this.xtraTabControl.ResumeLayout(false);
        this.tp1.ResumeLayout(false);
        this.tp2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grpMain)).EndInit();
        this.grpMain.ResumeLayout(false);
        this.grpMain.PerformLayout();
        this.ResumeLayout(false);
    }
}
}
