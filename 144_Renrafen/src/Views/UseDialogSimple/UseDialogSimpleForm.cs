/*
 * A modal yes/no dialog asking whether to upgrade now. ShowUseDialog returns true only for the OK
 * button; Esc and closing the window both count as refusal.
 */
namespace Views.UseDialogSimple
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 升级询问对话框：用户同意升级时返回 true
    /// </summary>
    internal class UseDialogSimpleForm : XtraForm, IUseDialogSimpleView, IViewBase
    {
        private Label labelQuestion;
        private Button buttonOk;
        private Button buttonCancel;

        public UseDialogSimpleForm()
        {
            this.InitializeComponent();
        }

        public bool ShowUseDialog()
        {
            // The buttons set DialogResult themselves, so no click handlers are needed.
            return this.ShowDialog() == DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelQuestion = new Label();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();

            this.labelQuestion.Location = new Point(20, 20);
            this.labelQuestion.Size = new Size(300, 40);
            this.labelQuestion.Text = "检测到新版本，是否现在升级？";

            this.buttonOk.Location = new Point(144, 72);
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "升级";
            this.buttonOk.DialogResult = DialogResult.OK;

            this.buttonCancel.Location = new Point(235, 72);
            this.buttonCancel.Size = new Size(85, 26);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(340, 112);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "升级";
            this.ResumeLayout(false);
        }
    }
}
