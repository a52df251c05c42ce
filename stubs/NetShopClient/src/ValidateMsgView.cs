// Stand-in for NetShop.Client: ValidateMsgView, the dialog that lists an item's validation messages.
using System.Windows.Forms;

namespace NetShop.Client
{
    /// <summary>
    /// Lists the messages of a failed item check, one a line, with a close button.
    /// </summary>
    public class ValidateMsgView : Form
    {
        private readonly ListBox lstMessages = new ListBox();

        public ValidateMsgView()
        {
            this.Text = "商品信息验证";
            this.Width = 480;
            this.Height = 320;
            this.StartPosition = FormStartPosition.CenterParent;
            this.lstMessages.Dock = DockStyle.Fill;
            this.lstMessages.HorizontalScrollbar = true;
            Button btnClose = new Button();
            btnClose.Text = "关闭";
            btnClose.Dock = DockStyle.Bottom;
            btnClose.DialogResult = DialogResult.OK;
            this.Controls.Add(this.lstMessages);
            this.Controls.Add(btnClose);
            this.AcceptButton = btnClose;
        }

        /// <summary>
        /// Shows the messages in the order given.
        /// </summary>
        public void InitializeView(string[] messages)
        {
            this.lstMessages.Items.Clear();
            if (messages != null)
            {
                this.lstMessages.Items.AddRange(messages);
            }
        }
    }
}
