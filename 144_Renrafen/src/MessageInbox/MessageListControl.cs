/*
 * Inbox view: a checkable list of messages above and an HTML pane below. Selecting a message shows
 * its text, and in the unread list it also tells MessageHandler that the message was read. Delete
 * sends the checked messages to MessageHandler, then removes them from the list. _isUnread, set on
 * each ShowMessages call, decides whether selection counts as reading.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MessageItems;
using Presenters;
using Renrafen.ToolBox.DbEntity;

namespace MessageInbox
{
    /// <summary>
    /// 消息列表：上方是消息（标题、发送人、时间，可勾选），下方显示选中消息的内容；打开一条未读消息即
    /// 标记为已读，“删除”删除勾选的消息
    /// </summary>
    internal class MessageListControl : DevExpress.XtraEditors.XtraUserControl
    {
        private ListView listMessages;
        private WebBrowser browserContent;
        private Button btnDelete;
        private SplitContainer splitContainer;

        /// <summary>
        /// 是否是未读消息列表
        /// </summary>
        private bool _isUnread = false;

        /// <summary>
        /// 消息的处理者（表示层）
        /// </summary>
        public IMessagePresenter MessageHandler { get; set; }

        public MessageListControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示消息，并选中编号为 selectedMsgId 的消息（没有时选中第一条）
        /// </summary>
        /// <param name="messages">消息</param>
        /// <param name="isUnread">是否是未读消息</param>
        /// <param name="selectedMsgId">要选中的消息编号</param>
        public void ShowMessages(IList<MessageView> messages, bool isUnread, string selectedMsgId)
        {
            // Stored before any item is selected, because selecting an item below raises
            // SelectedIndexChanged, which reads this flag.
            _isUnread = isUnread;
            // BeginUpdate and EndUpdate keep the list from redrawing once per added item.
            this.listMessages.BeginUpdate();
            this.listMessages.Items.Clear();
            ListViewItem selected = null;
            if (messages != null)
            {
                foreach (MessageView message in messages)
                {
                    // Entries with no message or no Msg are left out of the list.
                    if (message == null || message.Msg == null)
                    {
                        continue;
                    }
                    ListViewItem item = new ListViewItem(message.Msg.Title);
                    item.SubItems.Add(message.Msg.Sendername);
                    item.SubItems.Add(message.Msg.Crtdate.ToString("yyyy-MM-dd HH:mm:ss"));
                    // The MessageView travels in Tag; the selection and delete handlers read it
                    // back from there.
                    item.Tag = message;
                    this.listMessages.Items.Add(item);
                    // Ids are compared as text, and only the first match is kept. A null or
                    // unknown selectedMsgId falls back to the first row below.
                    if (selected == null && message.Msg.Id.ToString() == selectedMsgId)
                    {
                        selected = item;
                    }
                }
            }
            this.listMessages.EndUpdate();
            if (selected == null && this.listMessages.Items.Count > 0)
            {
                selected = this.listMessages.Items[0];
            }
            if (selected != null)
            {
                // Setting Selected raises SelectedIndexChanged, so showing an unread list shows
                // the chosen message and immediately reports it as read.
                selected.Selected = true;
            }
            else
            {
                // With no rows, no selection event fires, so the old message text is cleared here.
                this.browserContent.DocumentText = string.Empty;
            }
        }

        private void listMessages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared; that case is ignored and the old
            // text stays.
            if (this.listMessages.SelectedItems.Count <= 0)
            {
                return;
            }
            MessageView message = this.listMessages.SelectedItems[0].Tag as MessageView;
            if (message == null)
            {
                return;
            }
            this.browserContent.DocumentText = message.GetMessageText();
            // Read reports go out only for the unread list and only when a handler is set.
            if (_isUnread && this.MessageHandler != null)
            {
                this.MessageHandler.OnReadMsg(message.Msg);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            IList<Sys_msg> msgs = new List<Sys_msg>();
            foreach (ListViewItem item in this.listMessages.CheckedItems)
            {
                MessageView message = item.Tag as MessageView;
                if (message != null && message.Msg != null)
                {
                    msgs.Add(message.Msg);
                }
            }
            if (msgs.Count <= 0)
            {
                MessageBox.Show("请勾选要删除的消息");
                return;
            }
            // Without a handler the rows are still removed from the view, but nothing is deleted
            // elsewhere.
            if (this.MessageHandler != null)
            {
                this.MessageHandler.OnDelMsg(msgs);
            }
            // The checked items are copied into a list first, because removing rows changes
            // CheckedItems while it is being enumerated.
            foreach (ListViewItem item in new List<ListViewItem>(GetCheckedItems()))
            {
                this.listMessages.Items.Remove(item);
            }
            // Cleared because the removed rows may include the message being shown.
            this.browserContent.DocumentText = string.Empty;
        }

        private IEnumerable<ListViewItem> GetCheckedItems()
        {
            foreach (ListViewItem item in this.listMessages.CheckedItems)
            {
                yield return item;
            }
        }

        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.listMessages = new ListView();
            this.browserContent = new WebBrowser();
            this.btnDelete = new Button();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.listMessages);
            this.splitContainer.Panel1.Controls.Add(this.btnDelete);
            this.splitContainer.Panel2.Controls.Add(this.browserContent);
            this.splitContainer.SplitterDistance = 160;
            // 
            // listMessages
            // 
            this.listMessages.CheckBoxes = true;
            this.listMessages.Columns.Add("标题", 320);
            this.listMessages.Columns.Add("发送人", 120);
            this.listMessages.Columns.Add("时间", 140);
            this.listMessages.Dock = DockStyle.Fill;
            this.listMessages.FullRowSelect = true;
            this.listMessages.HideSelection = false;
            this.listMessages.MultiSelect = false;
            this.listMessages.View = System.Windows.Forms.View.Details;
            this.listMessages.SelectedIndexChanged += new EventHandler(this.listMessages_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = DockStyle.Bottom;
            this.btnDelete.Height = 26;
            this.btnDelete.Text = "删除(&D)";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // browserContent
            // 
            this.browserContent.Dock = DockStyle.Fill;
            this.browserContent.IsWebBrowserContextMenuEnabled = false;
            // 
            // MessageListControl
            // 
            this.Controls.Add(this.splitContainer);
            this.Size = new System.Drawing.Size(600, 400);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
