/*
 * A modal picker for replacing one product picture. OnShowView fills a scrolling panel with a
 * thumbnail control for every other picture that has a local path, then blocks in ShowDialog.
 * Picking a thumbnail and picking a local file both go through picBox_ClickBtnOk, which raises
 * OnClickBtnLocalVideoPic with the chosen path and closes with OK; Cancel raises OnClickBtnCancle
 * and closes with Cancel. Handlers must be attached before OnShowView is called, because it does
 * not return until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
{
    /// <summary>
    /// 替换图片：从商品的其它图片中选一张，或选一张本地图片
    /// </summary>
    public class ReplacePicView : XtraForm
    {
        public delegate void OnClickBtnCancleEventHandler();

        public delegate void OnClickBtnLocalVideoPicEventHandler(string picUrl);

        /// <summary>
        /// 取消替换
        /// </summary>
        public event OnClickBtnCancleEventHandler OnClickBtnCancle;

        /// <summary>
        /// 选好了图片（本地路径）
        /// </summary>
        public event OnClickBtnLocalVideoPicEventHandler OnClickBtnLocalVideoPic;

        private FlowLayoutPanel flpPics;
        private SimpleButton btnLocalPic;
        private SimpleButton btnCancel;

        public ReplacePicView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        private void InitializeComponent()
        {
            this.flpPics = new FlowLayoutPanel();
            this.btnLocalPic = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.flpPics.AutoScroll = true;
            this.flpPics.Location = new Point(10, 10);
            this.flpPics.Size = new Size(660, 360);
            this.btnLocalPic.Location = new Point(10, 380);
            this.btnLocalPic.Size = new Size(110, 26);
            this.btnLocalPic.Text = "选择本地图片";
            this.btnLocalPic.Click += new EventHandler(this.btnLocalPic_Click);
            this.btnCancel.Location = new Point(590, 380);
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.AddRange(new Control[] { this.flpPics, this.btnLocalPic, this.btnCancel });
            this.ClientSize = new Size(680, 416);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "替换图片";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 显示商品的图片（当前这张除外）供选择
        /// </summary>
        /// <param name="editPictureInfoViewEntity">商品和它的图片</param>
        /// <param name="picUrl">要替换的图片</param>
        public void OnShowView(EditPictureInfoViewEntity editPictureInfoViewEntity, string picUrl)
        {
            // With a null entity or a null picture map the panel stays empty, but the dialog still
            // opens, so the user can still pick a local file or cancel.
            if (editPictureInfoViewEntity != null && editPictureInfoViewEntity.ASingleItemPicInfo != null)
            {
                foreach (KeyValuePair<int, List<Sp_newpictures>> picTypeList in editPictureInfoViewEntity.ASingleItemPicInfo)
                {
                    foreach (Sp_newpictures picture in picTypeList.Value)
                    {
                        // A picture is skipped if it has no local path or if its path string
                        // equals picUrl exactly, so any other entry sharing the replaced picture's
                        // path is left out as well.
                        if (string.IsNullOrEmpty(picture.Localpath) || picture.Localpath == picUrl)
                        {
                            continue;
                        }
                        PictureBoxAndBtnOk picBox = new PictureBoxAndBtnOk();
                        picBox.PicTypeId = picture.PicType;
                        picBox.PicUrl = picture.Localpath;
                        picBox.ClickBtnOk += new PictureBoxAndBtnOk.ClickBtnOkEventHandler(this.picBox_ClickBtnOk);
                        this.flpPics.Controls.Add(picBox);
                    }
                }
            }
            this.ShowDialog();
        }

        /// <summary>
        /// The event is null-checked because raising it with no subscribers would throw; it fires
        /// before Close, so handlers run while the dialog is still open.
        /// </summary>
        private void picBox_ClickBtnOk(string picUrl)
        {
            if (this.OnClickBtnLocalVideoPic != null)
            {
                this.OnClickBtnLocalVideoPic(picUrl);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnLocalPic_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.gif;*.bmp";
                // If the file dialog is cancelled, the replace dialog stays open.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    picBox_ClickBtnOk(openFileDialog.FileName);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.OnClickBtnCancle != null)
            {
                this.OnClickBtnCancle();
            }
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
