/*
 * A modal error dialog that shows an exception's message and stack trace, with a box where the
 * user can add a note. ShowUseDialog blocks until the dialog closes. It then passes the presenter
 * three things: whether Send was chosen, the exception and the note.
 */
namespace App.ErrorDialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 程序异常对话框：显示异常信息，用户可填写说明并选择是否发送错误报告
    /// </summary>
    internal class UseDialogForm : XtraForm, UseDialogView, IViewBase
    {
        private TextBox textError;
        private TextBox textMessage;
        private Label labelMessage;
        private Button buttonSend;
        private Button buttonClose;

        public UseDialogForm()
        {
            this.InitializeComponent();
        }

        public App.ConfirmDialogs.BackgroundPresenter Presenter { get; set; }

        /// <summary>
        /// 显示异常；关闭后把用户的选择和说明交给展示器
        /// </summary>
        public void ShowUseDialog(Exception ex)
        {
            // A null exception shows empty text, and the presenter still receives null.
            this.textError.Text = ex == null ? string.Empty : ex.Message + Environment.NewLine + ex.StackTrace;
            this.textMessage.Text = string.Empty;
            DialogResult result = this.ShowDialog();
            // Only the Send button yields OK. Close, Esc and the title-bar close all report false.
            this.Presenter.OnConfirm(result == DialogResult.OK, ex, this.textMessage.Text);
        }

        private void InitializeComponent()
        {
            this.textError = new TextBox();
            this.labelMessage = new Label();
            this.textMessage = new TextBox();
            this.buttonSend = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();

            this.textError.Location = new Point(12, 12);
            this.textError.Size = new Size(456, 150);
            this.textError.Multiline = true;
            this.textError.ReadOnly = true;
            this.textError.ScrollBars = ScrollBars.Vertical;

            this.labelMessage.Location = new Point(12, 172);
            this.labelMessage.AutoSize = true;
            this.labelMessage.Text = "问题说明：";

            this.textMessage.Location = new Point(12, 192);
            this.textMessage.Size = new Size(456, 60);
            this.textMessage.Multiline = true;

            this.buttonSend.Location = new Point(292, 264);
            this.buttonSend.Size = new Size(85, 26);
            this.buttonSend.Text = "发送报告";
            this.buttonSend.DialogResult = DialogResult.OK;

            this.buttonClose.Location = new Point(383, 264);
            this.buttonClose.Size = new Size(85, 26);
            this.buttonClose.Text = "关闭";
            this.buttonClose.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.buttonSend;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(480, 302);
            this.Controls.Add(this.textError);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.textMessage);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "程序错误";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
