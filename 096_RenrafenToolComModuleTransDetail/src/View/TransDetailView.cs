/*
 * A container control that shows one child at a time: the presenter swaps in either the progress
 * bar or the result view, each filling the whole area. Each swap clears every previous child
 * first, so the two views never appear together.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    internal class TransDetailView : DevExpress.XtraEditors.XtraUserControl, ITransDetailView, IViewBase
    {
        private System.ComponentModel.IContainer components = null;
        public TransDetailView()
        {
            this.InitializeComponent();
        }

        public ITransDetailPresenter TransDetailPresenter { get; set; }
        /// <summary>
        /// A null argument is ignored and leaves whatever child is shown in place.
        /// </summary>
        public void ShowProcessBar(UserControl progressBarView)
        {
            if (progressBarView != null)
            {
                // Clearing first removes the result view or an earlier bar before the new control
                // is docked.
                this.Controls.Clear();
                progressBarView.Dock = DockStyle.Fill;
                this.Controls.Add(progressBarView);
            }
        }
        /// <summary>
        /// Mirrors ShowProcessBar: it clears the container, then docks the result view to fill it.
        /// </summary>
        public void ShowTransDetailResult(UserControl transDetailResultView)
        {
            if (transDetailResultView != null)
            {
                this.Controls.Clear();
                transDetailResultView.Dock = DockStyle.Fill;
                this.Controls.Add(transDetailResultView);
            }
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose, before the base class
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets the default size to 980 by 560 and adds no child controls; the children come only
        /// from the two Show methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            base.Name = "TransDetailView";
            base.Size = new System.Drawing.Size(980, 560);
            this.ResumeLayout(false);
        }
    }
}
