/*
 * A modal form edits one item's title, price, stock, code and shop categories, and shows its
 * category; three tab panels host child controls that the presenter supplies. The presenter fills
 * the form through InitData and the Load*View methods, and every button hands off to the
 * presenter. Per-item state is kept in fields: the current id, the ordered id list used for
 * previous/next, the shop id, the chosen category, and the chosen shop categories.
 * GetPropertySaveData rebuilds the item from the presenter's copy and lays the edits over it. Shop
 * categories are only overwritten if the user picked them after the last InitData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 编辑单个蘑菇街商品：标题、价格、库存、编码、店铺分类，以及属性、销售属性和描述三个子控件；可前后切换列表中的商品
    /// </summary>
    public class ItemMogujieView : XtraForm, IItemMogujieView
    {
        /// <summary>
        /// Ordered ids that previous/next step through. The current position is found with IndexOf,
        /// so if an id appears twice its first position wins.
        /// </summary>
        private IList<int> _itemIdList = new List<int>();
        private int _itemId;
        private int _shopId;
        private Sys_sysSort _sysSort;
        /// <summary>
        /// Null means no shop categories have been picked since the last InitData, and saving then
        /// keeps the stored ids and names. An empty list, as SetShopSort(null) produces, saves both
        /// as empty strings.
        /// </summary>
        private IList<Sys_shopSort> _shopSortList;

        private TextBox txtName;
        private TextBox txtPrice;
        private TextBox txtNums;
        private TextBox txtCode;
        private LabelControl lblSort;
        private LabelControl lblShopSort;
        private Panel plProperty;
        private Panel plSellPro;
        private Panel plDesc;
        private SimpleButton btnPrev;
        private SimpleButton btnNext;

        public ItemMogujieView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before InitData or any button click, because every one of those calls it
        /// with no null check.
        /// </summary>
        public IItemMogujiePresenter ItemMogujiePresenter { get; set; }

        public void InitData(int itemId, IList<int> itemIdList, int shopId, Sys_sysSort sysSort)
        {
            _itemIdList = itemIdList ?? new List<int>();
            _itemId = itemId;
            _shopId = shopId;
            _sysSort = sysSort;
            // Resetting this here stops a shop-category choice made for the previous item from
            // being saved onto the next one while navigating.
            _shopSortList = null;
            Sp_item spItem = ItemMogujiePresenter.GetSpItem(itemId);
            // If no item comes back, the text boxes keep whatever the previous item left in them.
            if (spItem != null)
            {
                this.txtName.Text = spItem.Name;
                this.txtPrice.Text = spItem.Price.ToString();
                this.txtNums.Text = spItem.Nums.ToString();
                this.txtCode.Text = spItem.Code;
                this.lblShopSort.Text = "店铺分类：" + spItem.Shopsortnames;
            }
            ChangeSort(sysSort);
            // With list [5,8,9] and item 8 the index is 1, so both buttons are enabled. Item 9
            // gives 2, which disables next. An id not in the list gives -1, which disables both.
            int index = _itemIdList.IndexOf(itemId);
            this.btnPrev.Enabled = index > 0;
            this.btnNext.Enabled = index >= 0 && index < _itemIdList.Count - 1;
        }

        public void LoadPropertyView(UserControl propertyView)
        {
            LoadInto(this.plProperty, propertyView);
        }

        public void LoadSellProView(UserControl sellProView)
        {
            LoadInto(this.plSellPro, sellProView);
        }

        public void LoadDescView(UserControl descView)
        {
            LoadInto(this.plDesc, descView);
        }

        /// <summary>
        /// Clears the panel first, so loading for another item replaces the old child instead of
        /// stacking on it. A null control leaves the panel empty.
        /// </summary>
        private static void LoadInto(Panel panel, UserControl control)
        {
            panel.Controls.Clear();
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                panel.Controls.Add(control);
            }
        }

        /// <summary>
        /// 界面上编辑后的商品、主图和类目
        /// </summary>
        public TransDetailViewInfo GetPropertySaveData()
        {
            TransDetailViewInfo info = new TransDetailViewInfo();
            // Starts from a fresh copy from the presenter, so fields this form does not edit keep
            // their stored values.
            Sp_item spItem = ItemMogujiePresenter.GetSpItem(_itemId);
            spItem.Name = this.txtName.Text.Trim();
            spItem.Price = DataConvert.ToDecimal(this.txtPrice.Text);
            spItem.Nums = DataConvert.ToInt(this.txtNums.Text);
            spItem.Code = this.txtCode.Text.Trim();
            if (_shopSortList != null)
            {
                List<string> ids = new List<string>();
                List<string> names = new List<string>();
                foreach (Sys_shopSort shopSort in _shopSortList)
                {
                    ids.Add(shopSort.Id.ToString());
                    names.Add(shopSort.Sortname);
                }
                // Ids and names are joined in the same order, so they stay paired. For example,
                // sorts {3,"A"} and {7,"B"} give "3,7" and "A,B".
                spItem.Shopsortids = string.Join(",", ids.ToArray());
                spItem.Shopsortnames = string.Join(",", names.ToArray());
            }
            info.SpItem = spItem;
            // A null picture list becomes an empty list, so the caller always gets a list.
            info.SpPicList = ItemMogujiePresenter.GetSppicturesList(_itemId, 0) ?? new List<Sp_pictures>();
            Sp_sysSort spSysSort = ItemMogujiePresenter.GetSysSortByItemId(_itemId);
            // The category is copied onto the stored record only when both exist. Otherwise the
            // record, or null, is returned unchanged.
            if (spSysSort != null && _sysSort != null)
            {
                spSysSort.Syssortid = _sysSort.Id;
                spSysSort.Syssortname = _sysSort.Name;
                spSysSort.Syssortpath = _sysSort.Path;
            }
            info.SpSysSort = spSysSort;
            return info;
        }

        /// <summary>
        /// Null is treated as an empty choice. Unlike a null field, an empty choice clears the shop
        /// categories when saving.
        /// </summary>
        public void SetShopSort(IList<Sys_shopSort> shopSortList)
        {
            _shopSortList = shopSortList ?? new List<Sys_shopSort>();
            List<string> names = new List<string>();
            foreach (Sys_shopSort shopSort in _shopSortList)
            {
                names.Add(shopSort.Sortname);
            }
            this.lblShopSort.Text = "店铺分类：" + string.Join(",", names.ToArray());
        }

        /// <summary>
        /// A null category blanks the label and leaves the stored category unchanged when saving.
        /// </summary>
        public void ChangeSort(Sys_sysSort sysSort)
        {
            _sysSort = sysSort;
            this.lblSort.Text = "类目：" + (sysSort == null ? string.Empty : sysSort.Name);
        }

        public void ShowMessage(string msg)
        {
            XtraMessageBox.Show(msg, "提示信息");
        }

        /// <summary>
        /// ShowDialog is skipped when the form is already visible, because calling it on a visible
        /// form throws. This lets ShowView be called again after navigating. ShowDialog blocks
        /// until the form closes.
        /// </summary>
        public void ShowView()
        {
            if (!this.Visible)
            {
                this.ShowDialog();
            }
        }

        public void CloseView()
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The success box appears only when the presenter returns true. Nothing is shown here
            // on false.
            if (ItemMogujiePresenter.OnSaveItem(_itemId))
            {
                XtraMessageBox.Show("保存成功", "提示信息");
            }
        }

        /// <summary>
        /// Navigation is handed to ChangeItem with the whole list and the shop id. This form's own
        /// fields change only when InitData runs again.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            int index = _itemIdList.IndexOf(_itemId);
            if (index > 0)
            {
                ItemMogujiePresenter.ChangeItem(_itemIdList, _itemIdList[index - 1], _shopId);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            int index = _itemIdList.IndexOf(_itemId);
            if (index >= 0 && index < _itemIdList.Count - 1)
            {
                ItemMogujiePresenter.ChangeItem(_itemIdList, _itemIdList[index + 1], _shopId);
            }
        }

        /// <summary>
        /// Sends the ids picked since InitData so the picker can preselect them. The list is empty
        /// when nothing was picked, even if the item already has stored shop categories.
        /// </summary>
        private void btnShopSort_Click(object sender, EventArgs e)
        {
            List<int> oldShopSortList = new List<int>();
            if (_shopSortList != null)
            {
                foreach (Sys_shopSort shopSort in _shopSortList)
                {
                    oldShopSortList.Add(shopSort.Id);
                }
            }
            ItemMogujiePresenter.OnSelectShopSort(oldShopSortList);
        }

        private void btnEditDesc_Click(object sender, EventArgs e)
        {
            ItemMogujiePresenter.OnEditDesc();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            ItemMogujiePresenter.OnClose();
        }

        /// <summary>
        /// Places, sizes, captions and attaches a control, then returns it typed so the caller can
        /// store it in a field.
        /// </summary>
        private T Add<T>(Control parent, T control, string text, int x, int y, int width, int height) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// The caption is offset 3px down so it lines up with the 22px-high text box placed 48px to
        /// its right. For example, x=150 puts the label at 150 and the box at 198.
        /// </summary>
        private TextBox AddField(Control parent, string caption, int x, int y, int width)
        {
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
        /// Returns a fill-docked panel inside a new tab, so LoadInto can swap the content without
        /// touching the tab.
        /// </summary>
        private Panel AddPage(TabControl tabs, string text)
        {
            TabPage page = new TabPage(text);
            Panel panel = new Panel();
            panel.Dock = DockStyle.Fill;
            page.Controls.Add(panel);
            tabs.TabPages.Add(page);
            return panel;
        }

        /// <summary>
        /// The fill-docked tabs are added before the top and bottom panels so that docking gives
        /// them only the space left over. Adding them later would let them sit under the panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            Panel plTop = new Panel();
            plTop.Dock = DockStyle.Top;
            plTop.Height = 105;
            this.txtName = AddField(plTop, "标题", 10, 10, 560);
            this.txtPrice = AddField(plTop, "价格", 10, 40, 80);
            this.txtNums = AddField(plTop, "库存", 150, 40, 80);
            this.txtCode = AddField(plTop, "编码", 290, 40, 120);
            this.lblSort = Add(plTop, new LabelControl(), string.Empty, 10, 75, 300, 20);
            this.lblShopSort = Add(plTop, new LabelControl(), string.Empty, 320, 75, 250, 20);
            AddButton(plTop, "店铺分类", 580, 70, this.btnShopSort_Click);

            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            this.plProperty = AddPage(tabs, "商品属性");
            this.plSellPro = AddPage(tabs, "销售属性");
            this.plDesc = AddPage(tabs, "商品描述");

            Panel plBottom = new Panel();
            plBottom.Dock = DockStyle.Bottom;
            plBottom.Height = 40;
            this.btnPrev = AddButton(plBottom, "上一个", 250, 7, this.btnPrev_Click);
            this.btnNext = AddButton(plBottom, "下一个", 335, 7, this.btnNext_Click);
            AddButton(plBottom, "编辑描述", 420, 7, this.btnEditDesc_Click);
            AddButton(plBottom, "保存", 505, 7, this.btnSave_Click);
            AddButton(plBottom, "关闭", 590, 7, this.btnClose_Click);

            this.Controls.Add(tabs);
            this.Controls.Add(plBottom);
            this.Controls.Add(plTop);
            this.ClientSize = new Size(690, 600);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "ItemMogujieView";
            this.Text = "编辑商品";
            this.ResumeLayout(false);
        }
    }
}
