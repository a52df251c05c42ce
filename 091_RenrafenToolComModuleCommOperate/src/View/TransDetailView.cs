/*
 * Wizard page for the detail-conversion step. It hosts the detail control passed in by the
 * presenter and forwards previous, next, upload, stop and restart to ITransDetailPresenter. The
 * presenter calls SetControls to switch between the running state, where only stop works, and the
 * finished state. SetControls may arrive from a worker thread and re-posts itself to the UI
 * thread. Presenter must be set before ShowView or any click.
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
    /// 转换明细页面：上部放明细模块（TransDetail）的页面，下部是操作按钮；转换结束后才能下一步或上传。
    /// </summary>
    public class TransDetailView : XtraUserControl, ITransDetailView
    {
        private LabelControl lblMessage;
        private Panel plRefView;
        private SimpleButton btnBefore;
        private SimpleButton btnNext;
        private SimpleButton btnUpload;
        private SimpleButton btnStop;
        private SimpleButton btnRestart;

        public TransDetailView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fill panel is added before the docked bars because WinForms docks the last-added
        /// controls first. This leaves the middle for the hosted page.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.plRefView = new Panel();
            this.btnBefore = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.btnUpload = new SimpleButton();
            this.btnStop = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Dock = DockStyle.Top;
            this.lblMessage.Height = 24;
            this.lblMessage.Text = "正在转换商品明细，转换结束后请检查商品信息。";

            this.plRefView.Dock = DockStyle.Fill;

            Panel plButtons = new Panel();
            plButtons.Dock = DockStyle.Bottom;
            plButtons.Height = 40;

            this.btnBefore.Location = new Point(160, 7);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnNext.Location = new Point(250, 7);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.btnUpload.Location = new Point(340, 7);
            this.btnUpload.Size = new Size(100, 26);
            this.btnUpload.Text = "保存商品上传";
            this.btnUpload.Click += new EventHandler(this.btnUpload_Click);

            this.btnStop.Location = new Point(450, 7);
            this.btnStop.Size = new Size(80, 26);
            this.btnStop.Text = "停止";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);

            this.btnRestart.Location = new Point(540, 7);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            plButtons.Controls.Add(this.btnBefore);
            plButtons.Controls.Add(this.btnNext);
            plButtons.Controls.Add(this.btnUpload);
            plButtons.Controls.Add(this.btnStop);
            plButtons.Controls.Add(this.btnRestart);

            this.Controls.Add(this.plRefView);
            this.Controls.Add(plButtons);
            this.Controls.Add(this.lblMessage);
            this.Name = "TransDetailView";
            this.Size = new Size(700, 450);
            this.ResumeLayout(false);
        }

        #region ITransDetailView 成员

        public ITransDetailPresenter Presenter { get; set; }

        public void ShowView()
        {
            // Does nothing when no tool view exists for the presenter's ToolCode.
            ToolViewBase toolView = ToolInfo.GetToolView(this.Presenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 转换结束前只能停止；结束后可以上一步、下一步和上传
        /// </summary>
        public void SetControls(bool transEnd)
        {
            // Calls from other threads are queued onto the UI thread with BeginInvoke and return
            // immediately. The caller does not wait for the buttons to change.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(SetControls), transEnd);
                return;
            }
            // With transEnd true, previous, next and upload unlock and stop locks; false reverses
            // all four.
            this.btnBefore.Enabled = transEnd;
            this.btnNext.Enabled = transEnd;
            this.btnUpload.Enabled = transEnd;
            this.btnStop.Enabled = !transEnd;
        }

        /// <summary>
        /// 放入明细模块的页面
        /// </summary>
        public void LoadView(UserControl refTransDetailView)
        {
            // Clears the panel so a repeated call swaps the hosted page rather than adding
            // another. A null argument only empties the panel.
            this.plRefView.Controls.Clear();
            if (refTransDetailView != null)
            {
                refTransDetailView.Dock = DockStyle.Fill;
                this.plRefView.Controls.Add(refTransDetailView);
            }
        }

        public void ShowMessage(string checkResult)
        {
            XtraMessageBox.Show(checkResult, "提示信息");
        }

        public void ChangeMessage(int sysId)
        {
            // Only this platform value rewrites the banner; other ids keep the current text.
            if (sysId == (int)ViewEntity.SysEnumSnatch.Alibaba)
            {
                this.lblMessage.Text = "正在把商品转换为阿里巴巴的商品，转换结束后请检查商品信息。";
            }
        }

        #endregion

        private void btnBefore_Click(object sender, EventArgs e)
        {
            this.Presenter.OnBeforeStep();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.Presenter.OnNext();
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            this.Presenter.OnUpload();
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
