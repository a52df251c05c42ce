/*
 * A WinForms user control that hosts one progress bar and passes its setup and progress updates
 * straight through to it, while holding a presenter reference that is assigned from outside.
 */
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.View
{
    class ProgressBarView : DevExpress.XtraEditors.XtraUserControl, IProgressBarView, IViewBase
    {
        private System.ComponentModel.IContainer components;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;

        public ProgressBarView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The maximum comes before the minimum in both this signature and the forwarded call.
        /// </summary>
        public void InitialView(string taskInfo,int maxValue,int minValue)
        {
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetCurrentProgress(int currentValue,string currentProgressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(currentValue,currentProgressInfo);
        }

        public IProgressBarPresenter Presenter { get; set; }

        /// <summary>
        /// The designer container is released only on an explicit dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bar is anchored top, left and right, so it widens with the control but stays 213
        /// pixels from the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.SuspendLayout();
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(0, 213);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(950, 95);
            this.renrafenProgressBar.TabIndex = 0;
            // 
            // ProgressBarView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "ProgressBarView";
            this.Size = new System.Drawing.Size(950, 535);
            this.ResumeLayout(false);
        }
    }
}
