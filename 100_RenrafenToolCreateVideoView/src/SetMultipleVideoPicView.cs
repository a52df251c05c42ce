/*
 * Modal dialog that collects an ordered list of local image files and applies it to a set of item
 * ids in one call. ShowView stores the ids, clears the list and blocks until the dialog closes.
 * Add, remove and move-up only edit the list box; nothing reaches the presenter until Save passes
 * between 1 and 6 paths. Cancel closes through the form's CancelButton without saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 为勾选的商品批量设置相同的视频图片（本地图片，按顺序，最多6张）
    /// </summary>
    public class SetMultipleVideoPicView : XtraForm, ISetMultipleVideoPicView
    {
        private LabelControl lblTip;
        private ListBox lbPics;
        private SimpleButton btnAdd;
        private SimpleButton btnRemove;
        private SimpleButton btnUp;
        private SimpleButton btnSave;
        private SimpleButton btnCancel;
        /// <summary>
        /// The ids given to ShowView, passed unchanged to OnSave.
        /// </summary>
        private IList<int> _itemIdList;

        public SetMultipleVideoPicView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        private void InitializeComponent()
        {
            this.lblTip = new LabelControl();
            this.lbPics = new ListBox();
            this.btnAdd = new SimpleButton();
            this.btnRemove = new SimpleButton();
            this.btnUp = new SimpleButton();
            this.btnSave = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            this.lblTip.Location = new Point(12, 12);
            this.lblTip.Size = new Size(420, 20);
            this.lbPics.HorizontalScrollbar = true;
            this.lbPics.Location = new Point(12, 38);
            this.lbPics.Size = new Size(420, 200);
            this.btnAdd.Location = new Point(12, 246);
            this.btnAdd.Size = new Size(85, 24);
            this.btnAdd.Text = "添加图片";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnRemove.Location = new Point(103, 246);
            this.btnRemove.Size = new Size(85, 24);
            this.btnRemove.Text = "删除图片";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.btnUp.Location = new Point(194, 246);
            this.btnUp.Size = new Size(85, 24);
            this.btnUp.Text = "上移";
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            this.btnSave.Location = new Point(256, 284);
            this.btnSave.Size = new Size(85, 24);
            this.btnSave.Text = "保存设置";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new Point(347, 284);
            this.btnCancel.Size = new Size(85, 24);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.ClientSize = new Size(444, 320);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lbPics);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量设置视频图片";
            this.ResumeLayout(false);
        }

        #region ISetMultipleVideoPicView 成员

        public ISetMultipleVideoPicPresenter SetMultipleVideoPicPresenter { get; set; }

        public void ShowView(IList<int> itemIdList)
        {
            _itemIdList = itemIdList;
            this.lblTip.Text = "为勾选的" + itemIdList.Count + "个商品设置视频图片（最多6张）：";
            this.lbPics.Items.Clear();
            // Modal: returns only after Save or Cancel closes the form.
            this.ShowDialog();
        }

        #endregion

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.gif;*.bmp";
                dialog.Multiselect = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (string file in dialog.FileNames)
                    {
                        // Duplicates are not filtered, so the same file picked twice appears
                        // twice.
                        this.lbPics.Items.Add(file);
                    }
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.lbPics.SelectedIndex >= 0)
            {
                this.lbPics.Items.RemoveAt(this.lbPics.SelectedIndex);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            int index = this.lbPics.SelectedIndex;
            // Index 0 cannot move up and -1 means no selection, so both are ignored.
            if (index > 0)
            {
                object pic = this.lbPics.Items[index];
                this.lbPics.Items.RemoveAt(index);
                this.lbPics.Items.Insert(index - 1, pic);
                // Reselecting keeps the moved image highlighted, so repeated clicks keep moving it
                // up.
                this.lbPics.SelectedIndex = index - 1;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The list order is the order that gets saved. For example, 7 images are rejected
            // until one is removed.
            if (this.lbPics.Items.Count == 0 || this.lbPics.Items.Count > 6)
            {
                XtraMessageBox.Show("请添加1到6张图片", "提示消息", MessageBoxButtons.OK);
                return;
            }
            IList<string> pics = new List<string>();
            foreach (object pic in this.lbPics.Items)
            {
                pics.Add(pic.ToString());
            }
            SetMultipleVideoPicPresenter.OnSave(_itemIdList, pics);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
