/*
 * Modal question shown on close: exit or minimise to the tray, plus a do-not-ask-again box. On OK
 * it writes the answers back into the settings it was given; on cancel it returns null and leaves
 * them untouched.
 */
namespace ExitPrompt
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 关闭软件时的询问对话框：退出程序或最小化到系统托盘，可选下次不再提示；取消时返回 null
    /// </summary>
    internal class ExitPromptForm : XtraForm, App.UsageDialogs.ExitView, IViewBase
    {
        private Label labelQuestion;
        private RadioButton radioExit;
        private RadioButton radioMinimize;
        private CheckBox checkNoRemind;
        private Button buttonOk;
        private Button buttonCancel;

        public ExitPromptForm()
        {
            this.InitializeComponent();
        }

        public ExitAppSettings ShowUseDialog(ExitAppSettings settings)
        {
            // Any positive value selects minimise, and everything else selects exit.
            this.radioMinimize.Checked = settings.GetSelectOpeWhenExit() > 0;
            this.radioExit.Checked = !this.radioMinimize.Checked;
            this.checkNoRemind.Checked = settings.GetNoRemindNextTimeWhenExit();
            if (this.ShowDialog() != DialogResult.OK)
            {
                // Esc and the cancel button both end here, because buttonCancel is CancelButton.
                return null;
            }
            // The choice is normalised to 1 or 0, so a stored 2 reads back as 1 after OK.
            settings.SetSelectOpeWhenExit(this.radioMinimize.Checked ? 1 : 0);
            settings.SetNoRemindNextTimeWhenExit(this.checkNoRemind.Checked);
            return settings;
        }

        private void InitializeComponent()
        {
            this.labelQuestion = new Label();
            this.radioExit = new RadioButton();
            this.radioMinimize = new RadioButton();
            this.checkNoRemind = new CheckBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();

            this.labelQuestion.Location = new Point(20, 16);
            this.labelQuestion.Size = new Size(300, 20);
            this.labelQuestion.Text = "关闭软件时：";

            this.radioExit.Location = new Point(36, 42);
            this.radioExit.Size = new Size(200, 22);
            this.radioExit.Text = "退出程序";

            this.radioMinimize.Location = new Point(36, 68);
            this.radioMinimize.Size = new Size(200, 22);
            this.radioMinimize.Text = "最小化到系统托盘";

            this.checkNoRemind.Location = new Point(36, 98);
            this.checkNoRemind.Size = new Size(200, 22);
            this.checkNoRemind.Text = "下次不再出现该提示";

            this.buttonOk.Location = new Point(144, 132);
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "确定";
            this.buttonOk.DialogResult = DialogResult.OK;

            this.buttonCancel.Location = new Point(235, 132);
            this.buttonCancel.Size = new Size(85, 26);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(340, 172);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.radioExit);
            this.Controls.Add(this.radioMinimize);
            this.Controls.Add(this.checkNoRemind);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "退出";
            this.ResumeLayout(false);
        }
    }
}
