/*
 * Modal dialog for one item's video images and background audio. ShowView fills a checkable list
 * with image paths, pre-checking the first checkedCount, loads the audio from Shopsortnames and
 * blocks until the form closes. Reordering, replacing and adding only change the list, and
 * selecting a row previews it. Save sends the checked paths in list order, together with the
 * current audio path, to the presenter and allows at most 6 images. Cancel discards everything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 设置一个商品的视频图片（勾选的图片按顺序显示，最多6张）和背景音乐
    /// </summary>
    public class SetVideoPicAndAudioView : XtraForm, ISetVideoPicAndAudioView
    {
        private CheckedListBox clbPics;
        private PictureBox picPreview;
        private SimpleButton btnUp;
        private SimpleButton btnDown;
        private SimpleButton btnReplace;
        private SimpleButton btnAddLocal;
        private LabelControl lblAudio;
        private SimpleButton btnSetAudio;
        private SimpleButton btnDeleteAudio;
        private SimpleButton btnSave;
        private SimpleButton btnCancel;
        /// <summary>
        /// Id of the item being edited, taken from ShowView and sent back on save.
        /// </summary>
        private int _itemId;
        /// <summary>
        /// Empty means no background audio; SetAudio never leaves it null.
        /// </summary>
        private string _audioPath = string.Empty;

        public SetVideoPicAndAudioView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        private void InitializeComponent()
        {
            this.clbPics = new CheckedListBox();
            this.picPreview = new PictureBox();
            this.btnUp = new SimpleButton();
            this.btnDown = new SimpleButton();
            this.btnReplace = new SimpleButton();
            this.btnAddLocal = new SimpleButton();
            this.lblAudio = new LabelControl();
            this.btnSetAudio = new SimpleButton();
            this.btnDeleteAudio = new SimpleButton();
            this.btnSave = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            this.clbPics.CheckOnClick = true;
            this.clbPics.HorizontalScrollbar = true;
            this.clbPics.Location = new Point(12, 12);
            this.clbPics.Size = new Size(330, 260);
            this.clbPics.SelectedIndexChanged += new EventHandler(this.clbPics_SelectedIndexChanged);
            this.picPreview.Location = new Point(352, 12);
            this.picPreview.Size = new Size(260, 260);
            this.picPreview.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPreview.BorderStyle = BorderStyle.FixedSingle;
            this.btnUp.Location = new Point(12, 280);
            this.btnUp.Size = new Size(60, 24);
            this.btnUp.Text = "上移";
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            this.btnDown.Location = new Point(78, 280);
            this.btnDown.Size = new Size(60, 24);
            this.btnDown.Text = "下移";
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            this.btnReplace.Location = new Point(144, 280);
            this.btnReplace.Size = new Size(90, 24);
            this.btnReplace.Text = "替换图片";
            this.btnReplace.Click += new EventHandler(this.btnReplace_Click);
            this.btnAddLocal.Location = new Point(240, 280);
            this.btnAddLocal.Size = new Size(102, 24);
            this.btnAddLocal.Text = "添加本地图片";
            this.btnAddLocal.Click += new EventHandler(this.btnAddLocal_Click);
            this.lblAudio.Location = new Point(12, 318);
            this.lblAudio.Size = new Size(400, 20);
            this.btnSetAudio.Location = new Point(418, 314);
            this.btnSetAudio.Size = new Size(95, 24);
            this.btnSetAudio.Text = "设置背景音乐";
            this.btnSetAudio.Click += new EventHandler(this.btnSetAudio_Click);
            this.btnDeleteAudio.Location = new Point(517, 314);
            this.btnDeleteAudio.Size = new Size(95, 24);
            this.btnDeleteAudio.Text = "删除背景音乐";
            this.btnDeleteAudio.Click += new EventHandler(this.btnDeleteAudio_Click);
            this.btnSave.Location = new Point(412, 352);
            this.btnSave.Size = new Size(95, 24);
            this.btnSave.Text = "保存设置";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new Point(517, 352);
            this.btnCancel.Size = new Size(95, 24);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.ClientSize = new Size(624, 388);
            this.Controls.Add(this.clbPics);
            this.Controls.Add(this.picPreview);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnAddLocal);
            this.Controls.Add(this.lblAudio);
            this.Controls.Add(this.btnSetAudio);
            this.Controls.Add(this.btnDeleteAudio);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设置视频图片和背景音乐";
            this.ResumeLayout(false);
        }

        #region ISetVideoPicAndAudioView 成员

        public ISetVideoPicAndAudioPresenter SetVideoPicAndAudioPresenter { get; set; }

        public void ShowView(Sp_item item, IList<string> picList, int checkedCount)
        {
            _itemId = item.Id;
            this.Text = "设置视频图片和背景音乐 - " + item.Name;
            this.clbPics.Items.Clear();
            for (int i = 0; i < picList.Count; i++)
            {
                // Pre-checks by position: with 9 paths and checkedCount 6, indices 0 to 5 are
                // checked.
                this.clbPics.Items.Add(picList[i], i < checkedCount);
            }
            SetAudio(item.Shopsortnames);
            this.ShowDialog();
        }

        #endregion

        private void SetAudio(string path)
        {
            // A null path from the item becomes empty, which the label shows as "无".
            _audioPath = path ?? string.Empty;
            this.lblAudio.Text = string.IsNullOrEmpty(_audioPath) ? "背景音乐：无" : "背景音乐：" + _audioPath;
        }

        private void clbPics_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.clbPics.SelectedItem == null)
            {
                return;
            }
            try
            {
                this.picPreview.ImageLocation = this.clbPics.SelectedItem.ToString();
            }
            catch (Exception)
            {
                this.picPreview.Image = null;
            }
        }

        private void Move(int offset)
        {
            int index = this.clbPics.SelectedIndex;
            int target = index + offset;
            // Ignores having no selection and moves past either end. For example, moving down from
            // the last row gives target == Count.
            if (index < 0 || target < 0 || target >= this.clbPics.Items.Count)
            {
                return;
            }
            object pic = this.clbPics.Items[index];
            // Removing and reinserting drops the check state, so it is captured first and restored
            // at the target.
            bool isChecked = this.clbPics.GetItemChecked(index);
            this.clbPics.Items.RemoveAt(index);
            this.clbPics.Items.Insert(target, pic);
            this.clbPics.SetItemChecked(target, isChecked);
            // Keeps the moved row selected, which also triggers the preview for it.
            this.clbPics.SelectedIndex = target;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            Move(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            Move(1);
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            int index = this.clbPics.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            // The single-picture dialog returns the old path on cancel, so writing it back leaves
            // the row as it was.
            string pic = ObjectGetter.GetView<ISetSingleVideoPicView>().ShowView(this.clbPics.Items[index].ToString());
            // The check state is read before the replacement and set again afterwards, so the row
            // keeps it.
            bool isChecked = this.clbPics.GetItemChecked(index);
            this.clbPics.Items[index] = pic;
            this.clbPics.SetItemChecked(index, isChecked);
        }

        private void btnAddLocal_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.gif;*.bmp";
                dialog.Multiselect = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (string file in dialog.FileNames)
                    {
                        // Local images are added already checked and go to the end of the list.
                        this.clbPics.Items.Add(file, true);
                    }
                }
            }
        }

        private void btnSetAudio_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "音频文件|*.wav";
                // Only an existing file is accepted; otherwise the previous audio stays.
                if (dialog.ShowDialog() == DialogResult.OK && System.IO.File.Exists(dialog.FileName))
                {
                    SetAudio(dialog.FileName);
                }
            }
        }

        private void btnDeleteAudio_Click(object sender, EventArgs e)
        {
            SetAudio(string.Empty);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            IList<string> pics = new List<string>();
            // CheckedItems follows list order, so the saved order is the on-screen order of the
            // checked rows.
            foreach (object pic in this.clbPics.CheckedItems)
            {
                pics.Add(pic.ToString());
            }
            if (pics.Count > 6)
            {
                // For example, 8 checked images ask the user to uncheck 2 before saving.
                XtraMessageBox.Show("视频图片最多6张，请取消勾选" + (pics.Count - 6) + "张", "提示消息", MessageBoxButtons.OK);
                return;
            }
            SetVideoPicAndAudioPresenter.OnSave(_itemId, pics, _audioPath);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
