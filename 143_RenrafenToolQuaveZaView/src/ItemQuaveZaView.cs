/*
 * Edits one product at a time in a modal form. LoadItem pulls the item, its pictures, specs,
 * category and description from ItemQuaveZaPresenter into fields and controls, and SaveItem writes
 * the edited values back through the same presenter. _itemIdList is the sequence the Prev and Next
 * buttons walk; each move saves the current item first, so invalid input blocks navigation.
 * ItemQuaveZaPresenter must be set before InitData, because loading calls it at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QuaveZa.View
{
    /// <summary>
    /// 编辑单个有赞商品：标题、价格、库存、编码、运费、限购、主图、规格和描述；可前后切换列表中的商品
    /// </summary>
    public class ItemQuaveZaView : XtraForm, IItemQuaveZaView
    {
        /// <summary>
        /// Sets the order for Prev and Next. An item that is not in this list leaves both buttons
        /// disabled.
        /// </summary>
        private IList<int> _itemIdList = new List<int>();
        private int _itemId;
        private int _shopId;
        private Sp_item _spItem;
        /// <summary>
        /// Working copy of the pictures. Its order becomes Picindex on save, with position 0 as the
        /// main picture.
        /// </summary>
        private List<Sp_pictures> _pictures = new List<Sp_pictures>();
        /// <summary>
        /// Entries match grdSku rows by index, and SaveItem relies on that.
        /// </summary>
        private IList<Sp_sellProperty> _sellProList = new List<Sp_sellProperty>();

        private TextBox txtName;
        private TextBox txtPrice;
        private TextBox txtNums;
        private TextBox txtCode;
        private TextBox txtShip;
        private TextBox txtLimit;
        private LabelControl lblSort;
        private ListBox lstPictures;
        private DataGridView grdSku;
        private Panel plDesc;
        private LabelControl lblError;
        private SimpleButton btnPrev;
        private SimpleButton btnNext;

        public ItemQuaveZaView()
        {
            InitializeComponent();
        }

        public IItemQuaveZaPresenter ItemQuaveZaPresenter { get; set; }

        public void InitData(int itemId, IList<int> itemIdList, int shopId)
        {
            // A null list is replaced by an empty one, so IndexOf in LoadItem can run.
            _itemIdList = itemIdList ?? new List<int>();
            _shopId = shopId;
            LoadItem(itemId);
        }

        public void LoadDescView(UserControl descView)
        {
            this.plDesc.Controls.Clear();
            if (descView != null)
            {
                descView.Dock = DockStyle.Fill;
                this.plDesc.Controls.Add(descView);
            }
        }

        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            // ShowDialog throws on a form that is already visible, so a repeat call while the
            // dialog is open only refreshes the icon.
            if (!this.Visible)
            {
                this.ShowDialog();
            }
        }

        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// 载入商品及其图片、规格、分类和描述
        /// </summary>
        private void LoadItem(int itemId)
        {
            _itemId = itemId;
            _spItem = ItemQuaveZaPresenter.GetSpItem(itemId);
            if (_spItem == null)
            {
                // When the item is missing, the fields, lists and buttons keep what they showed
                // before, and _spItem stays null, which makes SaveItem return false.
                this.lblError.Text = "商品不存在或已删除";
                return;
            }
            this.txtName.Text = _spItem.Name;
            this.txtPrice.Text = DataConvert.ToString(_spItem.Price);
            this.txtNums.Text = DataConvert.ToString(_spItem.Nums);
            this.txtCode.Text = _spItem.Code;
            this.txtShip.Text = DataConvert.ToString(_spItem.Shipfast);
            this.txtLimit.Text = DataConvert.ToString(_spItem.Substock);
            // For a valid item, this label shows its SellPoint text.
            this.lblError.Text = _spItem.SellPoint;

            Sp_sysSort sysSort = ItemQuaveZaPresenter.getSysSort(itemId);
            this.lblSort.Text = "类目：" + (sysSort == null ? "未设置" : sysSort.Syssortname);

            // Copied into a new list, so adding, removing and reordering here stay local until
            // save.
            _pictures = new List<Sp_pictures>(ItemQuaveZaPresenter.GetSppicturesList(itemId) ?? new List<Sp_pictures>());
            BindPictures();

            _sellProList = ItemQuaveZaPresenter.GetSpsellPropertyList(itemId) ?? new List<Sp_sellProperty>();
            this.grdSku.Rows.Clear();
            foreach (Sp_sellProperty sellPro in _sellProList)
            {
                this.grdSku.Rows.Add(sellPro.Name, DataConvert.ToString(sellPro.Price), DataConvert.ToString(sellPro.Nums), sellPro.Code);
            }

            Sp_itemContent content = ItemQuaveZaPresenter.GetSpitemContent(itemId);
            // The description HTML goes to the presenter's BodyHtml, and an item without content
            // gets an empty string.
            ItemQuaveZaPresenter.BodyHtml = content == null ? string.Empty : content.Content;

            // Example: with the list [5, 8, 9], item 8 is at index 1, so both buttons are enabled.
            // Item 9 is at index 2, which disables Next. An id not in the list gives -1 and
            // disables both.
            int index = _itemIdList.IndexOf(itemId);
            this.btnPrev.Enabled = index > 0;
            this.btnNext.Enabled = index >= 0 && index < _itemIdList.Count - 1;
        }

        private void BindPictures()
        {
            this.lstPictures.Items.Clear();
            foreach (Sp_pictures picture in _pictures)
            {
                this.lstPictures.Items.Add(picture.Localpath);
            }
        }

        /// <summary>
        /// 保存：商品基本信息、主图（按列表顺序，第一张为主图）、规格和描述
        /// </summary>
        private bool SaveItem()
        {
            if (_spItem == null)
            {
                return false;
            }
            decimal price;
            decimal ship;
            int nums;
            int limit;
            // Price and stock must parse. An empty shipping fee or purchase limit counts as 0, so
            // clearing those boxes saves zero instead of failing.
            if (!decimal.TryParse(this.txtPrice.Text, out price) || !int.TryParse(this.txtNums.Text, out nums)
                || !decimal.TryParse(string.IsNullOrEmpty(this.txtShip.Text) ? "0" : this.txtShip.Text, out ship)
                || !int.TryParse(string.IsNullOrEmpty(this.txtLimit.Text) ? "0" : this.txtLimit.Text, out limit))
            {
                XtraMessageBox.Show("价格、运费须为数字，库存、限购须为整数", "提示信息");
                return false;
            }
            _spItem.Name = this.txtName.Text.Trim();
            _spItem.Price = price;
            _spItem.Nums = nums;
            _spItem.Code = this.txtCode.Text.Trim();
            _spItem.Shipfast = ship;
            _spItem.Substock = limit;
            ItemQuaveZaPresenter.UpdateSpItem(_spItem);

            // Picindex is rewritten from list position, so the order in lstPictures decides the
            // main picture.
            for (int i = 0; i < _pictures.Count; i++)
            {
                _pictures[i].Picindex = i;
                _pictures[i].Itemid = _itemId;
            }
            ItemQuaveZaPresenter.UpdateSppictures(_pictures, _itemId);

            // Grid values are copied back by row index, and the loop stops at the shorter of the
            // two lists. The name column is read-only and rows cannot be added or deleted, so rows
            // and entries stay aligned.
            for (int i = 0; i < _sellProList.Count && i < this.grdSku.Rows.Count; i++)
            {
                DataGridViewRow row = this.grdSku.Rows[i];
                _sellProList[i].Price = DataConvert.ToDecimal(row.Cells["skuPrice"].Value);
                _sellProList[i].Nums = DataConvert.ToInt(row.Cells["skuNums"].Value);
                _sellProList[i].Code = DataConvert.ToString(row.Cells["skuCode"].Value);
            }
            // Specs are saved by deleting every spec of the item and then inserting the current
            // list again.
            ItemQuaveZaPresenter.DeleteSpSellProToItemId(_itemId);
            foreach (Sp_sellProperty sellPro in _sellProList)
            {
                ItemQuaveZaPresenter.InsertSpsellProperty(sellPro);
            }

            Sp_itemContent content = ItemQuaveZaPresenter.GetSpitemContent(_itemId);
            // The description is saved only if a content record already exists. None is created
            // here, and the method still returns true.
            if (content != null)
            {
                content.Content = ItemQuaveZaPresenter.BodyHtml;
                content.Modifydate = DateTime.Now;
                ItemQuaveZaPresenter.UpdateSpitemContent(content);
            }
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (SaveItem())
            {
                XtraMessageBox.Show("保存成功", "提示信息");
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            int index = _itemIdList.IndexOf(_itemId);
            // Because && short-circuits, SaveItem runs only when a previous item exists. A failed
            // save keeps the user on the current item.
            if (index > 0 && SaveItem())
            {
                LoadItem(_itemIdList[index - 1]);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            int index = _itemIdList.IndexOf(_itemId);
            if (index >= 0 && index < _itemIdList.Count - 1 && SaveItem())
            {
                LoadItem(_itemIdList[index + 1]);
            }
        }

        private void btnAddPicture_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.gif;*.bmp";
                dialog.Multiselect = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string file in dialog.FileNames)
                    {
                        _pictures.Add(new Sp_pictures() { Itemid = _itemId, Shopid = _shopId, Localpath = file });
                    }
                    BindPictures();
                }
            }
        }

        private void btnRemovePicture_Click(object sender, EventArgs e)
        {
            int index = this.lstPictures.SelectedIndex;
            if (index >= 0)
            {
                _pictures.RemoveAt(index);
                BindPictures();
            }
        }

        private void btnMainPicture_Click(object sender, EventArgs e)
        {
            int index = this.lstPictures.SelectedIndex;
            // Index 0 is already the main picture, so only a later selection moves. Example: [a,
            // b, c] with c selected becomes [c, a, b].
            if (index > 0)
            {
                Sp_pictures picture = _pictures[index];
                _pictures.RemoveAt(index);
                _pictures.Insert(0, picture);
                BindPictures();
            }
        }

        private void btnEditDesc_Click(object sender, EventArgs e)
        {
            ItemQuaveZaPresenter.OnEditDesc();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            ItemQuaveZaPresenter.OnClose();
        }

        /// <summary>
        /// Returns the control with its own type, so callers can place it and keep a reference in
        /// one expression.
        /// </summary>
        private T Add<T>(Control parent, T control, string text, int x, int y, int width, int height) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        private TextBox AddField(Control parent, string caption, int x, int y, int width)
        {
            // The label sits 3 pixels lower than the text box to line up with its text, and the
            // box starts 48 pixels to the right of the label.
            Add(parent, new Label(), caption, x, y + 3, 45, 20);
            return Add(parent, new TextBox(), string.Empty, x + 48, y, width, 22);
        }

        private SimpleButton AddButton(Control parent, string text, int x, int y, EventHandler click)
        {
            SimpleButton button = Add(parent, new SimpleButton(), text, x, y, 80, 26);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Docked controls are laid out in reverse order of addition. plDesc, added first,
        /// therefore fills whatever remains after plTop (250) and plBottom (40) take their height.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            Panel plTop = new Panel();
            plTop.Dock = DockStyle.Top;
            plTop.Height = 250;

            this.txtName = AddField(plTop, "标题", 10, 10, 560);
            this.txtPrice = AddField(plTop, "价格", 10, 40, 80);
            this.txtNums = AddField(plTop, "库存", 150, 40, 80);
            this.txtCode = AddField(plTop, "编码", 290, 40, 120);
            this.txtShip = AddField(plTop, "运费", 10, 70, 80);
            this.txtLimit = AddField(plTop, "限购", 150, 70, 80);
            this.lblSort = Add(plTop, new LabelControl(), string.Empty, 290, 73, 300, 20);

            this.lstPictures = Add(plTop, new ListBox(), string.Empty, 10, 100, 330, 110);
            AddButton(plTop, "添加图片", 10, 215, this.btnAddPicture_Click);
            AddButton(plTop, "删除图片", 95, 215, this.btnRemovePicture_Click);
            AddButton(plTop, "设为主图", 180, 215, this.btnMainPicture_Click);

            this.grdSku = Add(plTop, new DataGridView(), string.Empty, 350, 100, 330, 140);
            this.grdSku.AllowUserToAddRows = false;
            this.grdSku.AllowUserToDeleteRows = false;
            this.grdSku.RowHeadersVisible = false;
            this.grdSku.Columns.Add(new DataGridViewTextBoxColumn() { Name = "skuName", HeaderText = "规格", Width = 130, ReadOnly = true });
            this.grdSku.Columns.Add(new DataGridViewTextBoxColumn() { Name = "skuPrice", HeaderText = "价格", Width = 60 });
            this.grdSku.Columns.Add(new DataGridViewTextBoxColumn() { Name = "skuNums", HeaderText = "库存", Width = 55 });
            this.grdSku.Columns.Add(new DataGridViewTextBoxColumn() { Name = "skuCode", HeaderText = "编码", Width = 70 });

            Panel plBottom = new Panel();
            plBottom.Dock = DockStyle.Bottom;
            plBottom.Height = 40;
            this.lblError = Add(plBottom, new LabelControl(), string.Empty, 10, 12, 230, 20);
            this.btnPrev = AddButton(plBottom, "上一个", 250, 7, this.btnPrev_Click);
            this.btnNext = AddButton(plBottom, "下一个", 335, 7, this.btnNext_Click);
            AddButton(plBottom, "编辑描述", 420, 7, this.btnEditDesc_Click);
            AddButton(plBottom, "保存", 505, 7, this.btnSave_Click);
            AddButton(plBottom, "关闭", 590, 7, this.btnClose_Click);

            this.plDesc = new Panel();
            this.plDesc.Dock = DockStyle.Fill;

            this.Controls.Add(this.plDesc);
            this.Controls.Add(plBottom);
            this.Controls.Add(plTop);
            this.ClientSize = new Size(690, 600);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "ItemQuaveZaView";
            this.Text = "编辑商品";
            this.ResumeLayout(false);
        }
    }
}
