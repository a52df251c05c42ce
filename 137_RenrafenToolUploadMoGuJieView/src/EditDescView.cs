// Per-tool copy of 143 EditDescView (QuaveZa), with the Mogujie names.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 单独编辑描述的窗口：确定时把编辑后的描述交回
    /// </summary>
    public class EditDescView : XtraForm, IEditDescView
    {
        private Panel plDesc;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public EditDescView()
        {
            InitializeComponent();
        }

        public IEditDescPresenter EditDescPresenter { get; set; }

        /// <summary>
        /// Any previous content is removed first. A given control is docked to fill the panel, and
        /// null leaves the panel empty.
        /// </summary>
        public void LoadView(UserControl descView)
        {
            this.plDesc.Controls.Clear();
            if (descView != null)
            {
                descView.Dock = DockStyle.Fill;
                this.plDesc.Controls.Add(descView);
            }
        }

        public void ShowView()
        {
            // ShowDialog blocks until the window closes, so LoadView should be called beforehand
            // to give the dialog its content.
            this.Icon = ToolServer.ToolBoxIcon;
            this.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The presenter is told before the window closes. Cancel closes without calling it, so
            // edits are not handed back.
            EditDescPresenter.OnOK();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The fill panel is added before the bottom button bar. Docking is laid out from the last
        /// added control, so the bar keeps its 40 pixels and the description fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.plDesc = new Panel();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            this.plDesc.Dock = DockStyle.Fill;
            Panel plButtons = new Panel();
            plButtons.Dock = DockStyle.Bottom;
            plButtons.Height = 40;
            this.btnOk.Location = new Point(520, 7);
            this.btnOk.Size = new Size(80, 26);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(610, 7);
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            plButtons.Controls.Add(this.btnOk);
            plButtons.Controls.Add(this.btnCancel);

            this.Controls.Add(this.plDesc);
            this.Controls.Add(plButtons);
            this.ClientSize = new Size(700, 500);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "EditDescView";
            this.Text = "编辑描述";
            this.ResumeLayout(false);
        }
    }
}
