/*
 * A modal dialog for replacing an item's first main picture with one of the pictures in its
 * description. OnShowView fills the list and, where needed, extracts each description's image
 * addresses in order. Selecting an item runs ShowCurrentEntity, which draws the current main
 * picture and one clickable thumbnail per description picture. Clicking a thumbnail converts that
 * picture to a local file and marks the entity as modified, but saves nothing. Save and Return
 * hand the entity to the presenter, which persists it or restores it. The list entry is then
 * reassigned so its "(已修改)" prefix is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// 批量替换主图：从商品描述的图片中选一张作为第一张主图，保存或还原
    /// </summary>
    internal class ReplacePicView : XtraForm, IReplacePicView, IViewBase
    {
        private System.ComponentModel.IContainer components = null;
        private ListBox lbItems;
        private PictureBox picMain;
        private LabelControl lblContentPics;
        private FlowLayoutPanel flpContentPics;
        private SimpleButton btnSave;
        private SimpleButton btnReturn;
        private SimpleButton btnClose;

        public ReplacePicView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region IReplacePicView 成员

        public IReplacePicPresenter ReplacePicPresenter { get; set; }

        public void OnShowView(List<ItemPicViewEntity> resultList)
        {
            this.lbItems.Items.Clear();
            if (resultList == null || resultList.Count <= 0)
            {
                XtraMessageBox.Show("所选商品没有描述或没有主图", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (ItemPicViewEntity entity in resultList)
            {
                // A picture list the entity already has is kept. Otherwise it is parsed from
                // ItemContent, so every entity has a non-null list before ShowCurrentEntity walks
                // it.
                if (entity.spContentPicList == null)
                {
                    entity.spContentPicList = GetContentPictures(entity.ItemContent);
                }
                this.lbItems.Items.Add(entity);
            }
            // This selection fires ShowCurrentEntity for the first item before ShowDialog blocks.
            this.lbItems.SelectedIndex = 0;
            this.ShowDialog();
        }

        #endregion

        private ItemPicViewEntity CurrentEntity
        {
            get { return this.lbItems.SelectedItem as ItemPicViewEntity; }
        }

        /// <summary>
        /// 描述中的图片地址(按出现顺序，不重复)
        /// </summary>
        private static List<string> GetContentPictures(string content)
        {
            List<string> pictures = new List<string>();
            if (!string.IsNullOrEmpty(content))
            {
                // Matches each img tag case-insensitively and captures its src value, which may be
                // quoted or bare, up to the first space, quote or angle bracket. For example, <IMG
                // alt=x SRC='a.jpg?w=1&amp;h=2'> yields "a.jpg?w=1&h=2" after HtmlDecode.
                foreach (Match m in Regex.Matches(content, @"<img\b[^<>]*?\bsrc\s*=\s*[""']?\s*(?<src>[^\s""'<>]+)[^<>]*>", RegexOptions.IgnoreCase))
                {
                    string src = HttpUtility.HtmlDecode(m.Groups["src"].Value);
                    // Duplicates are skipped, so the first place a picture appears sets its order.
                    // Null or empty content gives an empty list.
                    if (!pictures.Contains(src))
                    {
                        pictures.Add(src);
                    }
                }
            }
            return pictures;
        }

        /// <summary>
        /// 图片位置：网络地址原样，本地相对路径接上程序目录
        /// </summary>
        private static string GetImageLocation(string picture)
        {
            // Null, empty, "http…" and "file:…" values are returned unchanged. Only relative local
            // paths are joined to the program directory, with backslashes turned into the platform
            // separator.
            if (string.IsNullOrEmpty(picture) || picture.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                return picture;
            }
            if (picture.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                return picture;
            }
            return Path.Combine(AppConfig.CurrentDomainDirectory, picture.Replace('\\', Path.DirectorySeparatorChar));
        }

        private static void ShowPicture(PictureBox pictureBox, string picture)
        {
            // The old image is cleared first, so a missing picture or a failed load shows an empty
            // box instead of the previous item's picture.
            pictureBox.Image = null;
            try
            {
                if (!string.IsNullOrEmpty(picture))
                {
                    pictureBox.LoadAsync(GetImageLocation(picture));
                }
            }
            catch (Exception)
            {
            }
        }

        private void ShowCurrentEntity()
        {
            ItemPicViewEntity entity = this.CurrentEntity;
            this.flpContentPics.Controls.Clear();
            if (entity == null)
            {
                return;
            }
            // After a thumbnail is picked, the main picture shown is NewFirstPic. Otherwise it is
            // the first entry of spPictureList, or null (a blank box) when there are no main
            // pictures.
            string mainPic = entity.IsModify ? entity.NewFirstPic : (entity.spPictureList != null && entity.spPictureList.Count > 0 ? entity.spPictureList[0].Localpath : null);
            ShowPicture(this.picMain, mainPic);
            foreach (string picture in entity.spContentPicList)
            {
                // The Tag keeps the picture's original description address, which
                // contentPicture_Click passes on for conversion.
                PictureBox pictureBox = new PictureBox() { Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, Cursor = Cursors.Hand, Tag = picture };
                pictureBox.Click += new EventHandler(this.contentPicture_Click);
                ShowPicture(pictureBox, picture);
                this.flpContentPics.Controls.Add(pictureBox);
            }
        }

        private void lbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowCurrentEntity();
        }

        private void lbItems_Format(object sender, ListControlConvertEventArgs e)
        {
            ItemPicViewEntity entity = (ItemPicViewEntity)e.ListItem;
            // Modified entities get a "(已修改)" prefix. This text is only recomputed when the list
            // redraws the entry.
            e.Value = (entity.IsModify ? "(已修改)" : string.Empty) + entity.ItemName;
        }

        /// <summary>
        /// 点选的描述图片转存为本地图片，作为新的第一张主图
        /// </summary>
        private void contentPicture_Click(object sender, EventArgs e)
        {
            ItemPicViewEntity entity = this.CurrentEntity;
            string picture = (string)((PictureBox)sender).Tag;
            // TransPicture gives back its input unchanged when it cannot convert the picture, so
            // getting the same string back counts as failure below.
            string newFirstPic = new ImageOperator().TransPicture(picture, this.ReplacePicPresenter.ToolCode, entity.ItemId.ToString(), TransPictureType.Pictures, true);
            if (newFirstPic == picture)
            {
                XtraMessageBox.Show("这张图片读取失败，不能作为主图", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Only the entity in memory changes here. Nothing is saved until btnSave_Click.
            entity.NewFirstPic = newFirstPic;
            entity.IsModify = true;
            ShowPicture(this.picMain, newFirstPic);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ItemPicViewEntity entity = this.CurrentEntity;
            // Save needs a thumbnail picked first. Without one, the message is shown and the
            // presenter is not called.
            if (entity == null || !entity.IsModify)
            {
                XtraMessageBox.Show("请先点选描述中的一张图片作为主图", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.ReplacePicPresenter.OnSaveItemPic(entity))
            {
                // Assigning the same object back to its slot makes the ListBox format that entry
                // again, so the "(已修改)" prefix is shown.
                this.lbItems.Items[this.lbItems.SelectedIndex] = entity;
                XtraMessageBox.Show("主图已替换", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                XtraMessageBox.Show("保存失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            ItemPicViewEntity entity = this.CurrentEntity;
            // The local state is reset only if the presenter reports success. After that, the
            // redraw shows the original first main picture again.
            if (entity != null && this.ReplacePicPresenter.OnReturnItemPic(entity))
            {
                entity.IsModify = false;
                entity.NewFirstPic = null;
                this.lbItems.Items[this.lbItems.SelectedIndex] = entity;
                this.ShowCurrentEntity();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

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
            this.lbItems = new ListBox();
            this.picMain = new PictureBox();
            this.lblContentPics = new LabelControl();
            this.flpContentPics = new FlowLayoutPanel();
            this.btnSave = new SimpleButton();
            this.btnReturn = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            this.lbItems.FormattingEnabled = true;
            this.lbItems.Location = new Point(8, 8);
            this.lbItems.Size = new Size(200, 424);
            this.lbItems.Format += new ListControlConvertEventHandler(this.lbItems_Format);
            this.lbItems.SelectedIndexChanged += new EventHandler(this.lbItems_SelectedIndexChanged);
            this.picMain.BorderStyle = BorderStyle.FixedSingle;
            this.picMain.Location = new Point(216, 8);
            this.picMain.Size = new Size(160, 160);
            this.picMain.SizeMode = PictureBoxSizeMode.Zoom;
            this.lblContentPics.AutoSize = true;
            this.lblContentPics.Location = new Point(216, 176);
            this.lblContentPics.Text = "描述中的图片(点选一张作为主图)";
            this.flpContentPics.AutoScroll = true;
            this.flpContentPics.BorderStyle = BorderStyle.FixedSingle;
            this.flpContentPics.Location = new Point(216, 196);
            this.flpContentPics.Size = new Size(440, 236);
            this.btnSave.Location = new Point(416, 440);
            this.btnSave.Size = new Size(76, 26);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnReturn.Location = new Point(498, 440);
            this.btnReturn.Size = new Size(76, 26);
            this.btnReturn.Text = "还原";
            this.btnReturn.Click += new EventHandler(this.btnReturn_Click);
            this.btnClose.Location = new Point(580, 440);
            this.btnClose.Size = new Size(76, 26);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(666, 476);
            this.Controls.AddRange(new Control[] { this.lbItems, this.picMain, this.lblContentPics, this.flpContentPics, this.btnSave, this.btnReturn, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ReplacePicView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "替换主图";
            this.ResumeLayout(false);
        }
    }
}
