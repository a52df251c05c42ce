/*
 * A modal dialog that gives every passed item the same set of shop categories. ShowView resets the
 * chosen sorts and blocks in ShowDialog. Select opens the sort picker for the first item's shop
 * with the current choice pre-marked and keeps up to ten results. Save writes the chosen ids and
 * names onto every item as comma-joined strings, then asks the presenter to save and to check
 * integrity before the dialog closes.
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
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 批量修改店铺分类：在商品所在店铺的分类中选择（最多10个），选中的商品都改为这些分类，保存后检查商品完整性
    /// </summary>
    public class BatchEditCategoryView : XtraForm, IBatchEditCategoryView
    {
        /// <summary>
        /// These are the items being edited; ShowView replaces null with an empty list, so the
        /// count and the loops never see null.
        /// </summary>
        private IList<Sp_item> _itemViews = new List<Sp_item>();
        /// <summary>
        /// This is the current choice; each ShowView clears it so categories from an earlier
        /// session are not carried over.
        /// </summary>
        private IList<Sys_shopSort> _shopSortList = new List<Sys_shopSort>();
        private LabelControl lblNumsMessage;
        private LabelControl lblShopSort;

        public BatchEditCategoryView()
        {
            InitializeComponent();
        }

        public IBatchEditPresenter BatchEditPresenter { get; set; }

        /// <summary>
        /// 展示批量修改店铺分类窗体
        /// </summary>
        public void ShowView(IList<Sp_item> SpitemList)
        {
            _itemViews = SpitemList ?? new List<Sp_item>();
            _shopSortList = new List<Sys_shopSort>();
            this.lblNumsMessage.Text = "您当前批量修改" + _itemViews.Count + "个商品";
            this.lblShopSort.Text = string.Empty;
            ShowDialog();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (_itemViews.Count <= 0)
            {
                return;
            }
            // The ids of the current choice are passed in so the picker opens with them already
            // marked.
            List<int> oldShopSortList = new List<int>();
            foreach (Sys_shopSort shopSort in _shopSortList)
            {
                oldShopSortList.Add(shopSort.Id);
            }
            // Only the first item's shop is used. A null result leaves the current choice as it
            // was.
            IList<int> rsBuffer = ToolServer.ShopData.SelectShopSorts(_itemViews[0].Shopid, oldShopSortList);
            if (rsBuffer == null)
            {
                return;
            }
            // More than ten rejects the whole pick and keeps the previous choice.
            if (rsBuffer.Count > 10)
            {
                XtraMessageBox.Show("选择的商品分类不能超过10个", "提示信息");
                return;
            }
            _shopSortList = new List<Sys_shopSort>();
            List<string> names = new List<string>();
            foreach (int id in rsBuffer)
            {
                Sys_shopSort shopSort = ToolServer.ShopData.GetShopSortById(id);
                // Ids that are not found are dropped, so the label and the saved strings list only
                // the sorts that resolved.
                if (shopSort != null)
                {
                    _shopSortList.Add(shopSort);
                    names.Add(shopSort.Sortname);
                }
            }
            this.lblShopSort.Text = string.Join(",", names.ToArray());
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            List<string> ids = new List<string>();
            List<string> names = new List<string>();
            foreach (Sys_shopSort shopSort in _shopSortList)
            {
                ids.Add(DataConvert.ToString(shopSort.Id));
                names.Add(shopSort.Sortname);
            }
            foreach (Sp_item item in _itemViews)
            {
                // Ids and names share one order; for example, sorts 12 "A" and 15 "B" give "12,15"
                // and "A,B". With nothing chosen, both become empty strings and clear the items'
                // categories.
                item.Shopsortids = string.Join(",", ids.ToArray());
                item.Shopsortnames = string.Join(",", names.ToArray());
            }
            // Saving and the integrity check both receive the same edited list, in that order.
            BatchEditPresenter.OnSaveChange(_itemViews);
            BatchEditPresenter.CheckIntegrity(_itemViews);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private SimpleButton AddButton(string text, int x, int y, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Text = text;
            button.Location = new Point(x, y);
            button.Size = new Size(75, 26);
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblNumsMessage = new LabelControl();
            this.lblNumsMessage.Location = new Point(15, 15);
            this.lblNumsMessage.Size = new Size(300, 20);
            this.lblShopSort = new LabelControl();
            this.lblShopSort.Location = new Point(100, 48);
            this.lblShopSort.Size = new Size(220, 20);
            this.Controls.Add(this.lblNumsMessage);
            this.Controls.Add(this.lblShopSort);
            AddButton("选择分类", 15, 45, this.btnSelect_Click);
            AddButton("确定", 100, 85, this.btnSave_Click);
            AddButton("取消", 185, 85, this.btnCancel_Click);
            this.ClientSize = new Size(330, 125);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "BatchEditCategoryView";
            this.Text = "批量修改店铺分类";
            this.ResumeLayout(false);
        }
    }
}
