/*
 * Wizard page for the category-conversion step. It hosts a conversion control passed in by the
 * presenter in its fill panel and forwards the bottom buttons to ISetTransSortPresenter, including
 * the pre-conversion checkbox state. The presenter drives button state through SetNextStepEnabled,
 * which can be called off the UI thread and marshals itself back. ShowView and every button read
 * Presenter, so Presenter must be assigned first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 类目转换页面：上部放类目转换模块（TransSort）的页面，下部是操作按钮；转换结束后才能下一步。
    /// </summary>
    public class SetTransSortView : XtraUserControl, ISetTransSortView
    {
        private LabelControl lblMessage;
        private Panel plRefView;
        private CheckBox chkPreTransProperty;
        private SimpleButton btnBefore;
        private SimpleButton btnNext;
        private SimpleButton btnStop;
        private SimpleButton btnRestart;

        public SetTransSortView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fill panel is added before the bottom and top bars. WinForms docks controls in
        /// reverse order of addition, so the edge bars take their strips first and the fill panel
        /// gets the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.plRefView = new Panel();
            this.chkPreTransProperty = new CheckBox();
            this.btnBefore = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.btnStop = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Dock = DockStyle.Top;
            this.lblMessage.Height = 24;
            this.lblMessage.Text = "请为商品设置目标平台的类目，全部转换成功后单击“下一步”。";

            this.plRefView.Dock = DockStyle.Fill;

            Panel plButtons = new Panel();
            plButtons.Dock = DockStyle.Bottom;
            plButtons.Height = 40;

            this.chkPreTransProperty.Location = new Point(10, 10);
            this.chkPreTransProperty.Size = new Size(160, 22);
            this.chkPreTransProperty.Text = "属性预转换";

            this.btnBefore.Location = new Point(250, 7);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnNext.Location = new Point(340, 7);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.btnStop.Location = new Point(430, 7);
            this.btnStop.Size = new Size(80, 26);
            this.btnStop.Text = "停止";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);

            this.btnRestart.Location = new Point(520, 7);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            plButtons.Controls.Add(this.chkPreTransProperty);
            plButtons.Controls.Add(this.btnBefore);
            plButtons.Controls.Add(this.btnNext);
            plButtons.Controls.Add(this.btnStop);
            plButtons.Controls.Add(this.btnRestart);

            this.Controls.Add(this.plRefView);
            this.Controls.Add(plButtons);
            this.Controls.Add(this.lblMessage);
            this.Name = "SetTransSortView";
            this.Size = new Size(700, 450);
            this.ResumeLayout(false);
        }

        #region ISetTransSortView 成员

        public ISetTransSortPresenter Presenter { get; set; }

        /// <summary>
        /// 放入类目转换模块的页面
        /// </summary>
        public void LoadRefView(UserControl refTransSortView)
        {
            // Clearing first means each call replaces the hosted page instead of stacking a second
            // one. Passing null just leaves the panel empty.
            this.plRefView.Controls.Clear();
            if (refTransSortView != null)
            {
                refTransSortView.Dock = DockStyle.Fill;
                this.plRefView.Controls.Add(refTransSortView);
            }
        }

        /// <summary>
        /// true unlocks previous and next and disables stop; false does the reverse. Stop is
        /// therefore usable only while the other two are locked.
        /// </summary>
        public void SetNextStepEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues this same method on the UI thread without waiting. The return
                // keeps the controls from being touched on the calling thread.
                this.BeginInvoke(new Action<bool>(SetNextStepEnabled), enabled);
                return;
            }
            this.btnNext.Enabled = enabled;
            this.btnBefore.Enabled = enabled;
            this.btnStop.Enabled = !enabled;
        }

        public void ShowView()
        {
            // If no tool view is registered for the presenter's ToolCode, the page is not shown
            // and nothing reports it.
            ToolViewBase toolView = ToolInfo.GetToolView(this.Presenter.ToolCode);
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
        /// 商品数超过工具的限制时的提示
        /// </summary>
        public void ShowMessageByLimitNum(int viewItemCount)
        {
            // Overwrites the banner with the count the caller passes, e.g. 120 puts 120 into the
            // sentence.
            this.lblMessage.Text = string.Format("本次共有{0}个商品，超出限制的商品不会转换。", viewItemCount);
        }

        public void ChangeMessage(int sysId)
        {
            // Only this one platform value changes the banner; any other sysId keeps the current
            // text.
            if (sysId == (int)ViewEntity.SysEnumSnatch.Alibaba)
            {
                this.lblMessage.Text = "请为商品设置阿里巴巴的类目，全部转换成功后单击“下一步”。";
            }
        }

        #endregion

        private void btnBefore_Click(object sender, EventArgs e)
        {
            this.Presenter.OnBeforeStep();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Passes the checkbox state so the presenter learns with the next step whether
            // property pre-conversion was requested.
            this.Presenter.OnNext(this.chkPreTransProperty.Checked);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this.Presenter.OnStop();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            this.Presenter.OnRestart();
        }
    }
}
