/*
 * A Taobao item editor that shows an item across tabs for base info, properties, sell properties,
 * description, preview and food security, and hands almost every user action to an
 * IItemTaobaoPresenter. InitializeView first hosts the child views built elsewhere. FillView then
 * pushes a loaded ItemTaobaoViewEntity into base info, the presenter and the preview, and
 * GetItemViewEntity later gathers the edited values back into a new entity. Two pieces of state
 * are shared across calls: _sysSortId, which FillView records and GetItemViewEntity reuses, and
 * the presenter's BodyHtml, which the preview tab reads. ItemTaobaoPresenter must be assigned
 * before FillView, GetItemViewEntity or any handler runs, since they dereference it without a
 * check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using NetShop.Client;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Item.View
{
    internal partial class ItemTaobaoView : DevExpress.XtraEditors.XtraUserControl, IItemTaobaoView
    {
        /// <summary>
        /// Only handlers not already attached in InitializeComponent are subscribed here.
        /// btnUpdateSortProperty and btnClearATag are wired in the designer, so adding them here
        /// too would make each click run twice. The food security tab starts hidden, and FillView
        /// later decides whether to show it.
        /// </summary>
        public ItemTaobaoView()
        {
            InitializeComponent();
            tabBase.SelectedPageChanged += tabBase_SelectedPageChanged;
            baseInfoUCL.SelectShopSort += baseInfoUCL_SelectShopSort;
            baseInfoUCL.ProvinceChanged += baseInfoUCL_ProvinceChanged;
            btnEditProperty.Click += btnEditProperty_Click;
            btnEditDesc.Click += btnEditDesc_Click;
            btnRemovePics.Click += btnRemovePics_Click;
            //食品安全信息待发布
            tabFoodSecurity.PageVisible = false;
        }

        #region 事件

        private void tabBase_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The preview is rebuilt only when the user switches onto the preview tab. It reads
            // the presenter's BodyHtml, so changes made in the description view since the last
            // fill appear here.
            if (tabBase.SelectedTabPage == tabDescPreview)
            {
                wbDescPreview.Refresh();
                wbDescPreview.DocumentText = ItemTaobaoPresenter.BodyHtml;
            }
        }

        private void baseInfoUCL_SelectShopSort(IList<int> oldShopSortList)
        {
            ItemTaobaoPresenter.OnSelectShopSort(oldShopSortList);
        }

        private void baseInfoUCL_ProvinceChanged(string addrCode)
        {
            ItemTaobaoPresenter.OnProvinceChanged(addrCode);
        }

        private void btnEditProperty_Click(object sender, EventArgs e)
        {
            // The dialog returns its edited result through Tag. If Tag is not a
            // PropertyTaobaoViewEntity, the cast yields null and LoadProperty returns without
            // changing anything.
            var ucl = new EditPropertyTaobaoView();
            ucl.FillView(ItemTaobaoPresenter.GetPropertyViewEntity());
            if (DialogResult.OK == ucl.ShowDialog())
            {
                LoadProperty(ucl.Tag as PropertyTaobaoViewEntity);
            }
        }

        private void btnEditDesc_Click(object sender, EventArgs e)
        {
            ItemTaobaoPresenter.OnEditDesc();
        }

        private void btnRemovePics_Click(object sender, EventArgs e)
        {
            ItemTaobaoPresenter.OnRemoveUselessPictures();
        }
        #endregion

        #region 接口实现

        public IItemTaobaoPresenter ItemTaobaoPresenter { get; set; }

        /// <summary>
        /// This stays 0 until FillView runs, and GetItemViewEntity skips the CS sell-property
        /// handling while it is 0. It is taken from the sell-property entity, while
        /// GetIsFoodSecurity reads the property entity's SysSortId.
        /// </summary>
        private int _sysSortId = 0;
        public void FillView(ItemTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null) return;
            // Tips are cleared before loading, and base info is loaded before LoadProperty and
            // LoadSellProperty because both read the price from baseInfoUCL.
            baseInfoUCL.SetControlTipClear();
            baseInfoUCL.LoadBaseInfo(viewEntity.BaseInfoTaobaoViewEntity);
            LoadProperty(viewEntity.PropertyTaobaoViewEntity);
            // SellPropertyTaobaoViewEntity is dereferenced here without a null check, so FillView
            // needs it to be present.
            _sysSortId = viewEntity.SellPropertyTaobaoViewEntity.SysSortId;
            bool isSellCs =IsSellCs(_sysSortId);
            if (isSellCs)
            {
                LoadSellPropertyCS(viewEntity.SellPropertyTaobaoViewEntity);
            }
            else
            {
                LoadSellProperty(viewEntity.SellPropertyTaobaoViewEntity);
            }
            SetFoodSecurityViewState(GetIsFoodSecurity(viewEntity));
            LoadFoodSecurity(viewEntity.FoodSecurity);
            // If the preview tab is already selected, no page-change event will fire, so the
            // browser is updated directly here.
            ItemTaobaoPresenter.BodyHtml = viewEntity.Content;
            if (tabBase.SelectedTabPage == tabDescPreview)
            {
                wbDescPreview.Refresh();
                wbDescPreview.DocumentText = viewEntity.Content;
            }
        }

        public bool IsSellCs(int sysSortId)
        {
            bool isSellCs = false;
            Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(sysSortId);
            if (sysSort == null)
            {
                // An unknown sort id is never treated as CS.
                return isSellCs;
            }
            // The config value is a '|'-separated list, and only the first ','-separated part of
            // each entry is used. The sort matches when its "Path>>Name" string starts with that
            // part. For example, an entry "A>>B,x" matches a sort with Path "A" and Name "B",
            // because "A>>B" begins at index 0.
            string csSortNames = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "CSSortNames", string.Empty);
            foreach (string item in csSortNames.Split('|'))
            {
                var itemArr = item.Split(',');
                if (itemArr.Length > 0 && (sysSort.Path + ">>" + sysSort.Name).IndexOf(itemArr[0]) == 0)
                {
                    isSellCs = true;
                }
            }
            return isSellCs;
        }

        public void SetBaseInfoForNumAndPrise()
        {
            baseInfoUCL.SetBaseInfoForNumAndPrise();
        }

        /// <summary>
        /// 是否为食品安全商品
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        private bool GetIsFoodSecurity(ItemTaobaoViewEntity viewEntity)
        {
            // A missing entity or property entity means no food security tab. Otherwise the
            // decision is left to the service, based on the category id.
            if (viewEntity == null || viewEntity.PropertyTaobaoViewEntity == null) return false;
            int sortId = viewEntity.PropertyTaobaoViewEntity.SysSortId;
            IEditFoodSecurityService editFoodSecurityService = ObjectGetter.GetService<IEditFoodSecurityService>();
            return editFoodSecurityService.GetIsSHoeFoodSecurityBySortId(sortId);
        }

        /// <summary>
        /// 收集页面数据
        /// </summary>
        /// <returns></returns>
        public ItemTaobaoViewEntity GetItemViewEntity()
        {
            var viewEntity = new ItemTaobaoViewEntity();
            viewEntity.BaseInfoTaobaoViewEntity = baseInfoUCL.GetBaseInfoViewEntity();
            viewEntity.PropertyTaobaoViewEntity = ItemTaobaoPresenter.GetPropertyViewEntity();
            viewEntity.SellPropertyTaobaoViewEntity = ItemTaobaoPresenter.GetSellPropertyViewEntity();
            // The sell-property entity taken from the presenter above is replaced by its CS form
            // when the recorded category is a CS one. This lets LoadSellUnit overwrite the item
            // quantity.
            if (this._sysSortId != 0)
            {
                bool isSellCs = this.IsSellCs(_sysSortId);
                if (isSellCs)
                {
                    LoadSellUnit(viewEntity);
                }
            }
            viewEntity.Content = ItemTaobaoPresenter.BodyHtml;
            viewEntity.FoodSecurity = ItemTaobaoPresenter.GetFoodSecurity();
            return viewEntity;
        }

        /// <summary>
        /// 加载销售属性单位
        /// </summary>
        /// <param name="viewEntity"></param>
        private void LoadSellUnit(ItemTaobaoViewEntity viewEntity)
        {
            // Quantities are summed after DataConvert.ToInt. For example, Nums "3" and "5" give 8,
            // which replaces Sp_item.Nums. A total of 0 leaves the quantity from base info as it
            // was.
            viewEntity.SellPropertyTaobaoViewEntity = ItemTaobaoPresenter.GetCSSellPropertyViewEntity();
            int totalNum = 0;
            foreach (var item in viewEntity.SellPropertyTaobaoViewEntity.SellPropertyValueList)
            {
                totalNum += DataConvert.ToInt(item.Nums);
            }
            if (totalNum != 0)
            {
                viewEntity.BaseInfoTaobaoViewEntity.Sp_item.Nums = totalNum;
            }
        }

        public void SetShopSort(IList<Sys_shopSort> sysShopSortList)
        {
            baseInfoUCL.SetShopSort(sysShopSortList);
        }

        /// <summary>
        /// The presenter supplies the property and sell-property views, which are docked to fill
        /// their host panel and tab. Each call adds the controls again, so this is meant to run
        /// once before FillView.
        /// </summary>
        public void InitializeView(ItemTaobaoInitializeInfo initializeInfo)
        {

            baseInfoUCL.InitializeView(initializeInfo);
            //loadPropertyView
            initializeInfo.PropertyTaobaoView.Dock = DockStyle.Fill;
            palProperty.Controls.Add(initializeInfo.PropertyTaobaoView);
            //loadSellProperty View
            initializeInfo.SellPropertyTaobaoView.Dock = DockStyle.Fill;
            tabSellProp.Controls.Add(initializeInfo.SellPropertyTaobaoView);
        }

        public void SetControls(int shopId)
        {
            baseInfoUCL.SetControls(shopId);
        }

        public void LoadDescView(UserControl descView)
        {
            descView.Dock = DockStyle.Fill;
            palDesc.Controls.Add(descView);
        }

        /// <summary>
        /// 加载食品信息安全信息
        /// </summary>
        /// <param name="foodSecurityView"></param>
        public void LoadFoodSecurityView(UserControl foodSecurityView)
        {
            foodSecurityView.Dock = DockStyle.Fill;
            tabFoodSecurity.Controls.Add(foodSecurityView);
        }

        public void BindingCity(IList<Sys_sysAddress> cityList)
        {
            baseInfoUCL.BindingCity(cityList);
        }



        /// <summary>
        /// Before handing the entity to the presenter, two pseudo-properties with PropertyId 0 are
        /// appended to the caller's own list: the current price under "*价格*" and the application
        /// directory under "*目录*". A null list is replaced with an empty one first.
        /// </summary>
        public void LoadProperty(PropertyTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null) return;
            if (viewEntity.PropertyList == null)
            {
                viewEntity.PropertyList = new List<PropertyItem>();
            }
            var priceProperty = new PropertyItem { PropertyId = 0, Name = "*价格*", Value = baseInfoUCL.GetPrice() };
            var directoryProperty = new PropertyItem { PropertyId = 0, Name = "*目录*", Value = AppConfig.CurrentDomainDirectory };
            viewEntity.PropertyList.Add(priceProperty);
            viewEntity.PropertyList.Add(directoryProperty);
            ItemTaobaoPresenter.LoadProperty(viewEntity);
        }

        private void LoadFoodSecurity(Sp_foodSecurity foodSecurity)
        {
            ItemTaobaoPresenter.LoadFoodSecurity(foodSecurity);
        }

        #region 销售属性

        /// <summary>
        /// The same two pseudo-entries are inserted at positions 0 and 1, so in the sell-property
        /// list they come first rather than last. The CS path below passes its entity to the
        /// presenter without them.
        /// </summary>
        public void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null) return;
            if (viewEntity.SellPropertyList == null)
            {
                viewEntity.SellPropertyList = new List<PropertyItem>();
            }
            var priceProperty = new PropertyItem { PropertyId = 0, Name = "*价格*", Value = baseInfoUCL.GetPrice() };
            var directoryProperty = new PropertyItem { PropertyId = 0, Name = "*目录*", Value = AppConfig.CurrentDomainDirectory };
            viewEntity.SellPropertyList.Insert(0, priceProperty);
            viewEntity.SellPropertyList.Insert(1, directoryProperty);
            ItemTaobaoPresenter.LoadSellProperty(viewEntity);
        }

        public void LoadSellPropertyCS(SellPropertyTaobaoViewEntity viewEntity)
        {
            ItemTaobaoPresenter.LoadSellPropertyCS(viewEntity);
        }
        #endregion

        #region 验证
        public void ShowErrMsg(Dictionary<ValidatorTaobaoEnum, string> dicEnumAndMsg)
        {
            // A null or empty dictionary shows nothing. Otherwise the messages are copied in the
            // dictionary's enumeration order, and control tips are set before the modal dialog
            // opens, so they are already showing while it is up.
            if (dicEnumAndMsg == null || dicEnumAndMsg.Count <= 0) return;
            var ucl = new ValidateMsgView();
            string[] msgs = new string[dicEnumAndMsg.Count];
            dicEnumAndMsg.Values.CopyTo(msgs, 0);
            ucl.InitializeView(msgs);
            SetControlTip(dicEnumAndMsg);
            ucl.ShowDialog();
        }

        private void SetControlTip(Dictionary<ValidatorTaobaoEnum, string> dicEnumAndMsg)
        {
            SetControlTipClear();
            baseInfoUCL.SetControlTip(dicEnumAndMsg);
        }

        /// <summary>
        /// Besides clearing tips, this asks the presenter to re-check properties and sell
        /// properties against the current price.
        /// </summary>
        public void SetControlTipClear()
        {
            baseInfoUCL.SetControlTipClear();
            ItemTaobaoPresenter.CheckPropertyAndSellProperty(baseInfoUCL.GetPrice());
        }
        #endregion

        #region 基本信息页面


        /// <summary>
        /// 切换销售属性
        /// </summary>
        /// <param name="sortId"></param>
        public void ShowSellProperty(int sortId)
        {
            ItemTaobaoPresenter.OnShowSellProperty(sortId);
        }

        public void FillPrice(decimal minPrice, decimal maxPrice)
        {
            baseInfoUCL.FillPrice(minPrice, maxPrice);
        }

        public void FillNums(string nums)
        {
            baseInfoUCL.FillNums(nums);
        }

        public void ChangePriceAndNumsEnabled(bool enabled)
        {
            baseInfoUCL.ChangePriceAndNumsEnabled(enabled);
        }
        #endregion


        /// <summary>
        /// 设置食品安全信息状态
        /// </summary>
        /// <param name="isFoodSecurity"></param>
        public void SetFoodSecurityViewState(bool isFoodSecurity)
        {
            tabFoodSecurity.PageVisible = isFoodSecurity;
        }


        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            // Any value not listed leaves the selected tab unchanged.
            switch (tabPageType)
            {
                case TabPageTypeEnum.BaseInfo:
                    tabBase.SelectedTabPage = tabPrdBase;
                    break;
                case TabPageTypeEnum.SellProperty:
                    tabBase.SelectedTabPage = tabSellProp;
                    break;
                case TabPageTypeEnum.Desc:
                    tabBase.SelectedTabPage = tabPrdDesc;
                    break;
                case TabPageTypeEnum.DescPreview:
                    tabBase.SelectedTabPage = tabDescPreview;
                    break;
                case TabPageTypeEnum.FoodSecurity:
                    tabBase.SelectedTabPage = tabFoodSecurity;
                    break;
                default:
                    break;
            }
        }


        #endregion

        private void btnUpdateSortProperty_Click(object sender, EventArgs e)
        {
            PropertyTaobaoViewEntity viewEntity = ItemTaobaoPresenter.GetPropertyViewEntity();
            // Properties are downloaded again only when a category is known, meaning a positive
            // sort id.
            if (viewEntity != null && viewEntity.SysSortId > 0)
            {
                ToolServer.ProductData.ReDownloadSortProperty(viewEntity.SysSortId);
            }
        }

        private void btnClearATag_Click(object sender, EventArgs e)
        {
            // When the presenter reports that a higher edition is needed, the handler stops and
            // nothing is cleared.
            bool result = ItemTaobaoPresenter.NeedOrderHighVer();
            if (result) return;
            ItemTaobaoPresenter.OnClearATag();
        }

        public void Set3CNumberState(bool is3CSort)
        {
            // This only toggles the 3C number input in the base info control.
            baseInfoUCL.Change3CNumberEnabled(is3CSort);
        }
    }
}
