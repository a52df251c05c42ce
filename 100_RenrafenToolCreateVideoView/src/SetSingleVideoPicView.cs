/*
 * Modal dialog that previews one image path and lets the user pick a different local image. It
 * returns the chosen path on OK, or the path it was given on cancel. SetPic keeps _picPath, the
 * label and the preview in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 把一张视频图片换成本地图片
    /// </summary>
    public class SetSingleVideoPicView : XtraForm, ISetSingleVideoPicView
    {
        private PictureBox picPreview;
        private LabelControl lblPath;
        private SimpleButton btnChoose;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private string _picPath;

        public SetSingleVideoPicView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        private void InitializeComponent()
        {
            this.picPreview = new PictureBox();
            this.lblPath = new LabelControl();
            this.btnChoose = new SimpleButton();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            this.picPreview.Location = new Point(12, 12);
            this.picPreview.Size = new Size(300, 300);
            this.picPreview.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPreview.BorderStyle = BorderStyle.FixedSingle;
            this.lblPath.Location = new Point(12, 320);
            this.lblPath.Size = new Size(300, 20);
            this.btnChoose.Location = new Point(12, 348);
            this.btnChoose.Size = new Size(100, 24);
            this.btnChoose.Text = "选择本地图片";
            this.btnChoose.Click += new EventHandler(this.btnChoose_Click);
            this.btnOk.Location = new Point(132, 348);
            this.btnOk.Size = new Size(85, 24);
            this.btnOk.Text = "确定";
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(227, 348);
            this.btnCancel.Size = new Size(85, 24);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.ClientSize = new Size(324, 384);
            this.Controls.Add(this.picPreview);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.btnChoose);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "替换视频图片";
            this.ResumeLayout(false);
        }

        #region ISetSingleVideoPicView 成员

        public string ShowView(string picPath)
        {
            string original = picPath;
            SetPic(picPath);
            // Cancel or closing the form returns the input unchanged, so callers can assign the
            // result unconditionally.
            return this.ShowDialog() == DialogResult.OK ? _picPath : original;
        }

        #endregion

        private void SetPic(string picPath)
        {
            _picPath = picPath;
            this.lblPath.Text = picPath;
            // A failure while setting the preview only clears the image; _picPath and the label
            // keep the new path.
            try
            {
                this.picPreview.ImageLocation = picPath;
            }
            catch (Exception)
            {
                this.picPreview.Image = null;
            }
        }

        private void btnChoose_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.gif;*.bmp";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SetPic(dialog.FileName);
                }
            }
        }
    }
}
