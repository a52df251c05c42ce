/*
 * Dialog that lists failed data checks in red, one message per row. Its OK button carries
 * DialogResult.OK, so it closes a form shown with ShowDialog.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace NetShop.Client
{
    /// <summary>
    /// 宝贝数据检测未通过时的提示窗体：逐条列出检测消息，确定后关闭。
    /// </summary>
    public class ValidateMsgView : XtraForm
    {
        private ListBox lstMsg;
        private SimpleButton sbOK;

        public ValidateMsgView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 填充检测消息
        /// </summary>
        /// <param name="messages">检测消息，按顺序一行一条</param>
        public void InitializeView(string[] messages)
        {
            this.Icon = ToolServer.ToolBoxIcon;
            // Clearing first lets the same form be refilled; a null array leaves the list empty.
            this.lstMsg.Items.Clear();
            if (messages == null)
            {
                return;
            }
            foreach (string msg in messages)
            {
                this.lstMsg.Items.Add(msg);
            }
        }

        private void InitializeComponent()
        {
            this.lstMsg = new ListBox();
            this.sbOK = new SimpleButton();
            this.SuspendLayout();
            // 
            // lstMsg
            // 
            this.lstMsg.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lstMsg.HorizontalScrollbar = true;
            this.lstMsg.ForeColor = Color.Red;
            this.lstMsg.Location = new Point(12, 12);
            this.lstMsg.Name = "lstMsg";
            this.lstMsg.Size = new Size(460, 200);
            this.lstMsg.TabIndex = 0;
            // 
            // sbOK
            // 
            this.sbOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.sbOK.DialogResult = DialogResult.OK;
            this.sbOK.Location = new Point(397, 222);
            this.sbOK.Name = "sbOK";
            this.sbOK.Size = new Size(75, 25);
            this.sbOK.TabIndex = 1;
            this.sbOK.Text = "确定";
            // 
            // ValidateMsgView
            // 
            this.AcceptButton = this.sbOK;
            this.ClientSize = new Size(484, 259);
            this.Controls.Add(this.lstMsg);
            this.Controls.Add(this.sbOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValidateMsgView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "数据检测未通过";
            this.ResumeLayout(false);
        }
    }
}
