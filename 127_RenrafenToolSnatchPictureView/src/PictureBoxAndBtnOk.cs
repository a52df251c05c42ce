/*
 * A user control that shows an image file under a translucent caption naming its picture kind,
 * with a button below that reports the stored path through ClickBtnOk. Setting PicUrl stores the
 * path and at once resolves and loads the image. PicTypeId is read only during that load, so it
 * must be set before PicUrl for the caption to match. Clicking the picture gives the control
 * focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.SnatchPicture.View
{
    public class PictureBoxAndBtnOk : XtraUserControl
    {
        #region Designer

        private IContainer components;
        private SplitContainer splitContainer1;
        private PictureBox picBox;
        private SimpleButton btnOK;
        private Label lblPicType;
        private Panel panel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            splitContainer1 = new SplitContainer();
            lblPicType = new Label();
            picBox = new PictureBox();
            btnOK = new SimpleButton();
            panel1 = new Panel();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)picBox).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(panel1);
            splitContainer1.Panel1.Controls.Add(picBox);
            splitContainer1.Panel2.Controls.Add(btnOK);
            splitContainer1.Size = new Size(125, 165);
            splitContainer1.SplitterDistance = 132;
            splitContainer1.TabIndex = 0;
            // 
            // lblPicType
            // 
            lblPicType.AutoSize = true;
            lblPicType.BackColor = Color.Transparent;
            lblPicType.Font = new Font("Tahoma", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPicType.ForeColor = Color.White;
            lblPicType.Location = new Point(45, 5);
            lblPicType.Name = "lblPicType";
            lblPicType.Size = new Size(38, 17);
            lblPicType.TabIndex = 0;
            lblPicType.Text = "主图";
            lblPicType.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // picBox
            // 
            picBox.Dock = DockStyle.Fill;
            picBox.Location = new Point(0, 0);
            picBox.Name = "picBox";
            picBox.Size = new Size(125, 132);
            picBox.SizeMode = PictureBoxSizeMode.Zoom;
            picBox.TabIndex = 0;
            picBox.TabStop = false;
            picBox.MouseClick += picBox_MouseClick;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(25, 3);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 31;
            btnOK.Text = "选择";
            btnOK.Click += btnOK_Click;
            // 
            // panel1
            // 
            panel1.Controls.Add(lblPicType);
            panel1.Location = new Point(0, 55);
            panel1.Name = "panel1";
            panel1.Size = new Size(125, 25);
            panel1.TabIndex = 1;
            // 
            // PictureBoxAndBtnOk
            // 
            Controls.Add(splitContainer1);
            Name = "PictureBoxAndBtnOk";
            Size = new Size(125, 165);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)picBox).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region 委托事件&带参数的委托

        public delegate void ClickBtnOkEventHandler(string picUrl);

        public event ClickBtnOkEventHandler ClickBtnOk;

        #endregion

        #region Property

        /// <summary>
        ///   图片地址
        /// </summary>
        private string _picUrl = string.Empty;

        public PictureBoxAndBtnOk()
        {
            InitializeComponent();   
        }

        public string PicUrl
        {
            get { return _picUrl; }
            set
            {
                _picUrl = value;
                // The value is stored before loading, so the button reports it even when no file
                // is found.
                InitiPic(_picUrl);
            }
        }

        /// <summary>
        /// 图片种类
        /// </summary>
        private int _picTypeId = 0;
        /// <summary>
        /// 图片种类
        /// </summary>
        public int PicTypeId
        {
            get { return _picTypeId; }
            set
            {
                _picTypeId = value;
            }
        }

        /// <summary>
        ///   初始化画图片
        /// </summary>
        /// <param name="_picUrl"> </param>
        private void InitiPic(string _picUrl)
        {
            var finalImage = string.Empty;
            // Resolution tries the path as given, then relative to Application.StartupPath. If
            // neither exists, the method returns and the previous image and caption stay.
            if (System.IO.File.Exists(_picUrl))
                finalImage = _picUrl;
            else if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, _picUrl)))
                finalImage = System.IO.Path.Combine(Application.StartupPath, _picUrl);
            else
                return;

            var _picType = string.Empty;
            // Ids 1 to 5 choose a caption. Any other id, including the default 0, leaves the label
            // text empty while the gray strip still shows.
            switch (PicTypeId)
            {
                case 1: //主图
                    _picType = "主图";
                    break;
                case 2://描述图
                    _picType = "描述图";
                    break;
                case 3: //手机图
                    _picType = "手机图";
                    break;
                case 4: //颜色图
                    _picType = "颜色图";
                    break;
                case 5: //吊牌
                    _picType = "吊牌";
                    break;
                default:
                    break;
            }
            lblPicType.ForeColor = Color.White;
            lblPicType.BackColor = Color.Transparent;
            // This replaces the bold 10.5-point designer font with a regular 9-point one.
            lblPicType.Font = new Font("Tahoma", 9);
            lblPicType.Text = _picType;
            lblPicType.Location = new Point(45, 5);

            // An alpha of 100 makes the strip semi-transparent over the image.
            panel1.BackColor = Color.FromArgb(100, Color.Gray);
            panel1.Location = new Point(0, 55);
            panel1.Controls.Add(lblPicType);
            // Moving the panel into the picture box draws the caption over the image rather than
            // beside it in the split panel.
            picBox.Controls.Add(panel1);
            picBox.ImageLocation = finalImage;
        }

        #endregion

        /// <summary>
        ///   选择
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The event fires only when it has a subscriber and the path is non-empty; the path
            // may still name a missing file.
            if (ClickBtnOk != null && !string.IsNullOrEmpty(_picUrl))
            {
                ClickBtnOk(_picUrl);
            }
        }

        /// <summary>
        ///   点击图片，控件发生获焦事件，其他图片控件失去焦点
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void picBox_MouseClick(object sender, MouseEventArgs e)
        {
            Focus();
        }
    }
}
