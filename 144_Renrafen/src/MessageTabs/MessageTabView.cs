using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MessageItems;
using Presenters;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using ViewContracts;

namespace MessageTabs
{
    /// <summary>
    /// 消息查看窗口
    /// </summary>
    internal class MessageTabView : DevExpress.XtraEditors.XtraForm, IToolListView, IViewBase
    {
        #region 窗体接口
        private IMessagePresenter _presenter;
        /// <summary>
        /// 获得表示层对象
        /// </summary>
        /// <returns>表示层对象</returns>
        public IMessagePresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageTabView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.tabPageUnread.Controls.Add(new MessageInbox.MessageListControl());
            this.tabPageRead.Controls.Add(new MessageInbox.MessageListControl());
        }
        #endregion
        #region IToolListView 成员
        
        #region 响应：显示窗体
        /// <summary>
        /// 响应显示窗体回调
        /// </summary>
        /// <param name="unreadList">未读消息集合</param>
        /// <param name="readList">已读消息集合</param>
        /// <param name="msgid">选中消息编号</param>
        public void ShowView(IList<MessageView> unreadList, IList<MessageView> readList, string msgid)
        {
            //判断是否选择消息窗体
            DevExpress.XtraTab.XtraTabPage tabPageSelected = null;
            if (!String.IsNullOrEmpty(msgid))
            {
                if (unreadList != null && unreadList.Count > 0)
                {
                    for (int i = 0; i < unreadList.Count; i++)
                    {
                        if (unreadList[i] != null && 
                            unreadList[i].Msg != null &&
                            unreadList[i].Msg.Id.ToString() == msgid)
                        {
                            tabPageSelected = this.tabPageUnread;
                            break;
                        }
                    }
                }
                if (tabPageSelected == null)
                {
                    if (readList != null && readList.Count > 0)
                    {
                        for (int i = 0; i < readList.Count; i++)
                        {
                            if (readList[i] != null &&
                                readList[i].Msg != null &&
                                readList[i].Msg.Id.ToString() == msgid)
                            {
                                tabPageSelected = this.tabPageRead;
                                break;
                            }
                        }
                    }
                }
            }

            if (tabPageSelected != null)
            {
                this.tabControl.SelectedTabPage = tabPageSelected;
            }
            else
            {
                if (unreadList != null && unreadList.Count > 0)
                {
                    this.tabControl.SelectedTabPage = this.tabPageUnread;
                }
                else if (readList != null && readList.Count > 0)
                {
                    this.tabControl.SelectedTabPage = this.tabPageRead;
                }
                else
                {
                    this.tabControl.SelectedTabPage = this.tabPageUnread;
                }
            }
            this.TopMost = true;
            this.Show();

            MessageInbox.MessageListControl readView = GetMsgViewList(this.tabPageRead);
            readView.MessageHandler = this.Presenter;
            readView.ShowMessages(readList, false,msgid);
            readView.Dock = DockStyle.Fill;

            MessageInbox.MessageListControl unreadView = GetMsgViewList(this.tabPageUnread);
            unreadView.MessageHandler = this.Presenter;
            unreadView.ShowMessages(unreadList, true, msgid);
            unreadView.Dock = DockStyle.Fill;
        }
        /// <summary>
        /// 获取界面对象
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        private MessageInbox.MessageListControl GetMsgViewList(DevExpress.XtraTab.XtraTabPage page)
        {
            if (page == null)
            {
                return null;
            }
            if (page.Controls.Count > 0 &&
                page.Controls[0] is MessageInbox.MessageListControl)
            {
                return page.Controls[0] as MessageInbox.MessageListControl;
            }
            else
            {
                return null;
            }
        }
        #endregion
        #region 响应：窗体显示
        /// <summary>
        /// 响应窗体显示
        /// </summary>
        private void MsgViewForm_Load(object sender, EventArgs e)
        {
            this.TopMost = false;
        }
        #endregion
        #region 响应：窗体正在关闭
        /// <summary>
        /// 响应窗体正在关闭
        /// </summary>
        private void MsgViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
            this.Presenter.OnViewHide();
        }
        #endregion
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 消息分页控件
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControl;
        /// <summary>
        /// 未读消息页
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabPageUnread;
        /// <summary>
        /// 已读消息页
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabPageRead;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageTabView));
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageUnread = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageRead = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(2, 2);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPageUnread;
            this.tabControl.Size = new Size(719, 506);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageUnread,
            this.tabPageRead});
            // 
            // tabPageUnread
            // 
            this.tabPageUnread.Appearance.PageClient.BackColor = SystemColors.Control;
            this.tabPageUnread.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageUnread.Name = "tabPageUnread";
            this.tabPageUnread.Size = new Size(710, 474);
            this.tabPageUnread.Text = Resources2.StringTable.GetText2(94308);
            // 
            // tabPageRead
            // 
            this.tabPageRead.Appearance.PageClient.BackColor = SystemColors.Control;
            this.tabPageRead.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageRead.Name = "tabPageRead";
            this.tabPageRead.Size = new Size(710, 474);
            this.tabPageRead.Text = Resources2.StringTable.GetText2(94350);
            // 
            // MessageTabView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(722, 508);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject(Resources2.StringTable.GetText2(52846));
            this.Name = "MessageTabView";
            this.Padding = new Padding(2, 2, 1, 0);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Resources2.StringTable.GetText2(94380);
            this.Load += new EventHandler(this.MsgViewForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.MsgViewForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
