/*
 * Runs a caller-supplied delegate on a background thread and returns its result, while a modal
 * window that starts out invisible shows an animated label and a looping progress bar. Start
 * stores the delegate, clears the result, enables the timer, passes the parameters to the
 * BackgroundWorker and then blocks in ShowDialog. Each timer tick may reveal the window and
 * advances the animation. When the worker completes, AfterFinish stops the timer, reports any
 * error and closes the form, which ends ShowDialog so Start can return the stored result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// Modal wait dialog. The delegate runs on a BackgroundWorker while ShowDialog keeps the UI
    /// thread pumping messages.
    /// </summary>
    public class ExcuteUseProgessBarForm : Form
    {
        /// <summary>
        /// Number of markers after the task text; it carries over between ticks and Start does not
        /// reset it.
        /// </summary>
        private int _dotCount = 0;
        private string _taskInfo;
        /// <summary>
        /// Set on Load and used as the start of the 0.2 s reveal delay.
        /// </summary>
        private DateTime _beginTime;
        private ExcuteDelegate _excuteDelegate;
        /// <summary>
        /// Written by the worker thread and read by Start after ShowDialog returns; Start clears it
        /// so a failed run cannot return an earlier result.
        /// </summary>
        private object _returnObj;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblTaskInfo;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        public ExcuteUseProgessBarForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// interval sets the timer tick in milliseconds and must be at least 1, or Timer.Interval
        /// throws.
        /// </summary>
        public object Start(string taskName, int interval, ExcuteDelegate excuteDelegate, params object[] parms)
        {
            this.Text = taskName;
            // Built once per run; SetCurProgress appends the markers to this text on every tick.
            _taskInfo = "正在" + taskName + "，请稍候";
            _excuteDelegate = excuteDelegate;
            _returnObj = null;

            // Keeps the still-transparent window above other windows; timer1_Tick or AfterFinish
            // clears it.
            this.TopMost = true;

            timer1.Interval = interval;
            timer1.Enabled = true;
            // The worker starts before ShowDialog so the task runs while the dialog pumps
            // messages; RunWorkerAsync throws if this instance's worker is still busy.
            backgroundWorker1.RunWorkerAsync(parms);
            // ShowDialog returns only after AfterFinish closes the form, so _returnObj is read
            // after the worker has set it.
            this.ShowDialog();
            return _returnObj;
        }

        /// <summary>
        /// Same as the overload above, but keeps the timer's current interval, which is 200 ms from
        /// InitializeComponent unless it was changed earlier.
        /// </summary>
        public object Start(string taskName, ExcuteDelegate excuteDelegate, params object[] parms)
        {
            this.Text = taskName;
            _taskInfo = "正在" + taskName + "，请稍候";
            _excuteDelegate = excuteDelegate;
            _returnObj = null;

            this.TopMost = true;
            timer1.Enabled = true;
            backgroundWorker1.RunWorkerAsync(parms);
            this.ShowDialog();
            return _returnObj;
        }

        /// <summary>
        /// The form loads fully transparent. It becomes visible only after 0.2 s, so short tasks
        /// never show a window. TopMost is dropped at the moment it appears.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Opacity < 0.1)
            {
                if ((DateTime.Now - _beginTime).TotalSeconds > 0.2)
                {
                    this.TopMost = false;
                    this.Opacity = 1;
                }
            }
            // Runs on every tick, including while the window is still transparent.
            SetCurProgress();
        }

        /// <summary>
        /// The marker count cycles through 0 to 15 '&gt;' characters, 16 states. The bar counts up
        /// and wraps to Minimum because it tracks elapsed ticks, not real progress.
        /// </summary>
        private void SetCurProgress()
        {
            if (_dotCount >= 15)
            {
                _dotCount = 0;
            }
            else
            {
                _dotCount++;
            }
            string curInfo = "";
            for (int i = 0; i < _dotCount; i++)
            {
                curInfo += ">";
            }
            lblTaskInfo.Text = _taskInfo + curInfo;

            // With the ProgressBar defaults of 0 and 100 and 200 ms ticks, the bar reaches 100
            // after about 20 seconds and drops back to 0 on the next tick.
            if (this.progressBar.Value < this.progressBar.Maximum)
            {
                this.progressBar.Value = this.progressBar.Value + 1;
            }
            else if (this.progressBar.Value >= this.progressBar.Maximum)
            {
                this.progressBar.Value = this.progressBar.Minimum;
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] parms = null;
            // If Argument is not an object[], the as cast gives null and the delegate receives
            // null.
            if (e.Argument != null)
            {
                parms = e.Argument as object[];
            }
            // Runs on the worker thread. An exception here reaches RunWorkerCompleted as e.Error,
            // leaving _returnObj null.
            _returnObj = _excuteDelegate(parms);
        }
        /// <summary>
        /// Matches AfterFinish's signature so Invoke can pass the error across to the UI thread.
        /// </summary>
        private delegate void AfterFinishDelegate(Exception error);
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Covers the case where the completion event arrives off the UI thread.
            if (this.InvokeRequired)
            {
                AfterFinishDelegate del = new AfterFinishDelegate(AfterFinish);
                this.Invoke(del, new object[] { e.Error });
            }
            else
            {
                AfterFinish(e.Error);
            }
        }

        private void ExcuteUseProgessBarForm_Load(object sender, EventArgs e)
        {
            // Because _beginTime is recorded here, the reveal delay counts from when the form
            // loads, not from the call to Start.
            this.Opacity = 0;
            _beginTime = DateTime.Now;
        }

        private void AfterFinish(Exception error)
        {
            this.TopMost = false;
            // Stops ticks from updating controls while message boxes are open and the form is
            // closing.
            timer1.Enabled = false;
            if (error == null)
            {
                // This only sets ShowDialog's return value, which Start ignores; the caller sees
                // only _returnObj.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                Log.WriteLog(error);
                // Errors whose message or stack trace contains this specific text get a
                // permissions hint and a help page in the browser. All other errors show their
                // message. Either way the caller receives null.
                if ((error.Message != null && (
                        error.Message.IndexOf("无法生成临时类(result=1)") >= 0
                        || error.Message.IndexOf("unable to", StringComparison.OrdinalIgnoreCase) >= 0 && error.Message.IndexOf("(result=1)", StringComparison.OrdinalIgnoreCase) >= 0
                    ))
                    || (error.StackTrace != null && (
                        error.StackTrace.IndexOf("无法生成临时类(result=1)") >= 0
                        || error.StackTrace.IndexOf("unable to", StringComparison.OrdinalIgnoreCase) >= 0 && error.StackTrace.IndexOf("(result=1)", StringComparison.OrdinalIgnoreCase) >= 0
                        ))
                    )
                {
                    // The test looks at both Message and StackTrace; the English form needs both
                    // substrings, compared case-insensitively, while the other phrase must match
                    // exactly.
                    MessageBox.Show(this.Text + "失败。可能是360杀毒、卡巴斯基等安全软件限制了权限导致的。" + Environment.NewLine
                        + "请根据稍后弹出的网页的提示，解决权限不足的问题", this.Text + "失败");
                    // MessageBox.Show blocks, so the page opens only after the user dismisses the
                    // box.
                    UrlUtil.OpenUrlUseDefaultBrowser("http://faq.toolbox.example/post/1446.html");
                }
                else
                {
                    MessageBox.Show(this.Text + "失败。失败原因：" + error.Message, this.Text + "失败");
                }
                this.DialogResult = DialogResult.Cancel;
            }
            // Closing ends the modal loop, so ShowDialog in Start returns.
            this.Close();
        }

        private void progressBar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the timer was created with this container, so this call disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Sets the default 200 ms tick and wires up the Load, Tick, DoWork and RunWorkerCompleted
        /// handlers that drive the flow; equal minimum and maximum sizes keep the dialog from being
        /// resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcuteUseProgessBarForm));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblTaskInfo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(6, 46);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(324, 23);
            this.progressBar.TabIndex = 0;
            this.progressBar.Click += new System.EventHandler(this.progressBar_Click);
            // 
            // lblTaskInfo
            // 
            this.lblTaskInfo.AutoSize = true;
            this.lblTaskInfo.Location = new System.Drawing.Point(6, 21);
            this.lblTaskInfo.Name = "lblTaskInfo";
            this.lblTaskInfo.Size = new System.Drawing.Size(29, 12);
            this.lblTaskInfo.TabIndex = 1;
            this.lblTaskInfo.Text = "正在";
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // ExcuteUseProgessBarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 95);
            this.ControlBox = false;
            this.Controls.Add(this.lblTaskInfo);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(340, 124);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(340, 124);
            this.Name = "ExcuteUseProgessBarForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "进度条窗体";
            this.Load += new System.EventHandler(this.ExcuteUseProgessBarForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
