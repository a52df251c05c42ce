/*
 * Asks whether to resume a saved step or start over. ShowView remembers the step and shows the
 * question. Continue hands that same step back to the presenter, and Restart acts only after the
 * user confirms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.Tool.Snatch.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Snatch.View
{
    /// <summary>
    /// 继续上次操作：显示上次保存的步骤，可继续或重新开始；勾选后以后自动继续
    /// </summary>
    public class LastOpeView : XtraUserControl, ILastOpeView
    {
        private StepEnum _stepEnum;
        private LabelControl lblMessage;
        private CheckBox chkAutoContinue;
        private SimpleButton btnContinue;
        private SimpleButton btnRestart;

        public LastOpeView()
        {
            InitializeComponent();
        }

        public ILastOpePresenter Presenter { get; set; }

        public void ShowView(StepEnum stepEnum)
        {
            _stepEnum = stepEnum;
            // The enum value is concatenated, so its member name is what the user sees.
            this.lblMessage.Text = "您上次的操作进行到【" + stepEnum + "】，是否继续上次的操作？";
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            // Only a checked box writes the setting; leaving it unchecked does not reset an
            // earlier "true".
            if (this.chkAutoContinue.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "true");
            }
            Presenter.OnContinueLastOperation(_stepEnum);
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("重新开始将清除上次的商品和操作记录，确定重新开始吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // Cancel leaves the view as it is and nothing is cleared.
            if (result == DialogResult.OK)
            {
                Presenter.OnRestart();
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.chkAutoContinue = new CheckBox();
            this.btnContinue = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(20, 20);
            this.lblMessage.Size = new Size(600, 24);

            this.chkAutoContinue.Location = new Point(20, 55);
            this.chkAutoContinue.Size = new Size(300, 22);
            this.chkAutoContinue.Text = "以后打开工具时自动继续上次的操作";

            this.btnContinue.Location = new Point(20, 90);
            this.btnContinue.Size = new Size(110, 26);
            this.btnContinue.Text = "继续上次操作";
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);

            this.btnRestart.Location = new Point(140, 90);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.chkAutoContinue);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnRestart);
            this.Name = "LastOpeView";
            this.Size = new Size(700, 450);
            this.ResumeLayout(false);
        }
    }
}
