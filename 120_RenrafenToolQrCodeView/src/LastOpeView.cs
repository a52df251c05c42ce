/*
 * Asks the user whether to resume an earlier step or start over. ShowView records the step, puts
 * that step's display name into the prompt and hands the control to the tool's host view. The two
 * buttons then report back to the presenter, and Continue passes the recorded step. ShowView must
 * run before either button is used, because the buttons read the step it stores, and Presenter
 * must already be set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QrCode.View
{
    /// <summary>
    /// 上次操作：继续上次的步骤或重新开始
    /// </summary>
    public class LastOpeView : XtraUserControl, ILastOpeView
    {
        private LabelControl lblInfo;
        private SimpleButton btnContinue;
        private SimpleButton btnRestart;

        /// <summary>
        /// Step last passed to ShowView; Continue hands it back unchanged.
        /// </summary>
        private StepEnum _stepEnum = StepEnum.Initial;

        public LastOpeView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.btnContinue = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblInfo.Location = new Point(20, 30);
            this.lblInfo.Size = new Size(620, 40);

            this.btnContinue.Location = new Point(20, 90);
            this.btnContinue.Size = new Size(120, 26);
            this.btnContinue.Text = "继续上次操作";
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);

            this.btnRestart.Location = new Point(160, 90);
            this.btnRestart.Size = new Size(120, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnRestart);
            this.Name = "LastOpeView";
            this.Size = new Size(660, 140);
            this.ResumeLayout(false);
        }

        #region ILastOpeView 成员

        public ILastOpePresenter Presenter { get; set; }

        public void ShowView(StepEnum stepEnum)
        {
            _stepEnum = stepEnum;
            this.lblInfo.Text = "您上次操作到“" + GetStepName(stepEnum) + "”，是否继续上次的操作？";

            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        /// <summary>
        /// Any step not listed, including Initial, falls back to the item-selection name.
        /// </summary>
        private static string GetStepName(StepEnum stepEnum)
        {
            switch (stepEnum)
            {
                case StepEnum.DownloadItems:
                    return "下载商品";
                case StepEnum.ShowDownloadItems:
                    return "抓取的商品";
                case StepEnum.DisplayQrCodeItems:
                    return "二维码列表";
                default:
                    return "选择商品";
            }
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            Presenter.OnContinueLastOperation(_stepEnum);
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            Presenter.OnRestart();
        }
    }
}
