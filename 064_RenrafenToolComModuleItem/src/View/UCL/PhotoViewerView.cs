/*
 * Dialog that lists an item's pictures beside a preview, in one of three modes chosen by viewType:
 * plain viewing, adding a text watermark (1) or reordering (2), each mode showing only its own
 * buttons. It keeps its own list holding the caller's PictureInfo objects, and swaps reorder only
 * that list. On OK, each object's PicIndex is rewritten to its new position and the list is
 * returned through Tag with DialogResult OK. The preview is always reloaded from disk by
 * ShowPhoto, which runs on every selection change and after watermarking.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Item.View.Bll;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    /// <summary>
    /// 宝贝主图查看窗体：查看大图（0）、加文字水印（1）、调整顺序（2）。
    /// 确定后Tag为按新顺序重排PicIndex（从0起）的图片列表。
    /// </summary>
    internal class PhotoViewerView : XtraForm
    {
        private List<PictureInfo> _pictureInfoList;
        private int _viewType;

        private ListBox lstPhoto;
        private PictureBox picPhoto;
        private SimpleButton sbLast;
        private SimpleButton sbNext;
        private SimpleButton sbUp;
        private SimpleButton sbDown;
        private TextBox txtWaterMark;
        private SimpleButton sbWaterMark;
        private SimpleButton sbOK;
        private SimpleButton sbCancel;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="pictureInfoList">宝贝的全部图片</param>
        /// <param name="picIndex">当前选中图片的PicIndex</param>
        /// <param name="viewType">0查看 1水印 2顺序</param>
        public PhotoViewerView(List<PictureInfo> pictureInfoList, int picIndex, int viewType)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            // A new list, so swapping entries never reorders the caller's list; the PictureInfo
            // objects are the same ones, so the PicIndex values set on OK reach the caller.
            _pictureInfoList = new List<PictureInfo>();
            if (pictureInfoList != null)
            {
                _pictureInfoList.AddRange(pictureInfoList);
            }
            _viewType = viewType;

            sbUp.Visible = sbDown.Visible = (viewType == 2);
            txtWaterMark.Visible = sbWaterMark.Visible = (viewType == 1);
            switch (viewType)
            {
                case 1: this.Text = "图片水印"; break;
                case 2: this.Text = "图片顺序"; break;
                default: this.Text = "查看图片"; break;
            }

            FillList();
            // When no PicIndex matches, FindIndex gives -1 and the first picture is selected
            // instead. Setting SelectedIndex raises SelectedIndexChanged, which loads the preview.
            int selected = _pictureInfoList.FindIndex(p => p.PicIndex == picIndex);
            if (lstPhoto.Items.Count > 0)
            {
                lstPhoto.SelectedIndex = selected < 0 ? 0 : selected;
            }
        }

        private void FillList()
        {
            lstPhoto.Items.Clear();
            for (int i = 0; i < _pictureInfoList.Count; i++)
            {
                // Rows are numbered from 1 by current position, e.g. "3. a.jpg", and are rebuilt
                // after each move so the numbers follow the new order.
                lstPhoto.Items.Add((i + 1) + ". " + Path.GetFileName(_pictureInfoList[i].FullPath));
            }
        }

        /// <summary>
        /// 读出图片后即释放文件，水印可以覆盖原图
        /// </summary>
        private void ShowPhoto()
        {
            // The old image is detached and disposed first, so the preview stays empty if the new
            // picture cannot be loaded.
            Image old = picPhoto.Image;
            picPhoto.Image = null;
            if (old != null)
            {
                old.Dispose();
            }
            int index = lstPhoto.SelectedIndex;
            if (index < 0 || index >= _pictureInfoList.Count)
            {
                return;
            }
            string path = _pictureInfoList[index].FullPath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return;
            }
            try
            {
                // The Bitmap copy is needed because an Image built from a stream depends on that
                // stream, and the stream is disposed when these using blocks end.
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
                using (Image img = Image.FromStream(ms))
                {
                    picPhoto.Image = new Bitmap(img);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("图片加载失败：" + path, ex);
            }
        }

        private void lstPhoto_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowPhoto();
        }

        private void sbLast_Click(object sender, EventArgs e)
        {
            if (lstPhoto.SelectedIndex > 0)
            {
                lstPhoto.SelectedIndex--;
            }
        }

        private void sbNext_Click(object sender, EventArgs e)
        {
            if (lstPhoto.SelectedIndex >= 0 && lstPhoto.SelectedIndex < lstPhoto.Items.Count - 1)
            {
                lstPhoto.SelectedIndex++;
            }
        }

        private void MovePhoto(int offset)
        {
            int index = lstPhoto.SelectedIndex;
            int target = index + offset;
            // Moves with nothing selected or past either end are ignored; for example, Up on the
            // first picture does nothing.
            if (index < 0 || target < 0 || target >= _pictureInfoList.Count)
            {
                return;
            }
            PictureInfo pictureInfo = _pictureInfoList[index];
            _pictureInfoList[index] = _pictureInfoList[target];
            _pictureInfoList[target] = pictureInfo;
            FillList();
            // Reselecting the target keeps the moved picture highlighted, so repeated clicks keep
            // moving the same picture.
            lstPhoto.SelectedIndex = target;
        }

        private void sbUp_Click(object sender, EventArgs e)
        {
            MovePhoto(-1);
        }

        private void sbDown_Click(object sender, EventArgs e)
        {
            MovePhoto(1);
        }

        private void sbWaterMark_Click(object sender, EventArgs e)
        {
            int index = lstPhoto.SelectedIndex;
            string text = txtWaterMark.Text.Trim();
            if (index < 0 || string.IsNullOrEmpty(text))
            {
                XtraMessageBox.Show("请选择图片并输入水印文字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string path = _pictureInfoList[index].FullPath;
            string errMsg;
            // 原图移入同目录bak文件夹，水印图保存为原文件名
            if (!WaterRemark.DrawTextWaterReMark(path, text, false, false, false, false, 50F, "宋体", 30F, Color.Gray,
                10F, 10F, 0, path, true, out errMsg))
            {
                XtraMessageBox.Show("添加水印失败：" + errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Reloads the preview from disk so the watermarked file is shown.
            ShowPhoto();
        }

        private void sbOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _pictureInfoList.Count; i++)
            {
                // PicIndex is renumbered 0, 1, 2… in the final order; swapping the first two
                // pictures gives the former second picture PicIndex 0.
                _pictureInfoList[i].PicIndex = i;
            }
            this.Tag = _pictureInfoList;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Releases the last preview bitmap, which ShowPhoto otherwise disposes only when it
            // replaces it.
            if (picPhoto.Image != null)
            {
                picPhoto.Image.Dispose();
                picPhoto.Image = null;
            }
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.lstPhoto = new ListBox();
            this.picPhoto = new PictureBox();
            this.sbLast = new SimpleButton();
            this.sbNext = new SimpleButton();
            this.sbUp = new SimpleButton();
            this.sbDown = new SimpleButton();
            this.txtWaterMark = new TextBox();
            this.sbWaterMark = new SimpleButton();
            this.sbOK = new SimpleButton();
            this.sbCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // lstPhoto
            // 
            this.lstPhoto.Location = new Point(12, 12);
            this.lstPhoto.Name = "lstPhoto";
            this.lstPhoto.Size = new Size(180, 420);
            this.lstPhoto.TabIndex = 0;
            this.lstPhoto.SelectedIndexChanged += new EventHandler(this.lstPhoto_SelectedIndexChanged);
            // 
            // picPhoto
            // 
            this.picPhoto.BorderStyle = BorderStyle.FixedSingle;
            this.picPhoto.Location = new Point(204, 12);
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.Size = new Size(480, 420);
            this.picPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPhoto.TabIndex = 1;
            this.picPhoto.TabStop = false;
            // 
            // sbLast
            // 
            this.sbLast.Location = new Point(204, 444);
            this.sbLast.Name = "sbLast";
            this.sbLast.Size = new Size(75, 25);
            this.sbLast.TabIndex = 2;
            this.sbLast.Text = "上一张";
            this.sbLast.Click += new EventHandler(this.sbLast_Click);
            // 
            // sbNext
            // 
            this.sbNext.Location = new Point(285, 444);
            this.sbNext.Name = "sbNext";
            this.sbNext.Size = new Size(75, 25);
            this.sbNext.TabIndex = 3;
            this.sbNext.Text = "下一张";
            this.sbNext.Click += new EventHandler(this.sbNext_Click);
            // 
            // sbUp
            // 
            this.sbUp.Location = new Point(12, 444);
            this.sbUp.Name = "sbUp";
            this.sbUp.Size = new Size(85, 25);
            this.sbUp.TabIndex = 4;
            this.sbUp.Text = "上移";
            this.sbUp.Click += new EventHandler(this.sbUp_Click);
            // 
            // sbDown
            // 
            this.sbDown.Location = new Point(107, 444);
            this.sbDown.Name = "sbDown";
            this.sbDown.Size = new Size(85, 25);
            this.sbDown.TabIndex = 5;
            this.sbDown.Text = "下移";
            this.sbDown.Click += new EventHandler(this.sbDown_Click);
            // 
            // txtWaterMark
            // 
            this.txtWaterMark.Location = new Point(372, 446);
            this.txtWaterMark.Name = "txtWaterMark";
            this.txtWaterMark.Size = new Size(150, 21);
            this.txtWaterMark.TabIndex = 6;
            // 
            // sbWaterMark
            // 
            this.sbWaterMark.Location = new Point(528, 444);
            this.sbWaterMark.Name = "sbWaterMark";
            this.sbWaterMark.Size = new Size(75, 25);
            this.sbWaterMark.TabIndex = 7;
            this.sbWaterMark.Text = "加水印";
            this.sbWaterMark.Click += new EventHandler(this.sbWaterMark_Click);
            // 
            // sbOK
            // 
            this.sbOK.Location = new Point(528, 480);
            this.sbOK.Name = "sbOK";
            this.sbOK.Size = new Size(75, 25);
            this.sbOK.TabIndex = 8;
            this.sbOK.Text = "确定";
            this.sbOK.Click += new EventHandler(this.sbOK_Click);
            // 
            // sbCancel
            // 
            this.sbCancel.DialogResult = DialogResult.Cancel;
            this.sbCancel.Location = new Point(609, 480);
            this.sbCancel.Name = "sbCancel";
            this.sbCancel.Size = new Size(75, 25);
            this.sbCancel.TabIndex = 9;
            this.sbCancel.Text = "取消";
            // 
            // PhotoViewerView
            // 
            this.CancelButton = this.sbCancel;
            this.ClientSize = new Size(696, 517);
            this.Controls.Add(this.lstPhoto);
            this.Controls.Add(this.picPhoto);
            this.Controls.Add(this.sbLast);
            this.Controls.Add(this.sbNext);
            this.Controls.Add(this.sbUp);
            this.Controls.Add(this.sbDown);
            this.Controls.Add(this.txtWaterMark);
            this.Controls.Add(this.sbWaterMark);
            this.Controls.Add(this.sbOK);
            this.Controls.Add(this.sbCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PhotoViewerView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
