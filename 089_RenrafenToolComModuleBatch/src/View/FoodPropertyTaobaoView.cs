/*
 * Lets the user apply one set of food-safety parameters to every item listed in the grid. The
 * presenter binds the items with RrefreshList, then InitView pre-fills the fields from the first
 * item's stored record and shows the dialog modally. The grid's DataSource is the state shared by
 * InitView, GetFoodList and the Reset handler, so RrefreshList must run before InitView for the
 * pre-fill to happen. Save turns the fields into one record per row and hands that list to the
 * presenter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝：批量修改食品专有参数（食品安全），所有选中的商品设为同样的参数
    /// </summary>
    internal partial class FoodPropertyTaobaoView : XtraForm, IFoodPropertyTaobaoView
    {
        public FoodPropertyTaobaoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be assigned before InitView or any button click, because those paths use it without
        /// a null check.
        /// </summary>
        public IFoodPropertyTaobaoPresenter FoodPropertyTaobaoPresenter { get; set; }

        #region IFoodPropertyTaobaoView 成员

        /// <summary>
        /// The hidden columns are looked up by name, so the bound entity must expose EditState,
        /// itemId and ShopId; otherwise the indexer yields null and setting Visible throws.
        /// </summary>
        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // 先绑定空列表，同一个列表再次绑定时才会刷新
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = list;
            this.dgvItems.Columns["EditState"].Visible = false;
            this.dgvItems.Columns["itemId"].Visible = false;
            this.dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// 显示界面；参数先填为第一个商品已有的食品安全信息
        /// </summary>
        /// <param name="promptMsg">提示信息</param>
        /// <param name="isSave">是否可以保存</param>
        public void InitView(string promptMsg, bool isSave)
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.lblNumsMessage.Text = promptMsg;
            this.btnSave.Enabled = isSave;
            // Pre-fill only happens when a non-empty list is already bound; otherwise the fields
            // keep whatever they held.
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            if (list != null && list.Count > 0)
            {
                LoadFoodSecurity(this.FoodPropertyTaobaoPresenter.GetSpFoodSecurity(list[0].ItemId));
            }
            // Modal, so this call returns only after the dialog is closed by Cancel, Close or the
            // presenter's CloseView.
            this.ShowDialog();
        }

        public void SetTextValue()
        {
            // Loading an empty record clears every text box and resets all four dates to now.
            LoadFoodSecurity(null);
        }

        public DialogResult ShowBesureMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public void CloseView()
        {
            this.Close();
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 把食品安全信息填入界面，null则清空
        /// </summary>
        private void LoadFoodSecurity(Sp_foodSecurity foodSecurity)
        {
            if (foodSecurity == null)
            {
                foodSecurity = new Sp_foodSecurity();
            }
            this.txtPrdlicenseno.Text = foodSecurity.Prdlicenseno;
            this.txtDesigncode.Text = foodSecurity.Designcode;
            this.txtFactory.Text = foodSecurity.Factory;
            this.txtFactorysite.Text = foodSecurity.Factorysite;
            this.txtContact.Text = foodSecurity.Contact;
            this.txtMix.Text = foodSecurity.Mix;
            this.txtPlanstorage.Text = foodSecurity.Planstorage;
            // The stored period carries the day unit, which is stripped for editing, so "180天"
            // shows as "180".
            this.txtPeriod.Text = string.IsNullOrEmpty(foodSecurity.Period) ? string.Empty : foodSecurity.Period.Replace("天", string.Empty);
            this.txtFoodadditive.Text = foodSecurity.Foodadditive;
            this.txtSupplier.Text = foodSecurity.Supplier;
            // 未设置的日期显示为今天
            this.dtpProductDateStart.Value = GetDate(foodSecurity.Productdatestart);
            this.dtpProductDateEnd.Value = GetDate(foodSecurity.Productdateend);
            this.dtpStockDateStart.Value = GetDate(foodSecurity.Stockdatestart);
            this.dtpStockDateEnd.Value = GetDate(foodSecurity.Stockdateend);
        }

        private DateTime GetDate(DateTime date)
        {
            // A date equal to DataConvert.ToDateTime(null) counts as unset and becomes the current
            // moment, time of day included; GetFoodList later drops the time with .Date.
            return date.Equals(DataConvert.ToDateTime(null)) ? DateTime.Now : date;
        }

        /// <summary>
        /// 每个商品一份同样的食品安全信息
        /// </summary>
        private IList<Sp_foodSecurity> GetFoodList()
        {
            IList<Sp_foodSecurity> foodList = new List<Sp_foodSecurity>();
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            if (list == null)
            {
                return foodList;
            }
            // Dates are read once, outside the loop, so every item gets identical date-only
            // values.
            DateTime productStart = this.dtpProductDateStart.Value.Date;
            DateTime productEnd = this.dtpProductDateEnd.Value.Date;
            DateTime stockStart = this.dtpStockDateStart.Value.Date;
            DateTime stockEnd = this.dtpStockDateEnd.Value.Date;
            foreach (BatchItemViewEntity item in list)
            {
                Sp_foodSecurity foodSecurity = new Sp_foodSecurity();
                foodSecurity.Itemid = item.ItemId;
                foodSecurity.Prdlicenseno = this.txtPrdlicenseno.Text.Trim();
                foodSecurity.Designcode = this.txtDesigncode.Text.Trim();
                foodSecurity.Factory = this.txtFactory.Text.Trim();
                foodSecurity.Factorysite = this.txtFactorysite.Text.Trim();
                foodSecurity.Contact = this.txtContact.Text.Trim();
                foodSecurity.Mix = this.txtMix.Text.Trim();
                foodSecurity.Planstorage = this.txtPlanstorage.Text.Trim();
                // Saved exactly as typed: the day unit is not re-appended and the text is not
                // checked to be a number.
                foodSecurity.Period = this.txtPeriod.Text.Trim();
                foodSecurity.Foodadditive = this.txtFoodadditive.Text.Trim();
                foodSecurity.Supplier = this.txtSupplier.Text.Trim();
                // 开始日期不晚于结束日期
                foodSecurity.Productdatestart = productStart <= productEnd ? productStart : productEnd;
                foodSecurity.Productdateend = productStart <= productEnd ? productEnd : productStart;
                foodSecurity.Stockdatestart = stockStart <= stockEnd ? stockStart : stockEnd;
                foodSecurity.Stockdateend = stockStart <= stockEnd ? stockEnd : stockStart;
                foodList.Add(foodSecurity);
            }
            return foodList;
        }

        #endregion

        #region 控件事件

        private void btnPreview_Click(object sender, EventArgs e)
        {
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            // May pass null when nothing of type IList<BatchItemViewEntity> is bound.
            this.FoodPropertyTaobaoPresenter.OnBtnResetClick(list);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The view does no checking of its own; an empty grid sends an empty list.
            this.FoodPropertyTaobaoPresenter.OnBtnSaveClick(GetFoodList());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing ends the modal ShowDialog started in InitView.
            this.Close();
        }

        #endregion
    }
}
