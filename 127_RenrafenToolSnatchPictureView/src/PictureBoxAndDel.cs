/*
 * Shows one picture as a tile with its pixel size, a selection check box and replace and delete
 * buttons, and raises events so the owner does the actual delete, replace, undo-filter or
 * selection work. Setting PicUrl drives the display: InitiPic resolves the file and lays the size
 * bar and check box over the image, then InitiPicBorder swaps in a warning bar when the size check
 * flags the picture. PicType and IsFilter are read inside that setter, so they must be set before
 * PicUrl; ItemId and PicId must be set before the buttons are used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.View.Properties;

namespace Renrafen.Tool.SnatchPicture.View
{
    public partial class PictureBoxAndDel : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 图片路径
        /// </summary>
        private string _iamgeLocation = string.Empty;

        /// <summary>
        /// 图片Url
        /// </summary>
        private string _picUrl = string.Empty;

        /// <summary>
        /// 错误面板
        /// </summary>
        private Panel panel2 = new Panel();

        /// <summary>
        /// 错误Label
        /// </summary>
        private Label lblError = new Label();

        /// <summary>
        /// 撤销按钮
        /// </summary>
        private LinkLabel linklbl = new LinkLabel();

        /// <summary>
        /// 错误图片
        /// </summary>
        private PictureBox picError = new PictureBox();

        /// <summary>
        /// 图片编辑
        /// </summary>
        private EditPictureInfoViewEntity _editPictureInfoViewEntity;

        /// <summary>
        /// Resolved on first use by the EditPictureInfoPresenter getter and kept for the control's
        /// lifetime.
        /// </summary>
        private IEditPictureInfoPresenter _editPictureInfoPresenter;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PictureBoxAndDel()
        {
            InitializeComponent();

        }

        #region 字段
        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="picUrl"></param>
        /// <param name="picId"></param>
        public delegate void ClickBtnDelEventHandler(string picUrl, int picId);
        /// <summary>
        /// Raised by btnDel_Click with the current URL and id, only when a handler exists, a URL is
        /// set and PicId is positive.
        /// </summary>
        public event ClickBtnDelEventHandler ClickBtnDel;


        /// <summary>
        /// 替换图片
        /// </summary>
        /// <param name="picUrl"></param>
        /// <param name="picId"></param>
        public delegate void ClickBtnReplacePicEventHandler(string picUrl, int picId);
        /// <summary>
        /// Raised with the path picked in the replace view, not the current URL, and not raised
        /// when nothing new was picked.
        /// </summary>
        public event ClickBtnReplacePicEventHandler ClickBtnReplacePic;

        /// <summary>
        /// 撤销过滤图片
        /// </summary>
        /// <param name="picId"></param>
        /// <param name="isZ"></param>
        public delegate void ClickBtnZpicEventHandler(int picId,bool isZ);
        /// <summary>
        /// Raised by the cancel link on the warning bar, with isZ always true, after the bar is
        /// hidden and the normal size bar is restored.
        /// </summary>
        public event ClickBtnZpicEventHandler ClickBtnZpic;

        /// <summary>
        /// 选择图片
        /// </summary>
        /// <param name="selResult"></param>
        public delegate void ClickPicBoxCheckBoxEventHandler(bool selResult);
        /// <summary>
        /// Carries the check box state after the click.
        /// </summary>
        public event ClickPicBoxCheckBoxEventHandler ClickPicBoxCheckBox;

        #endregion

        #region Properties

        /// <summary>
        /// 图片编辑信息
        /// </summary>
        public EditPictureInfoViewEntity EditPictureInfoViewEntity
        {
            // Null until the replace button is first used; ReplaceVideoPic fills it.
            get { return _editPictureInfoViewEntity; }
        }

        public IEditPictureInfoPresenter EditPictureInfoPresenter
        {
            get 
            {
                if (null == _editPictureInfoPresenter)
                {
                    // Looked up only when the field is still null, so every later read returns the
                    // same presenter.
                    _editPictureInfoPresenter = ObjectGetter.GetPresenter<IEditPictureInfoPresenter>();
                }
                return _editPictureInfoPresenter;
            }
        }

        /// <summary>
        /// 图片Url
        /// </summary>
        public string PicUrl
        {
            get
            {
                return _picUrl;
            }
            set
            {
                _picUrl = value;
                // InitiPic gets the value as given and resolves the path itself; the field keeps
                // the unresolved value.
                InitiPic(_picUrl);
                bool isFilterPicSize = false;
                try
                {
                    // Reads PicType, which must already hold its final value; a file that exists
                    // but is not an image lands in the catch below.
                    isFilterPicSize = CommonEditPictureInfo.PicIfNeedFilter(_picUrl, this.PicType);
                }
                catch (OutOfMemoryException)
                {
                    // Not a readable image: its size is unknown, so no size warning.
                }
                // IsFilter is read here, so a nonzero value must be set before PicUrl to suppress
                // the warning bar.
                InitiPicBorder(isFilterPicSize);
            }
        }

       

        /// <summary>
        /// 图片ID
        /// </summary>
        private int _picId;
        public int PicId
        {
            get { return _picId; }
            // Zero disables both delete and the cancel link; a negative id disables delete only.
            set { _picId = value; }
        }


        /// <summary>
        /// 图片类型(1为素材中图片,2为产品图片)
        /// </summary>
        private int _picType;
        public int PicType
        {
            get { return _picType; }
            // Read only by the size check in the PicUrl setter, so changing it later does not
            // re-run that check.
            set { _picType = value; }
        }


        /// <summary>
        /// 产品话类目ID
        /// </summary>
        private int _itemId;
        public int ItemId
        {
            get { return _itemId; }
            // Used once, when the first replace loads the edit entity; later changes are not
            // picked up because that entity is kept.
            set { _itemId = value; }
        }

        /// <summary>
        /// 是否过滤
        /// </summary>
        private int _isFilter;
        public int IsFilter
        {
            get { return _isFilter; }
            // Zero lets a failed size check show the warning bar; any other value suppresses it.
            set { _isFilter = value; }
        }


        #endregion

        #region Private Members
        /// <summary>
        /// 初始化图片和Label
        /// </summary>
        private void InitiPic(string _picUrl)
        {
            string imageUrl = string.Empty;

            // Tries the value as a path first, then relative to the application's startup folder;
            // if neither file exists the method returns before touching the picture, check box or
            // size bar, so they keep their designer layout and parent.
            if (System.IO.File.Exists(_picUrl))
            {
                imageUrl = _picUrl;
            }
            else if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, _picUrl)))
            {
                imageUrl = System.IO.Path.Combine(Application.StartupPath, _picUrl);
            }
            else
            {
                return;
            }

            // The picture box loads the file itself; the image opened below is only read for its
            // size and disposed at once.
            picBox.ImageLocation = imageUrl;
            CheckBox.Size = new System.Drawing.Size(24, 20);
            // Alpha 100 of 255 makes the gray bar semi-transparent over the image.
            panel1.BackColor = System.Drawing.Color.FromArgb(100, System.Drawing.Color.Gray);
            panel1.Dock = DockStyle.Bottom;
            try
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(imageUrl))
                {
                    lblWidth.Text = img.Width.ToString();
                    // Width and x shift with the digit count: an 800-pixel width gives "800" of
                    // length 3, so the label is 37x14 at x 76.
                    lblWidth.Size = new System.Drawing.Size(34 + lblWidth.Text.Length, 14);
                    lblWidth.Location = new System.Drawing.Point(79 - lblWidth.Text.Length, 9);
                    lblHeight.Text = img.Height.ToString();
                    lblHeight.Size = new System.Drawing.Size(34 + lblHeight.Text.Length, 14);
                    // For a 600-pixel height the label is 37 wide at x 137; longer numbers push it
                    // further right.
                    lblHeight.Location = new System.Drawing.Point(134 + lblHeight.Text.Length, 9);
                }
            }
            catch (OutOfMemoryException)
            {
                // GDI+ reports a file that is not a readable image this way; the size labels keep
                // their text.
            }
            panel1.Controls.Add(lblWidth);
            panel1.Controls.Add(lblX);
            panel1.Controls.Add(lblHeight);
            // Adding the bar and the check box to the picture box draws them over the image; a
            // control has only one parent, so both leave the user control.
            picBox.Controls.Add(panel1);
            picBox.Controls.Add(CheckBox);
        }

        /// <summary>
        /// 初始化图片边框
        /// </summary>
        private void InitiPicBorder(bool isFilterPicSize)
        {
            // Both conditions are needed: the size check flagged the picture and it is not marked
            // as filtered. Otherwise nothing changes here.
            if (isFilterPicSize && IsFilter == 0)
            {
                // The normal bar is hidden and its three labels are added to the warning bar
                // below, which takes them off panel1.
                panel1.Visible = false;
                panel2.BackColor = System.Drawing.Color.FromArgb(100, System.Drawing.Color.FromArgb(255, 221, 220));
                panel2.Size = new System.Drawing.Size(240, 34);
                panel2.Dock = DockStyle.Bottom;
                picError.Image = Resources.Error;
                picError.BackColor = System.Drawing.Color.Transparent;
                picError.Size = new System.Drawing.Size(13, 13);
                picError.Location = new System.Drawing.Point(0, 0);
                // Size labels sit on the top row at y 1, with the message and cancel link on a
                // second row at y 16.
                lblWidth.Location = new System.Drawing.Point(81 - lblWidth.Text.Length, 1);
                lblWidth.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                lblX.Location = new System.Drawing.Point(115, 1);
                lblX.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                lblHeight.Location = new System.Drawing.Point(134 + lblHeight.Text.Length, 1);
                lblHeight.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                lblError.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                lblError.BackColor = System.Drawing.Color.Transparent;
                lblError.Font = new System.Drawing.Font("Tahoma", 9F);
                lblError.Text = "图片不符合设置尺寸";
                lblError.Size = new System.Drawing.Size(115, 14);
                lblError.Location = new System.Drawing.Point(43, 16);
                linklbl.ForeColor = System.Drawing.Color.FromArgb(51, 102, 204);
                linklbl.BackColor = System.Drawing.Color.Transparent;
                linklbl.Font = new System.Drawing.Font("Tahoma", 9F);
                linklbl.Text = "取消";
                linklbl.Size = new System.Drawing.Size(31, 14);
                linklbl.Location = new System.Drawing.Point(161, 16);
                // The link hides this bar again and raises ClickBtnZpic.
                linklbl.Click += new EventHandler(linklbl_Click);
                panel2.Controls.Add(picError);
                panel2.Controls.Add(lblWidth);
                panel2.Controls.Add(lblX);
                panel2.Controls.Add(lblHeight);
                panel2.Controls.Add(lblError);
                panel2.Controls.Add(linklbl);
                // Docked at the bottom of the picture box, where panel1 was.
                picBox.Controls.Add(panel2);
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// 替换图片按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReplacePic_Click(object sender, EventArgs e)
        {
            if (null != this.ClickBtnReplacePic && !String.IsNullOrEmpty(_picUrl))
            {
                // Cleared first so a path from an earlier replace cannot be sent again.
                _iamgeLocation = string.Empty;
                ReplaceVideoPic();

                // The event goes out only if workIamge_OnClickBtnOk stored a new path before
                // ReplaceVideoPic returned; a cancel, or choosing the current URL, leaves it
                // empty.
                if (!string.IsNullOrEmpty(_iamgeLocation))
                {
                    this.ClickBtnReplacePic(_iamgeLocation, this.PicId);
                }
            }
        }

        /// <summary>
        /// 删除图片按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (null != this.ClickBtnDel && !String.IsNullOrEmpty(_picUrl) && this.PicId > 0)
            {
                this.ClickBtnDel(_picUrl, PicId);
            }
        }


        /// <summary>
        /// 撤销过滤图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linklbl_Click(object sender, EventArgs e)
        {
            if (null != this.ClickBtnZpic && PicId != 0)
            {
                panel2.Visible = false;
                // Restores fixed positions rather than the digit-count offsets InitiPic used, and
                // white text for the gray bar.
                lblWidth.Location = new System.Drawing.Point(79, 9);
                lblWidth.ForeColor = System.Drawing.Color.White;
                lblX.Location = new System.Drawing.Point(114, 8);
                lblX.ForeColor = System.Drawing.Color.White;
                lblHeight.Location = new System.Drawing.Point(134, 9);
                lblHeight.ForeColor = System.Drawing.Color.White;
                // Adding the labels back to panel1 takes them off panel2.
                panel1.Controls.Add(lblWidth);
                panel1.Controls.Add(lblX);
                panel1.Controls.Add(lblHeight);
                panel1.Visible = true;
                this.ClickBtnZpic(PicId, true);
            }
        }

        /// <summary>
        /// 选择图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Click(object sender, EventArgs e)
        {
            if (null != this.ClickPicBoxCheckBox)
            {
                // By the time Click fires the box has already toggled, so Checked is the new
                // state.
                if (this.CheckBox.Checked)
                {
                    this.ClickPicBoxCheckBox(true);
                }
                else
                {
                    this.ClickPicBoxCheckBox(false);
                }
            }
        }

        /// <summary>
        /// PictureBox选择状态
        /// </summary>
        /// <param name="checkBox"></param>
        private void DrawBorder(CheckBox checkBox)
        {
            if (null != checkBox)
            {
                // Paints straight onto the control with CreateGraphics, outside normal painting,
                // so a later repaint can erase the border.
                Graphics g = this.CreateGraphics();
                Color borderColor;
                int borderWeight = 1;
                // Red marks a checked tile; an unchecked one gets a pale border instead.
                if (checkBox.Checked)
                {
                    borderColor = Color.Red;
                }
                else
                {
                    borderColor = System.Drawing.Color.FromArgb(247, 245, 241);
                }
                ControlPaint.DrawBorder(g, ClientRectangle,
                    borderColor, borderWeight, ButtonBorderStyle.Solid,
                    borderColor, borderWeight, ButtonBorderStyle.Solid,
                    borderColor, borderWeight, ButtonBorderStyle.Solid,
                    borderColor, borderWeight, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// 替换图片
        /// </summary>
        private void ReplaceVideoPic()
        {
            // Both handlers write to this control, so the replace view must raise them before
            // OnShowView returns for btnReplacePic_Click to see the picked path.
            ReplacePicView iamgeView = new ReplacePicView();
            iamgeView.OnClickBtnCancle += new ReplacePicView.OnClickBtnCancleEventHandler(workIamge_OnClickBtnCancle);
            iamgeView.OnClickBtnLocalVideoPic += new ReplacePicView.OnClickBtnLocalVideoPicEventHandler(workIamge_OnClickBtnOk);

            // Loaded once from the presenter using ItemId, then reused for every later replace.
            if(null == _editPictureInfoViewEntity)
            {
                _editPictureInfoViewEntity = new EditPictureInfoViewEntity();
                _editPictureInfoViewEntity = EditPictureInfoPresenter.GetItemEditPicInfoEntity(ItemId);
            }
            // Passes the current URL, which workIamge_OnClickBtnOk later compares against.
            iamgeView.OnShowView(_editPictureInfoViewEntity, PicUrl);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void workIamge_OnClickBtnCancle()
        {
            // Makes the tile visible again after a cancel.
            this.Visible = true;
        }

        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="picUrl"></param>
        private void workIamge_OnClickBtnOk(string picUrl)
        {
            // Choosing the picture already shown counts as no change: the empty path stops
            // btnReplacePic_Click from raising the event.
            if (picUrl == this.PicUrl)
            {
                picUrl = string.Empty;
            }

            _iamgeLocation = picUrl;
            // Makes the tile visible again after a confirm, as the cancel handler does.
            this.Visible = true;
        }

        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBox_MouseClick(object sender, MouseEventArgs e)
        {
            picBox.Focus();
        }

        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBox_Click(object sender, EventArgs e)
        {
            ShowFormerPic showFormerPic = new ShowFormerPic();
            // Opens a viewer on the URL as given, not on the startup-folder path InitiPic may have
            // resolved.
            showFormerPic.ShowView(_picUrl);
        }

        /// <summary>
        /// 鼠标双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBox_DoubleClick(object sender, EventArgs e)
        {
            ShowFormerPic showFormerPic = new ShowFormerPic();
            // Opens the same viewer a single click does.
            showFormerPic.ShowView(_picUrl);
        }

        #endregion

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }
    }

}
