/*
 * Shows a small panel asking whether to resume from a step reached earlier or to start over, and
 * hands the user's choice to an ILastOpePresenter. The presenter is set through the
 * LastOpePresenter property and must be assigned before either button is clicked, because both
 * click handlers call it directly. ShowView puts the step title into the prompt and passes the
 * control to ToolViewDisplay, which places it in the tool's tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 上次操作：继续上次的步骤或重新开始
    /// </summary>
    public class LastOpeView : XtraUserControl, ILastOpeView, IViewBase
    {
        private LabelControl lblInfo;
        private SimpleButton btnContinue;
        private SimpleButton btnRestart;

        public LastOpeView()
        {
            this.lblInfo = new LabelControl();
            this.btnContinue = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.lblInfo.Location = new Point(20, 30);
            this.lblInfo.Size = new Size(620, 40);
            this.btnContinue.Location = new Point(20, 90);
            this.btnContinue.Size = new Size(120, 26);
            this.btnContinue.Text = "继续上次操作";
            // The presenter is read when the button is clicked, not when the handler is attached,
            // so it can be assigned after the constructor has run.
            this.btnContinue.Click += delegate { LastOpePresenter.OnContinue(); };
            this.btnRestart.Location = new Point(160, 90);
            this.btnRestart.Size = new Size(120, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += delegate { LastOpePresenter.OnRestart(); };
            this.Controls.AddRange(new Control[] { this.lblInfo, this.btnContinue, this.btnRestart });
            this.Name = "LastOpeView";
            this.Size = new Size(660, 140);
        }

        public ILastOpePresenter LastOpePresenter { get; set; }

        public void ShowView(string stepTitle)
        {
            this.lblInfo.Text = "您上次操作到“" + stepTitle + "”，是否继续上次的操作？";
            ToolViewDisplay.Display(this);
        }
    }
}
