/*
 * Wraps an HtmlEditor so a presenter can read and replace the item description as HTML, and
 * forwards the two toolbar buttons to DescPresenter. Results come back through ShowMessage into
 * the label beside the buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom.HtmlEditor;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;

namespace Renrafen.Tool.Weidian.View
{
    /// <summary>
    /// 宝贝描述编辑控件：HTML编辑器，可移除无效图片和外链
    /// </summary>
    public class DescView : XtraUserControl, IDescView
    {
        private HtmlEditor htmlEditor;
        private SimpleButton btnRemovePics;
        private SimpleButton btnClearATag;
        private LabelControl lblMessage;

        public DescView()
        {
            InitializeComponent();
        }

        public IDescPresenter DescPresenter { get; set; }

        /// <summary>
        /// Reads and writes the editor's body directly; this control keeps no copy of its own.
        /// </summary>
        public string BodyHtml
        {
            get { return this.htmlEditor.BodyHtml; }
            set { this.htmlEditor.BodyHtml = value; }
        }

        public void ShowMessage(string message)
        {
            this.lblMessage.Text = message;
        }

        private void btnRemovePics_Click(object sender, EventArgs e)
        {
            DescPresenter.OnRemoveUselessPictures();
        }

        private void btnClearATag_Click(object sender, EventArgs e)
        {
            DescPresenter.OnClearATag();
        }

        private void InitializeComponent()
        {
            this.htmlEditor = new HtmlEditor();
            this.btnRemovePics = new SimpleButton();
            this.btnClearATag = new SimpleButton();
            this.lblMessage = new LabelControl();
            this.SuspendLayout();

            Panel plTop = new Panel();
            plTop.Dock = DockStyle.Top;
            plTop.Height = 32;
            this.btnRemovePics.Location = new Point(3, 3);
            this.btnRemovePics.Size = new Size(100, 26);
            this.btnRemovePics.Text = "移除无效图片";
            this.btnRemovePics.Click += new EventHandler(this.btnRemovePics_Click);
            this.btnClearATag.Location = new Point(108, 3);
            this.btnClearATag.Size = new Size(100, 26);
            this.btnClearATag.Text = "移除外链";
            this.btnClearATag.Click += new EventHandler(this.btnClearATag_Click);
            this.lblMessage.Location = new Point(215, 8);
            this.lblMessage.Size = new Size(480, 20);
            plTop.Controls.Add(this.btnRemovePics);
            plTop.Controls.Add(this.btnClearATag);
            plTop.Controls.Add(this.lblMessage);

            this.htmlEditor.Dock = DockStyle.Fill;

            this.Controls.Add(this.htmlEditor);
            this.Controls.Add(plTop);
            this.Name = "DescView";
            this.Size = new Size(700, 350);
            this.ResumeLayout(false);
        }
    }
}
