// Per-tool copy of 143 SetTransSortView (QuaveZa), with the Mogujie names.
using Renrafen.Tool.ComModule.CommOperate.Common;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 店铺分类：上部放类目转换模块（TransSort）的页面，下部是操作按钮；转换结束后才能下一步
    /// </summary>
    public class SetTransSortView : XtraUserControl, ISetTransSortView
    {
        private LabelControl lblMessage;
        private Panel plRefView;
        private SimpleButton btnBefore;
        private SimpleButton btnNext;
        private SimpleButton btnStop;
        private SimpleButton btnRestart;

        public SetTransSortView()
        {
            InitializeComponent();
        }

        public ISetTransSortPresenter Presenter { get; set; }

        /// <summary>
        /// Clears the host panel first, so at most one embedded view is ever shown; a null argument
        /// leaves the panel empty.
        /// </summary>
        public void LoadRefView(UserControl refTransSortView)
        {
            this.plRefView.Controls.Clear();
            if (refTransSortView != null)
            {
                refTransSortView.Dock = DockStyle.Fill;
                this.plRefView.Controls.Add(refTransSortView);
            }
        }

        /// <summary>
        /// 类目转换在自己的线程里结束，这里转到界面线程
        /// </summary>
        public void SetNextStepEnabled(bool enabled)
        {
            // On a worker thread, BeginInvoke queues this same method on the UI thread and returns
            // at once, so the caller does not wait for the buttons to change.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(SetNextStepEnabled), enabled);
                return;
            }
            // Next and Back move together and Stop is always the opposite, so Stop can be pressed
            // only while conversion runs: false disables navigation and enables Stop.
            this.btnNext.Enabled = enabled;
            this.btnBefore.Enabled = enabled;
            this.btnStop.Enabled = !enabled;
        }

        public void ShowView()
        {
            // The host view is looked up by CommonData.ToolCode; if none is registered, the call
            // does nothing.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void ShowErrMsg(string message)
        {
            XtraMessageBox.Show(message, "提示信息");
        }

        /// <summary>
        /// 从自己店铺添加的商品换一句提示
        /// </summary>
        public void ChangeMessage(int sysId)
        {
            this.lblMessage.Text = "请为从店铺添加的商品设置蘑菇街的类目，全部转换成功后单击“下一步”。";
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            this.Presenter.OnBeforeStep();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.Presenter.OnNext();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this.Presenter.OnStop();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            this.Presenter.OnRestart();
        }

        /// <summary>
        /// Builds an 80x26 button at y=7 in the given panel and wires its click handler;
        /// InitializeComponent places buttons 90 pixels apart at x 250, 340, 430 and 520.
        /// </summary>
        private SimpleButton NewButton(Panel panel, string text, int x, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Location = new Point(x, 7);
            button.Size = new Size(80, 26);
            button.Text = text;
            button.Click += click;
            panel.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Docking is applied from the last added control to the first, so the label takes the top
        /// and the button panel the bottom before plRefView, added first, fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.plRefView = new Panel();
            this.SuspendLayout();

            this.lblMessage.Dock = DockStyle.Top;
            this.lblMessage.Height = 24;
            this.lblMessage.Text = "请为商品设置蘑菇街的类目，全部转换成功后单击“下一步”。";

            this.plRefView.Dock = DockStyle.Fill;

            Panel plButtons = new Panel();
            plButtons.Dock = DockStyle.Bottom;
            plButtons.Height = 40;

            this.btnBefore = NewButton(plButtons, "上一步", 250, this.btnBefore_Click);
            this.btnNext = NewButton(plButtons, "下一步", 340, this.btnNext_Click);
            this.btnStop = NewButton(plButtons, "停止", 430, this.btnStop_Click);
            this.btnRestart = NewButton(plButtons, "重新开始", 520, this.btnRestart_Click);

            this.Controls.Add(this.plRefView);
            this.Controls.Add(plButtons);
            this.Controls.Add(this.lblMessage);
            this.Name = "SetTransSortView";
            this.Size = new Size(700, 450);
            this.ResumeLayout(false);
        }
    }
}
