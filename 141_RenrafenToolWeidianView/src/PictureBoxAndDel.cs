/*
 * Shows one picture as a thumbnail tile with a translucent strip of left and right arrows for
 * reordering, replace and delete buttons, and a hidden description box. Host code sets it up
 * through properties whose setters redraw parts of the tile: PicUrl loads the image, Index builds
 * the arrow strip, IsMinIndex and IsMaxIndex grey out an arrow, and PicDesc fills the description
 * box. InitView reads IsMinIndex and IsMaxIndex, so they are set before Index for the first draw.
 * Moving, replacing, deleting and saving descriptions are left to subscribers of the four events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.View.Properties;
using Renrafen.ToolBox.Common;
using NetworkImageAddressView = Renrafen.Tool.ComModule.Item.View.UCL.NetworkImageAddressView;

namespace Renrafen.Tool.Weidian.View
{
    public partial class PictureBoxAndDel : XtraUserControl
    {
        /// <summary>
        /// Filled lazily by ItemVDPresenter and stays null until that getter first runs.
        /// </summary>
        private IItemVDPresenter _itemVDPresenter;
        private int _picId;
        private int _picType;
        private int _itemId;
        private int _index;
        private bool _isMinIndex;
        private string _iamgeLocation = string.Empty;
        private string _picUrl = string.Empty;
        private int _shopId;
        private bool _isMaxIndex;
        private string _picDesc = string.Empty;

        /// <summary>
        /// movePattern is true from the left arrow and false from the right; picBox is the arrow
        /// control, whose Tag holds the tile's Index.
        /// </summary>
        public event MovePhotoPositionEventHandler MovePhotoPosition;

        public delegate void MovePhotoPositionEventHandler(PictureBox picBox, bool movePattern);

        /// <summary>
        /// Raised only by btnDel_Click, with the current PicUrl and a positive PicId.
        /// </summary>
        public event ClickBtnDelEventHandler ClickBtnDel;

        public delegate void ClickBtnDelEventHandler(string picUrl, Int32 picId);

        /// <summary>
        /// Receives the path chosen in the replace dialog, or an empty string when none was chosen.
        /// </summary>
        public event ClickBtnReplacePicEventHandler ClickBtnReplacePic;

        public delegate void ClickBtnReplacePicEventHandler(string picUrl, Int32 picId);

        /// <summary>
        /// Raised when the description box loses focus, with the trimmed text or an empty string.
        /// </summary>
        public event ChangeTxtPicDescEventHandler ChangeTxtPicDesc;

        public delegate void ChangeTxtPicDescEventHandler(string picDesc, int picId);
        
        public PictureBoxAndDel()
        {
            InitializeComponent();
        }

        #region Presenter层注入

        /// <summary>
        /// The first read fetches the presenter from ObjectGetter and caches it; the setter lets a
        /// caller supply one, and setting null makes the next read fetch again.
        /// </summary>
        private IItemVDPresenter ItemVDPresenter
        {
            get
            {
                if (_itemVDPresenter == null)
                {
                    _itemVDPresenter = ObjectGetter.GetPresenter<IItemVDPresenter>();
                }
                return _itemVDPresenter;
            }
            set
            {
                _itemVDPresenter = value;
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 路径
        /// </summary>
        public string PicUrl
        {
            get { return _picUrl; }
            set
            {
                _picUrl = value;
                // Reloads on every assignment; a path that cannot be found leaves the previous
                // image in place.
                InitPic();
            }
        }

        /// <summary>
        /// Created once per tile and reused by every InitView call, so their images, cursors and
        /// handlers carry over between calls.
        /// </summary>
        private PictureBox picLeft = new PictureBox();
        private PictureBox picRight = new PictureBox();

        /// <summary>
        /// 图片Id
        /// </summary>
        public Int32 PicId
        {
            get { return _picId; }
            set { _picId = value; }
        }

        /// <summary>
        /// 图片类型
        /// </summary>
        public Int32 PicType
        {
            get { return _picType; }
            set { _picType = value; }
        }

        /// <summary>
        /// 微店商品ID
        /// </summary>
        public int ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// 索引
        /// </summary>
        public Int32 Index
        {
            get { return _index; }
            set
            {
                _index = value;

                // Rebuilds the arrow strip from the current IsMinIndex and IsMaxIndex values.
                InitView(_index);
            }
        }

        public bool IsMinIndex
        {
            get { return _isMinIndex; }
            set
            {
                _isMinIndex = value;
                // Only switches the arrow to disabled; setting false later keeps the disabled
                // image and default cursor until Index is set again.
                UpdatePicLeftState(_isMinIndex);
            }
        }

        /// <summary>
        /// 店铺Id
        /// </summary>
        public Int32 ShopId
        {
            get { return _shopId; }
            set { _shopId = value; }
        }

        public bool IsMaxIndex
        {
            get { return _isMaxIndex; }
            set
            {
                _isMaxIndex = value;
                // Same rule as IsMinIndex, for the right arrow.
                UpdatePicRightState(_isMaxIndex);
            }
        }

        public string PicDesc
        {
            get { return _picDesc; }
            set
            {
                _picDesc = value;
                InitPicDesc(_picDesc);
            }
        }

        #endregion


        /// <summary>
        /// 初始化图片资源
        /// </summary>
        private void InitPic()
        {
            string fullPicUrl = string.Empty;
            // Tries the path as given, then relative to Application.StartupPath; e.g. "pics\a.jpg"
            // resolves to StartupPath\pics\a.jpg when only that file exists.
            if (System.IO.File.Exists(_picUrl))
            {
                fullPicUrl = _picUrl;
            }
            else
            {
                if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, _picUrl)))
                    fullPicUrl = System.IO.Path.Combine(Application.StartupPath, _picUrl);
                else
                    return;
            }
            this.picBox.ImageLocation = fullPicUrl;
        }

        /// <summary>
        /// 初始化图片控件的界面
        /// </summary>
        private void InitView(int index)
        {
            // Alpha 100 of 255 gives a semi-transparent grey strip over the bottom of the picture.
            panel1.BackColor = System.Drawing.Color.FromArgb(100, System.Drawing.Color.Gray);
            panel1.Dock = DockStyle.Bottom;

            if (IsMinIndex)
            {
                picLeft.Image = Resources.pre2_disabled;
            }
            else
            {
                picLeft.Image = Resources.pre2;
                picLeft.Cursor = System.Windows.Forms.Cursors.Hand;
                // Removing before adding keeps a single handler even when Index is set repeatedly.
                picLeft.Click -= new EventHandler(picLeft_Click);
                picLeft.Click += new EventHandler(picLeft_Click);
            }
            picLeft.BackColor = System.Drawing.Color.Transparent;
            picLeft.Size = new Size(32, 32);
            picLeft.SizeMode = PictureBoxSizeMode.Zoom;
            picLeft.Dock = DockStyle.Left;
            // Records the index at draw time so a MovePhotoPosition subscriber can tell which
            // tile's arrow was clicked.
            picLeft.Tag = index;
            panel1.Controls.Add(picLeft);


            if (IsMaxIndex)
            {
                picRight.Image = Resources.next2_disabled;
            }
            else
            {
                picRight.Image = Resources.next2;
                picRight.Cursor = System.Windows.Forms.Cursors.Hand;
                picRight.Click -= new EventHandler(picRight_Click);
                picRight.Click += new EventHandler(picRight_Click);
            }
            picRight.BackColor = System.Drawing.Color.Transparent;
            picRight.Size = new Size(32, 32);
            picRight.SizeMode = PictureBoxSizeMode.Zoom;
            picRight.Dock = DockStyle.Right;
            picRight.Tag = index;
            panel1.Controls.Add(picRight);

            // Moves the panel from the tile into picBox, so docking to Bottom lays it over the
            // image.
            picBox.Controls.Add(panel1);
        }

        /// <summary>
        /// 更新左侧图片框的状态
        /// </summary>
        /// <param name="isMinIndex">是不是在最左侧</param>
        private void UpdatePicLeftState(bool isMinIndex)
        {
            // Reads the property rather than the parameter; the setter has just made them equal.
            if (IsMinIndex)
            {
                picLeft.Image = Resources.pre2_disabled;
                picLeft.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 更新右侧图片框的状态
        /// </summary>
        /// <param name="isMinIndex">是不是在最右侧</param>
        private void UpdatePicRightState(bool isMinIndex)
        {
            if (IsMaxIndex)
            {
                picRight.Image = Resources.next2_disabled;
                picRight.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 点击移动图片到左侧
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picLeft_Click(object sender, EventArgs e)
        {
            PictureBox tempPicBox = sender as PictureBox;
            // The IsMinIndex check ignores clicks when the handler was attached before the tile
            // became the leftmost.
            if (MovePhotoPosition != null && !IsMinIndex)
            {
                MovePhotoPosition(tempPicBox, true);
            }
        }

        /// <summary>
        /// 点击移动图片到右侧
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picRight_Click(object sender, EventArgs e)
        {
            PictureBox tempPicBox = sender as PictureBox;
            if (MovePhotoPosition != null && !IsMaxIndex)
            {
                MovePhotoPosition(tempPicBox, false);
            }
        }

        private void btnReplacePic_Click(object sender, EventArgs e)
        {
            // Nothing happens without a subscriber or while no picture path is set.
            if (ClickBtnReplacePic != null && !string.IsNullOrEmpty(_picUrl))
            {
                // _iamgeLocation is cleared here and set only by the dialog's OK and local-picture
                // callbacks, so it holds this choice, or an empty string if none was made.
                _iamgeLocation = string.Empty;
                ReplaceVideoPic();
                if (!string.IsNullOrEmpty(_iamgeLocation))
                {
                    ClickBtnReplacePic(_iamgeLocation, PicId);
                }
                else
                {
                    ClickBtnReplacePic(string.Empty, PicId);
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // An id of zero or below never raises the delete event.
            if (ClickBtnDel != null && !string.IsNullOrEmpty(_picUrl) && PicId > 0)
            {
                ClickBtnDel(_picUrl, PicId);
            }
        }

        private void InitPicDesc(string picDesc)
        {
            if (!string.IsNullOrEmpty(picDesc))
            {
                txtPicDesc.Text = picDesc;
                this.txtPicDesc.ForeColor = Color.Black;
            }
            else
            {
                txtPicDesc.Text = null;
                this.txtPicDesc.ForeColor = Color.Gray;
            }
            // Restores the placeholder shown for null text, which txtPicDesc_Leave clears while it
            // works.
            this.txtPicDesc.Properties.NullText = "在此输入图片描述";
        }

        private void ReplaceVideoPic()
        {
            // A new dialog each time; its three callbacks store any chosen path in _iamgeLocation
            // and make the tile visible again.
            NetworkImageAddressView workIamge = new NetworkImageAddressView();
            workIamge.OnClickBtnOk += new NetworkImageAddressView.OnClickBtnOkEventHandler(workIamge_OnClickBtnOk);
            workIamge.OnClickBtnCancle += new NetworkImageAddressView.OnClickBtnCancleEventHandler(workIamge_OnClickBtnCancle);
            workIamge.OnClickBtnLocalVideoPic += new NetworkImageAddressView.OnClickBtnLocalVideoPicEventHandler(workIamge_OnClickBtnLocalVideoPic);
            workIamge.ShowView(true);
        }

        private void workIamge_OnClickBtnCancle()
        {
            this.Visible = true;
        }

        private void workIamge_OnClickBtnOk(string picUrl)
        {
            _iamgeLocation = picUrl;
            this.Visible = true;
        }

        private void workIamge_OnClickBtnLocalVideoPic(string picUrl)
        {
            _iamgeLocation = picUrl;
            this.Visible = true;
        }

        private void picBox_MouseClick(object sender, MouseEventArgs e)
        {
            this.picBox.Focus();
        }

        private void picBox_Click(object sender, EventArgs e)
        {
            ShowFormerPic revivew = new ShowFormerPic();
            // Passes PicUrl as set, not the path InitPic resolved.
            revivew.ShowView(PicUrl);
        }

        private void picBox_DoubleClick(object sender, EventArgs e)
        {
            ShowFormerPic revivew = new ShowFormerPic();
            revivew.ShowView(PicUrl);
        }

        private void txtPicDesc_EditValueChanged(object sender, EventArgs e)
        {
            // Typing switches from the grey placeholder colour to normal text.
            this.txtPicDesc.ForeColor = Color.Black;
        }

        private void txtPicDesc_Leave(object sender, EventArgs e)
        {
            // Without a subscriber the text is left as typed and nothing is reported.
            if (ChangeTxtPicDesc != null)
            {
                this.txtPicDesc.Properties.NullText = "";
                string picDesc = string.Empty;
                if (!string.IsNullOrEmpty(txtPicDesc.Text))
                {
                    // Trim turns whitespace-only input into empty; e.g. "  red  " is reported as
                    // "red", while "   " clears and greys the box and reports "".
                    picDesc = txtPicDesc.Text.Trim().ToString();

                    if (!string.IsNullOrEmpty(picDesc))
                    {
                        txtPicDesc.Text = picDesc;
                        this.txtPicDesc.ForeColor = Color.Black;
                    }
                    else
                    {
                        txtPicDesc.Text = null;
                        this.txtPicDesc.ForeColor = Color.Gray;
                    }
                }
                else
                {
                    txtPicDesc.Text = null;
                    this.txtPicDesc.ForeColor = Color.Gray;
                }
                ChangeTxtPicDesc(picDesc, PicId);
                this.txtPicDesc.Properties.NullText = "在此输入图片描述";
            }
        }

    }
}
