/*
 * Hosts one step of an upload flow at a time in a DevExpress user control. The presenter passes in
 * either a progress-bar view or a result view. Each call replaces whatever is currently shown with
 * that control, docked to fill the whole area.
 */
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.ToolBox.Common;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MVP = Renrafen.Tool.ComModule.Upload.IPresenter;

namespace Renrafen.Tool.ComModule.Upload.View
{
    internal class UploadView : XtraUserControl, IUploadView, IViewBase
    {
        private IContainer components;

        public UploadView()
        {
            InitializeComponent();
        }

        public MVP.IUploadPresenter Presenter { get; set; }

        public void ShowProcessBar(UserControl progressBarView)
        {
            if (progressBarView != null)
            {
                // Clearing first keeps only one child visible, and a null argument leaves the
                // current content as it is.
                this.Controls.Clear();
                progressBarView.Dock = DockStyle.Fill;
                this.Controls.Add(progressBarView);
            }
        }

        public void ShowUploadResult(UserControl uploadResultView)
        {
            if (uploadResultView != null)
            {
                this.Controls.Clear();
                uploadResultView.Dock = DockStyle.Fill;
                this.Controls.Add(uploadResultView);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a default size of 980 by 560, which docked children fill.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "UploadView";
            this.Size = new Size(980, 560);
            this.ResumeLayout(false);
        }
    }
}
