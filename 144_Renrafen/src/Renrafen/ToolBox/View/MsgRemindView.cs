/*
 * Shows system messages to the user through an embedded WebBrowser in an always-on-top form,
 * either as a compact list of clickable titles or as a centered detail page for the last message.
 * The presenter pushes messages in through ShowMsg, and clicked titles call back through
 * window.external into ViewDetail, which hands the id to the presenter. Both display paths stamp
 * the show time and enable MsgTimer, whose ticks hide the form once more than 15 seconds have
 * passed. Closing only hides the form, so a single instance is reused across calls.
 */
using MessageItems;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 消息提醒界面
    /// </summary>
    [ComVisible(true)]
    public class MsgRemindView : DevExpress.XtraEditors.XtraForm, IMsgRemindView, IViewBase
    {
        /// <summary>
        /// 界面显示开始时间
        /// </summary>
        private DateTime _showStartTime = new DateTime();
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgRemindView()
        {
            //控件生成
            InitializeComponent();

            // The icon replaces the one loaded from resources in InitializeComponent. The next
            // step places the form 10 pixels in from the lower-right corner of the primary working
            // area; with the designer width of 346, a 1920-pixel-wide area gives x = 1920 - 346 -
            // 10 = 1564. Page script reaches this object through ObjectForScripting, which is why
            // the class is ComVisible.
            this.Icon = ToolServer.ToolBoxIcon;
            //设置桌面位置
            this.SetDesktopLocation(Screen.PrimaryScreen.WorkingArea.Size.Width - this.Width - 10, Screen.PrimaryScreen.WorkingArea.Size.Height - this.Height - 10);
            //绑定回调控件
            Browser.ObjectForScripting = this;
        }
        #region 界面接口响应：查看消息详情
        /// <summary>
        /// 查看消息详情
        /// </summary>
        /// <param name="id"></param>
        public void ViewDetail(string id)
        {
            // Page links reach this method through window.external, and Presenter is not checked
            // for null here, so a presenter must be assigned before any title link is clicked.
            this.Presenter.OnViewMsgDetail(id);
        }
        #endregion

        #region 承载数据
        /// <summary>
        /// 表示层对象接口
        /// </summary>
        private IMsgRemindPresenter _presenter;
        #endregion

        #region IMsgRemindView 成员
        /// <summary>
        /// 表示层对象接口
        /// </summary>
        public IMsgRemindPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }
        #region 响应：显示消息
        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="msgList">消息列表</param>
        /// <param name="topWindow">是否窗体显示</param>
        public void ShowMsg(IList<Sys_msg> msgList, bool topWindow)
        {
            // A true topWindow gives the large detail view; false gives the compact title list.
            if (topWindow)
            {
                ShowAsWindow(msgList);
            }
            else
            {
                ShowAsMsg(msgList);
            }
        }
        /// <summary>
        /// 响应展示为网页
        /// </summary>
        private void ShowAsMsg(IList<Sys_msg> msgList)
        {
            // A null or empty list returns before anything is touched, leaving the browser, the
            // timer and the visibility as they were.
            if (msgList == null || msgList.Count <= 0)
            {
                return;
            }

            string headHtml = @"<div id=""msgdetail"">";
            string endHtml = @"</div>";
            string contentHtml = String.Empty;
            // The loop runs backwards, so the last item in msgList appears at the top of the list.
            for (int i = msgList.Count - 1; i >= 0; i--)
            {
                string title = msgList[i].Title;
                // Titles longer than 19 characters are cut to 19 characters plus "...", so a
                // 25-character title becomes 22 characters before it is HTML-encoded.
                if (!String.IsNullOrEmpty(title) && title.Length > 19)
                {
                    title = title.Substring(0, 19) + @"...";
                }
                // Each link passes the message Id to ViewDetail through the scripting object bound
                // in the constructor.
                contentHtml = contentHtml +
                    @"<div>" +
                    @"<a href=""javascript:window.external.ViewDetail('" + msgList[i].Id + @"')"">" + WebUtility.HtmlEncode(title) + @"</a>" +
                    @"</div>";
            }
            this.Browser.DocumentText = headHtml + contentHtml + endHtml;

            // Resetting the start time gives every display a fresh 15 seconds, even when the timer
            // is already running.
            this._showStartTime = System.DateTime.Now;

            this.MsgTimer.Enabled = true;
            this.TopMost = true;
            this.Show();
        }
        /// <summary>
        /// 响应展示为窗体
        /// </summary>
        private void ShowAsWindow(IList<Sys_msg> msgList)
        {
            // Position and size are applied before the empty check, so they take effect even when
            // no message is shown.
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(722, 508);

            if (msgList == null || msgList.Count <= 0)
            {
                return;
            }
            IList<MessageView> msgViewlist = ConvertToMsgViewList(msgList);
            // Only the last message is displayed. The index lines up because ConvertToMsgViewList
            // returns one view per input, in the same order.
            MessageView lastMsgInfo = msgViewlist[msgList.Count - 1];
            if (lastMsgInfo != null)
            {
                this.Browser.DocumentText = lastMsgInfo.GetMessageText();
                // An unread message (Isread of 0 or less) is reported to the presenter once it is
                // displayed. This step is skipped when no presenter is set.
                if (lastMsgInfo.Msg != null && lastMsgInfo.Msg.Isread <= 0 &&
                    this.Presenter != null)
                {
                    this.Presenter.OnReadMsg(lastMsgInfo.Msg);
                }
            }
            this._showStartTime = System.DateTime.Now;

            this.MsgTimer.Enabled = true;
            this.TopMost = true;
            this.Show();
        }
        /// <summary>
        /// 转换成消息显示对象集合
        /// </summary>
        /// <param name="msgList"></param>
        /// <returns></returns>
        private IList<MessageView> ConvertToMsgViewList(IList<Sys_msg> msgList)
        {
            IList<MessageView> viewlist = new List<MessageView>();
            // Null or empty input yields an empty list rather than null.
            if (msgList == null || msgList.Count <= 0)
            {
                return viewlist;
            }
            MessageView msgInfo = null;
            for (int i = 0; i < msgList.Count; i++)
            {
                msgInfo = new MessageView();
                msgInfo.Msg = msgList[i];
                // Detail HTML is built for every message, although ShowAsWindow displays only the
                // last one.
                msgInfo.SetMessageText(GetDetailHtmlSource(msgList[i]));
                viewlist.Add(msgInfo);
            }
            return viewlist;
        }
        /// <summary>
        /// 获取消息详情页面HTML
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private string GetDetailHtmlSource(Sys_msg msg)
        {
            string htmlSrc = "";
            // A null message produces an empty string.
            if (msg == null)
            {
                return htmlSrc;
            }
            string headerHtml = @"<div id=""msgdetail"">";
            string endHtml = @"</div>";
            // The title and sender name are HTML-encoded, and the creation date is formatted to
            // the second, as in 2024-01-05 09:30:00.
            string contentHtml = @"<h3 class=""title"">" + WebUtility.HtmlEncode(msg.Title) +
                @"<dd class=""msgfrom"">发件人：" + WebUtility.HtmlEncode(msg.Sendername) + @" 时间："
                + msg.Crtdate.ToString("yyyy-MM-dd HH:mm:ss") + @"</dd></h3>" +
                @"<content id=""mycontent"">" + msg.Content + @"</content>";
            return headerHtml + contentHtml + endHtml;
        }
        #endregion
        #endregion
        #region 响应：窗体加载
        /// <summary>
        /// 响应窗体加载
        /// </summary>
        private void MsgRemindView_Load(object sender, EventArgs e)
        {
        }
        #endregion
        #region 响应：窗体关闭中
        /// <summary>
        /// 响应窗体关闭中
        /// </summary>
        private void MsgRemindView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and its browser alive, so the next ShowMsg can
            // reuse them.
            e.Cancel = true;
            this.Hide();
        }
        #endregion

        #region 响应：定时器
        /// <summary>
        /// 响应定时器
        /// </summary>
        private void MsgTimer_Tick(object sender, EventArgs e)
        {
            // Ticks within the first 15 seconds do nothing. After that the timer switches itself
            // off and runs again only when a display path re-enables it.
            if ((System.DateTime.Now - this._showStartTime).TotalSeconds > 15)
            {
                this.MsgTimer.Enabled = false;
                this.Hide();
            }
        }
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 消息浏览控件
        /// </summary>
        private WebBrowser Browser;
        /// <summary>
        /// 自动隐藏定时器
        /// </summary>
        private Timer MsgTimer;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns MsgTimer, so disposing it also releases the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsgRemindView));
            this.Browser = new WebBrowser();
            this.MsgTimer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // Browser
            // 
            this.Browser.Dock = DockStyle.Fill;
            this.Browser.IsWebBrowserContextMenuEnabled = false;
            this.Browser.Location = new Point(0, 0);
            this.Browser.MinimumSize = new Size(20, 20);
            this.Browser.Name = "Browser";
            this.Browser.ScriptErrorsSuppressed = true;
            this.Browser.Size = new Size(346, 232);
            this.Browser.TabIndex = 0;
            // 
            // MsgTimer
            // 
            this.MsgTimer.Tick += new EventHandler(this.MsgTimer_Tick);
            // 
            // MsgRemindView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(346, 232);
            this.Controls.Add(this.Browser);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject(Resources2.StringTable.GetText2(52846));
            this.MinimizeBox = false;
            this.Name = "MsgRemindView";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = Resources2.StringTable.GetText2(94242);
            this.FormClosing += new FormClosingEventHandler(this.MsgRemindView_FormClosing);
            this.Load += new EventHandler(this.MsgRemindView_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
