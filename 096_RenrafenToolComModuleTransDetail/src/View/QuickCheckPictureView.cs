/*
 * Lets the user step through items one at a time, check the main pictures and description
 * pictures, tick the ones to drop, and save or delete the whole item. ShowView fills the list and
 * selects the first entry, which sends the selection to the presenter. RefreshView rebuilds both
 * picture strips from an entity. It also asks the presenter for the description pictures, keyed by
 * number, plus a description in which the picture addresses are replaced by those numbers. Save
 * reads the tick boxes in both strips and writes through the presenter. The current entity, the
 * number-to-address map and the numbered description are shared state between RefreshView and
 * Save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// 快速检查图片：逐个商品查看主图和描述图片，勾掉不要的图片后保存，或删除整个商品
    /// </summary>
    internal class QuickCheckPictureView : XtraForm, IQuickCheckPictureView, IViewBase
    {
        private System.ComponentModel.IContainer components = null;
        private ListBox lbItems;
        private LabelControl lblMainPics;
        private FlowLayoutPanel flpMainPics;
        private LabelControl lblContentPics;
        private FlowLayoutPanel flpContentPics;
        private Panel panelDesc;
        private SimpleButton btnSave;
        private SimpleButton btnDeleteItem;
        private SimpleButton btnClose;

        /// <summary>
        /// The entity list given to ShowView. Deleting an item removes it here, and the ids that
        /// remain are sent back when the window is closed.
        /// </summary>
        private List<ItemPicCheckViewEntity> _entityList;
        private ItemPicCheckViewEntity _currentEntity;
        /// <summary>
        /// 当前商品描述中的图片：编号→地址；_modifyContent为图片地址换成编号的描述
        /// </summary>
        private Dictionary<int, string> _dicContentPics;
        /// <summary>
        /// _dicContentPics and _modifyContent always come from the same presenter call in
        /// RefreshView. btnSave_Click needs them as a matching pair.
        /// </summary>
        private string _modifyContent;

        public QuickCheckPictureView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region IQuickCheckPictureView 成员

        public IQuickCheckPicturePresenter QuickCheckPicturePresenter { get; set; }

        public void ShowView(List<ItemPicCheckViewEntity> list)
        {
            _entityList = list;
            this.lbItems.Items.Clear();
            if (list == null || list.Count <= 0)
            {
                XtraMessageBox.Show("所选商品没有描述或没有主图", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (ItemPicCheckViewEntity entity in list)
            {
                this.lbItems.Items.Add(entity);
            }
            // Selecting index 0 fires lbItems_SelectedIndexChanged for the first item before the
            // modal dialog opens. An empty list returns earlier, so the dialog is not shown.
            this.lbItems.SelectedIndex = 0;
            this.ShowDialog();
        }

        public void LoadDescView(UserControl descView)
        {
            // Removes any editor added earlier, so only one description editor is hosted at a
            // time.
            this.panelDesc.Controls.Clear();
            descView.Dock = DockStyle.Fill;
            this.panelDesc.Controls.Add(descView);
        }

        /// <summary>
        /// 显示所选商品的主图、描述图片和描述
        /// </summary>
        public void RefreshView(ItemPicCheckViewEntity selectedViewEntity)
        {
            _currentEntity = selectedViewEntity;
            this.flpMainPics.Controls.Clear();
            this.flpContentPics.Controls.Clear();
            // Main pictures are shown in Picindex order. Each tile's Tag is the Sp_pictures object
            // itself, so btnSave_Click edits the objects that belong to the entity's PicturesList.
            foreach (Sp_pictures picture in selectedViewEntity.PicturesList.OrderBy(p => p.Picindex))
            {
                this.flpMainPics.Controls.Add(CreatePictureItem(picture.Localpath, picture));
            }
            // The returned map may be null, and then the description strip stays empty. Each
            // description tile's Tag is the int key that btnSave_Click collects.
            _dicContentPics = this.QuickCheckPicturePresenter.GetAllPicUrlByItemContent(selectedViewEntity.ItemContent, out _modifyContent);
            if (_dicContentPics != null)
            {
                foreach (KeyValuePair<int, string> contentPic in _dicContentPics)
                {
                    this.flpContentPics.Controls.Add(CreatePictureItem(contentPic.Value, contentPic.Key));
                }
            }
            // The editor is given the original ItemContent, not the numbered _modifyContent.
            this.QuickCheckPicturePresenter.BodyHtml = selectedViewEntity.ItemContent;
        }

        public void ClosView()
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// 一张图片和它的"删除"勾选框，tag为对应的图片记录或描述图片编号
        /// </summary>
        private Control CreatePictureItem(string picture, object tag)
        {
            // Tile layout: a 100x100 image at (2,2), with the tick box under it at y 104 and 20
            // high, which fits the 104x126 panel.
            Panel panel = new Panel() { Size = new Size(104, 126), Tag = tag };
            PictureBox pictureBox = new PictureBox() { Location = new Point(2, 2), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            try
            {
                string location = picture;
                // Addresses that start with "http" or "file:" are loaded as they are. Anything
                // else counts as relative to the program directory. For example, "pics\\a.jpg" is
                // joined to AppConfig.CurrentDomainDirectory, with backslashes turned into the
                // platform separator.
                if (!picture.StartsWith("http", StringComparison.OrdinalIgnoreCase) && !picture.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                {
                    location = Path.Combine(AppConfig.CurrentDomainDirectory, picture.Replace('\\', Path.DirectorySeparatorChar));
                }
                // Loading happens in the background. Any exception thrown while the load starts is
                // swallowed, which leaves an empty picture box, and the tile is still added.
                pictureBox.LoadAsync(location);
            }
            catch (Exception)
            {
            }
            panel.Controls.Add(pictureBox);
            panel.Controls.Add(new CheckBox() { Location = new Point(2, 104), Size = new Size(100, 20), Text = "删除" });
            return panel;
        }

        private static bool IsChecked(Control pictureItem)
        {
            // Every tile from CreatePictureItem holds exactly one CheckBox, so First() finds it.
            return pictureItem.Controls.OfType<CheckBox>().First().Checked;
        }

        private void lbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast gives null when nothing is selected, and the presenter receives that null.
            this.QuickCheckPicturePresenter.OnItemSelectedChanged(this.lbItems.SelectedItem as ItemPicCheckViewEntity);
        }

        private void lbItems_Format(object sender, ListControlConvertEventArgs e)
        {
            // Shows the item name in the list instead of the entity's ToString text.
            e.Value = ((ItemPicCheckViewEntity)e.ListItem).ItemName;
        }

        /// <summary>
        /// 去掉勾选的主图和描述图片，保存描述(取编辑器中的描述)和主图
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_currentEntity == null)
            {
                return;
            }
            // The description starts as the editor's current HTML.
            string desc = this.QuickCheckPicturePresenter.BodyHtml;
            List<int> needDelPicIdList = new List<int>();
            foreach (Control pictureItem in this.flpContentPics.Controls)
            {
                if (IsChecked(pictureItem))
                {
                    needDelPicIdList.Add((int)pictureItem.Tag);
                }
            }
            // If any description picture is ticked, the presenter rebuilds the description from
            // _modifyContent without those numbered pictures. The editor's HTML is then not used.
            if (needDelPicIdList.Count > 0 && _dicContentPics != null)
            {
                desc = this.QuickCheckPicturePresenter.GetUpdateItemDescription(_modifyContent, needDelPicIdList, _dicContentPics);
            }
            List<Sp_pictures> pictures = new List<Sp_pictures>();
            foreach (Control pictureItem in this.flpMainPics.Controls)
            {
                Sp_pictures picture = (Sp_pictures)pictureItem.Tag;
                if (IsChecked(pictureItem))
                {
                    // Ticked main pictures are marked with Picindex -1 and stay in the list sent
                    // to the presenter. The mark is set on the shared Sp_pictures objects.
                    picture.Picindex = -1;
                }
                pictures.Add(picture);
            }
            // All() is also true for an empty list, so an item with no main pictures can never be
            // saved here.
            if (pictures.All(p => p.Picindex == -1))
            {
                XtraMessageBox.Show("商品至少要保留一张主图", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.QuickCheckPicturePresenter.UpdateItemPicAndDesc(_currentEntity.ItemId, desc, pictures))
            {
                _currentEntity.ItemContent = desc;
                // Only after a successful save does the entity drop the -1 pictures and take on
                // the new description, and then it is redrawn.
                _currentEntity.PicturesList = pictures.Where(p => p.Picindex != -1).ToList();
                this.RefreshView(_currentEntity);
                XtraMessageBox.Show("已保存", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                XtraMessageBox.Show("保存失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            // The confirmation prompt only appears when an item is current, because the null check
            // comes first.
            if (_currentEntity == null || XtraMessageBox.Show("确定删除商品“" + _currentEntity.ItemName + "”吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            this.QuickCheckPicturePresenter.DeleteTransferRecordAndItems(new List<int>() { _currentEntity.ItemId });
            _entityList.Remove(_currentEntity);
            this.lbItems.Items.Remove(_currentEntity);
            _currentEntity = null;
            this.flpMainPics.Controls.Clear();
            this.flpContentPics.Controls.Clear();
            this.QuickCheckPicturePresenter.BodyHtml = string.Empty;
            if (this.lbItems.Items.Count > 0)
            {
                // Reselecting the first item fires the selection handler again. If nothing
                // remains, the strips and the editor stay cleared.
                this.lbItems.SelectedIndex = 0;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Sends the ids of the items still in the list. This handler does not call Close
            // itself; ClosView is the method that closes the form.
            this.QuickCheckPicturePresenter.CloseViewRefreshTransDetailResult(_entityList.Select(p => p.ItemId).ToList());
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
            this.lblMainPics = new LabelControl();
            this.flpMainPics = new FlowLayoutPanel();
            this.lblContentPics = new LabelControl();
            this.flpContentPics = new FlowLayoutPanel();
            this.panelDesc = new Panel();
            this.btnSave = new SimpleButton();
            this.btnDeleteItem = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            this.lbItems.FormattingEnabled = true;
            this.lbItems.Location = new Point(8, 8);
            this.lbItems.Size = new Size(200, 544);
            this.lbItems.Format += new ListControlConvertEventHandler(this.lbItems_Format);
            this.lbItems.SelectedIndexChanged += new EventHandler(this.lbItems_SelectedIndexChanged);
            this.lblMainPics.AutoSize = true;
            this.lblMainPics.Location = new Point(216, 8);
            this.lblMainPics.Text = "主图(勾选要删除的图片)";
            this.flpMainPics.AutoScroll = true;
            this.flpMainPics.BorderStyle = BorderStyle.FixedSingle;
            this.flpMainPics.Location = new Point(216, 26);
            this.flpMainPics.Size = new Size(560, 136);
            this.lblContentPics.AutoSize = true;
            this.lblContentPics.Location = new Point(216, 168);
            this.lblContentPics.Text = "描述图片(勾选要从描述中删除的图片)";
            this.flpContentPics.AutoScroll = true;
            this.flpContentPics.BorderStyle = BorderStyle.FixedSingle;
            this.flpContentPics.Location = new Point(216, 186);
            this.flpContentPics.Size = new Size(560, 136);
            this.panelDesc.Location = new Point(216, 328);
            this.panelDesc.Size = new Size(560, 224);
            this.btnSave.Location = new Point(532, 560);
            this.btnSave.Size = new Size(76, 26);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnDeleteItem.Location = new Point(614, 560);
            this.btnDeleteItem.Size = new Size(80, 26);
            this.btnDeleteItem.Text = "删除商品";
            this.btnDeleteItem.Click += new EventHandler(this.btnDeleteItem_Click);
            this.btnClose.Location = new Point(700, 560);
            this.btnClose.Size = new Size(76, 26);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(786, 596);
            this.Controls.AddRange(new Control[] { this.lbItems, this.lblMainPics, this.flpMainPics, this.lblContentPics, this.flpContentPics, this.panelDesc, this.btnSave, this.btnDeleteItem, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "QuickCheckPictureView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "快速检查图片";
            this.ResumeLayout(false);
        }
    }
}
