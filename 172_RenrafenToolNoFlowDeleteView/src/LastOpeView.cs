/*
 * A prompt page asking whether to resume handling the no-flow items found last time. Its two
 * buttons pass the choice to the presenter's OnContinue or OnRestart, and ShowView only places the
 * control in the tool window. Presenter is read when a button is clicked, so it must be set before
 * the page is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;

namespace Renrafen.Tool.NoFlowDelete.View
{
    /// <summary>
    /// 上次操作：继续处理上次找到的无流量商品
    /// </summary>
    public class LastOpeView : XtraUserControl, ILastOpeView
    {
        public LastOpeView()
        {
            this.SuspendLayout();
            LabelControl lblInfo = new LabelControl();
            lblInfo.Location = new Point(20, 30);
            lblInfo.Size = new Size(620, 20);
            lblInfo.Text = "您上次找到的无流量商品还没有处理完，是否继续上次的操作？";
            this.Controls.Add(lblInfo);
            this.Controls.Add(ViewHelper.NewButton("继续上次操作", 20, 70, 120, AnchorStyles.Top | AnchorStyles.Left, (s, e) => Presenter.OnContinue()));
            this.Controls.Add(ViewHelper.NewButton("重新开始", 160, 70, 120, AnchorStyles.Top | AnchorStyles.Left, (s, e) => Presenter.OnRestart()));
            this.Name = "LastOpeView";
            this.Size = new Size(660, 120);
            this.ResumeLayout(false);
        }

        public ILastOpePresenter Presenter { get; set; }

        public void ShowView()
        {
            ViewHelper.DisplayInTool(this);
        }
    }
}
