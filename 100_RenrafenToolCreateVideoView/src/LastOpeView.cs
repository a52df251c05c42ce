/*
 * Shown when earlier work was left unfinished. It offers to continue or to restart and forwards
 * each choice to LastOpePresenter, which must be set before the buttons are used. ShowView only
 * places the control in the tool view for the current ToolCode, and does nothing if none is found.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 上次操作中断：继续上次的工作或重新开始（清除上次的商品和视频）
    /// </summary>
    public class LastOpeView : XtraUserControl, ILastOpeView
    {
        private LabelControl lblInfo;
        private SimpleButton btnContinue;
        private SimpleButton btnRestart;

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
            this.lblInfo.Text = "您上次的工作没有完成，是否继续上次的工作？（重新开始将清除上次的商品和视频）";

            this.btnContinue.Location = new Point(20, 90);
            this.btnContinue.Size = new Size(120, 26);
            this.btnContinue.Text = "继续上次工作";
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

        /// <summary>
        /// Set by the caller; the view never assigns it itself.
        /// </summary>
        public ILastOpePresenter LastOpePresenter { get; set; }

        public void ShowView()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void btnContinue_Click(object sender, EventArgs e)
        {
            LastOpePresenter.OnContinue();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            LastOpePresenter.OnRestart();
        }
    }
}
