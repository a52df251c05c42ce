/*
 * Hosts one HTML editor that fills the control, and exposes the editor's body HTML through
 * BodyHtml, so anything that reads or writes that property works directly on the editor content.
 * RemoveUselessPictures does no work itself. It hands the request to the presenter in
 * DescPresenter. ShowMessage shows a prompt box, but only for text that is not blank.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// 宝贝描述(HTML编辑)
    /// </summary>
    internal class DescView : XtraUserControl, IDescView, IViewBase
    {
        private System.ComponentModel.IContainer components = null;
        private Renrafen.Tool.ComModule.Commom.HtmlEditor.HtmlEditor htmlEditor;

        public DescView()
        {
            this.InitializeComponent();
        }

        #region IDescView 成员

        public IDescPresenter DescPresenter { get; set; }

        /// <summary>
        /// 编辑器中的描述HTML
        /// </summary>
        public string BodyHtml
        {
            get { return this.htmlEditor.BodyHtml; }
            set { this.htmlEditor.BodyHtml = value; }
        }

        public void RemoveUselessPictures()
        {
            // DescPresenter must be assigned before this runs, or the call throws
            // NullReferenceException.
            this.DescPresenter.OnRemoveUselessPictures();
        }

        public void ShowMessage(string msg)
        {
            // Null, empty and whitespace-only messages are dropped with nothing shown.
            if (!string.IsNullOrEmpty(msg) && msg.Trim().Length > 0)
            {
                XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.htmlEditor = new Renrafen.Tool.ComModule.Commom.HtmlEditor.HtmlEditor();
            this.SuspendLayout();
            //
            // htmlEditor
            //
            this.htmlEditor.Dock = DockStyle.Fill;
            this.htmlEditor.EditorBackColor = Color.White;
            this.htmlEditor.EditorForeColor = Color.Black;
            this.htmlEditor.Name = "htmlEditor";
            this.htmlEditor.Size = new Size(440, 320);
            //
            // DescView
            //
            this.Controls.Add(this.htmlEditor);
            this.Name = "DescView";
            this.Size = new Size(440, 320);
            this.ResumeLayout(false);
        }
    }
}
