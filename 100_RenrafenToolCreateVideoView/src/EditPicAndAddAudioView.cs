/*
 * Shows the candidate items as a checkable list, each labelled with its name and its
 * background-audio file. Search, picture, audio, delete and step navigation are all routed to
 * EditPicAndAddAudioPresenter. ShowView and every action that changes data refill the list through
 * BindList, which keeps _list in the same order as the rows, so a row index maps straight to an
 * item. Single-picture editing, batch pictures and batch audio each open another dialog and pass
 * item ids rather than rows. The presenter property must be set before any button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 第三步：设置商品的视频图片和背景音乐，删除、搜索商品
    /// </summary>
    public class EditPicAndAddAudioView : XtraUserControl, IEditPicAndAddAudioView
    {
        private LabelControl lblTitle;
        private TextEdit txtSearch;
        private SimpleButton btnSearch;
        private CheckedListBox clbItems;
        private SimpleButton btnSetPic;
        private SimpleButton btnBatchPic;
        private SimpleButton btnBatchAudio;
        private SimpleButton btnDelete;
        private SimpleButton btnRestart;
        private SimpleButton btnLast;
        private SimpleButton btnNext;
        /// <summary>
        /// Parallel to clbItems.Items: row i shows _list[i]. The whole list is replaced on each
        /// BindList.
        /// </summary>
        private IList<Sp_item> _list = new List<Sp_item>();

        public EditPicAndAddAudioView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.txtSearch = new TextEdit();
            this.btnSearch = new SimpleButton();
            this.clbItems = new CheckedListBox();
            this.btnSetPic = new SimpleButton();
            this.btnBatchPic = new SimpleButton();
            this.btnBatchAudio = new SimpleButton();
            this.btnDelete = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.btnLast = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 15);
            this.lblTitle.Text = "第三步：设置视频图片和背景音乐（不设置时用主图、无背景音乐）";
            this.txtSearch.Location = new Point(430, 12);
            this.txtSearch.Size = new Size(130, 22);
            this.btnSearch.Location = new Point(565, 11);
            this.btnSearch.Size = new Size(75, 24);
            this.btnSearch.Text = "搜索";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.clbItems.CheckOnClick = true;
            this.clbItems.Location = new Point(20, 42);
            this.clbItems.Size = new Size(620, 260);
            this.btnSetPic.Location = new Point(20, 310);
            this.btnSetPic.Size = new Size(110, 26);
            this.btnSetPic.Text = "设置视频图片";
            this.btnSetPic.Click += new EventHandler(this.btnSetPic_Click);
            this.btnBatchPic.Location = new Point(140, 310);
            this.btnBatchPic.Size = new Size(130, 26);
            this.btnBatchPic.Text = "批量设置视频图片";
            this.btnBatchPic.Click += new EventHandler(this.btnBatchPic_Click);
            this.btnBatchAudio.Location = new Point(280, 310);
            this.btnBatchAudio.Size = new Size(130, 26);
            this.btnBatchAudio.Text = "批量设置背景音乐";
            this.btnBatchAudio.Click += new EventHandler(this.btnBatchAudio_Click);
            this.btnDelete.Location = new Point(420, 310);
            this.btnDelete.Size = new Size(100, 26);
            this.btnDelete.Text = "删除勾选";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnRestart.Location = new Point(320, 350);
            this.btnRestart.Size = new Size(100, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);
            this.btnLast.Location = new Point(430, 350);
            this.btnLast.Size = new Size(100, 26);
            this.btnLast.Text = "上一步";
            this.btnLast.Click += new EventHandler(this.btnLast_Click);
            this.btnNext.Location = new Point(540, 350);
            this.btnNext.Size = new Size(100, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.clbItems);
            this.Controls.Add(this.btnSetPic);
            this.Controls.Add(this.btnBatchPic);
            this.Controls.Add(this.btnBatchAudio);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btnNext);
            this.Name = "EditPicAndAddAudioView";
            this.Size = new Size(660, 390);
            this.ResumeLayout(false);
        }

        #region IEditPicAndAddAudioView 成员

        public IEditPicAndAddAudioPresenter EditPicAndAddAudioPresenter { get; set; }

        /// <summary>
        /// Binds the items first, then hands the control to the tool view for the current ToolCode.
        /// When no tool view is found, the list is bound but nothing is displayed.
        /// </summary>
        public void ShowView(IList<Sp_item> spItemList)
        {
            BindList(spItemList);
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void BindList(IList<Sp_item> spItemList)
        {
            // A null list is treated as empty, so the rows are cleared and CheckedItemIds returns
            // no ids.
            _list = spItemList ?? new List<Sp_item>();
            this.clbItems.Items.Clear();
            foreach (Sp_item item in _list)
            {
                // Shopsortnames holds the audio path here, and only its file name is shown. For
                // example, a path ending in music.wav gives the suffix "背景音乐：music.wav".
                string audio = string.IsNullOrEmpty(item.Shopsortnames) ? "无背景音乐" : "背景音乐：" + System.IO.Path.GetFileName(item.Shopsortnames);
                this.clbItems.Items.Add(item.Name + "（" + audio + "）");
            }
        }

        private IList<int> CheckedItemIds()
        {
            IList<int> ids = new List<int>();
            // Checked indices are row positions. They are valid for _list only because BindList
            // fills both in one pass.
            foreach (int i in this.clbItems.CheckedIndices)
            {
                ids.Add(_list[i].Id);
            }
            return ids;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            BindList(EditPicAndAddAudioPresenter.SearchSpitemLikeName(this.txtSearch.Text.Trim()));
        }

        private void btnSetPic_Click(object sender, EventArgs e)
        {
            IList<int> ids = CheckedItemIds();
            int index = this.clbItems.SelectedIndex;
            // Exactly one checked row wins; otherwise the highlighted row is used. With two rows
            // checked and row 3 selected, row 3's id is taken. With no selection the id is 0,
            // which triggers the prompt below.
            int itemId = ids.Count == 1 ? ids[0] : index >= 0 ? _list[index].Id : 0;
            if (itemId <= 0)
            {
                XtraMessageBox.Show("请选择一个商品", "提示消息", MessageBoxButtons.OK);
                return;
            }
            EditPicAndAddAudioPresenter.OnShowReplacePicView(EditPicAndAddAudioPresenter.OnReplacePic(), itemId);
            // Reloads from the presenter so the list reflects any change made in the picture
            // dialog.
            BindList(EditPicAndAddAudioPresenter.GetSpItemList());
        }

        private void btnBatchPic_Click(object sender, EventArgs e)
        {
            IList<int> ids = CheckedItemIds();
            if (ids.Count == 0)
            {
                XtraMessageBox.Show("请勾选商品", "提示消息", MessageBoxButtons.OK);
                return;
            }
            ObjectGetter.GetPresenter<ISetMultipleVideoPicPresenter>().Start(ids);
        }

        private void btnBatchAudio_Click(object sender, EventArgs e)
        {
            IList<int> ids = CheckedItemIds();
            if (ids.Count == 0)
            {
                XtraMessageBox.Show("请勾选商品", "提示消息", MessageBoxButtons.OK);
                return;
            }
            // The path is read from the dialog inside the using block, before it is disposed, and
            // every checked item gets the same path.
            using (BatchAddAudioView view = new BatchAddAudioView(ids))
            {
                if (view.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling leaves both the items and the list untouched.
                    return;
                }
                foreach (int id in ids)
                {
                    EditPicAndAddAudioPresenter.BatchUpdateAudio(id, view.GetAudioPath());
                }
            }
            BindList(EditPicAndAddAudioPresenter.GetSpItemList());
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            IList<int> ids = CheckedItemIds();
            // With nothing checked it returns without a prompt. Otherwise the count is shown for
            // confirmation, so three checked rows ask about 3 items.
            if (ids.Count == 0 || XtraMessageBox.Show("确认要删除勾选的" + ids.Count + "个商品吗？", "删除确认", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            foreach (int id in ids)
            {
                EditPicAndAddAudioPresenter.DeleteSpitemById(id);
            }
            // Rows are rebound after deletion so that the indices in _list match the remaining
            // items.
            BindList(EditPicAndAddAudioPresenter.GetSpItemList());
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            EditPicAndAddAudioPresenter.OnRestart();
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            EditPicAndAddAudioPresenter.LastStep();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            EditPicAndAddAudioPresenter.NextStep();
        }
    }
}
