/*
 * A DevExpress user control that shows and edits one Paipai item across four tabs: base info with
 * properties, sell properties, description, and description preview. It is a thin view: user
 * events are forwarded to ItemPaipaiPresenter, which must be assigned before any handler, FillView
 * or LoadProperty runs, because they dereference it. InitializeView docks the presenter-supplied
 * property and sell-property controls, and LoadDescView docks the description editor. FillView
 * then pushes an entity into the controls, and GetItemViewEntity gathers the edited state back.
 * Description HTML lives on the presenter's BodyHtml and is rendered into the browser only when
 * the preview tab is showing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using NetShop.Client;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Item.View
{
    internal partial class ItemPaipaiView : XtraUserControl, IItemPaipaiView, IViewBase
    {
        /// <summary>
        /// Copied from the item's Ispaipainewstock in FillView.
        /// </summary>
        private int isPaipaiNewStock;
        /// <summary>
        /// Copied from the item's Sp_item.Id in FillView.
        /// </summary>
        private int itemId;

        public ItemPaipaiView()
        {
            InitializeComponent();
            // These handlers are attached here, in addition to the click handlers wired in
            // InitializeComponent.
            tabBase.SelectedPageChanged += new TabPageChangedEventHandler(tabBase_SelectedPageChanged);
            baseInfoUCL.SelectShopSort += new SelectShopSortEventHandle(baseInfoUCL_SelectShopSort);
            baseInfoUCL.ProvinceChanged += new ProvinceChangedEventHandle(baseInfoUCL_ProvinceChanged);
            btnEditProperty.Click += new EventHandler(btnEditProperty_Click);
            btnEditDesc.Click += new EventHandler(btnEditDesc_Click);
            btnRemovePics.Click += new EventHandler(btnRemovePics_Click);
        }

        private void tabBase_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The preview is rendered only when its tab becomes selected, and it reads BodyHtml so
            // that description edits made after FillView are shown.
            if (tabBase.SelectedTabPage == tabDescPreview)
            {
                wbDescPreview.Refresh();
                wbDescPreview.DocumentText = ItemPaipaiPresenter.BodyHtml;
            }
        }

        private void baseInfoUCL_SelectShopSort(IList<int> oldShopSortList)
        {
            ItemPaipaiPresenter.OnSelectShopSort(oldShopSortList);
        }

        private void baseInfoUCL_ProvinceChanged(string addrCode)
        {
            ItemPaipaiPresenter.OnProvinceChanged(addrCode);
        }

        private void btnEditProperty_Click(object sender, EventArgs e)
        {
            // The modal editor is seeded with the presenter's current properties. On OK, the
            // result is read from the dialog's Tag. If Tag is not a PropertyPaipaiViewEntity, the
            // `as` cast yields null and LoadProperty returns without changes.
            EditPropertyPaipaiView editView = new EditPropertyPaipaiView();
            editView.FillView(ItemPaipaiPresenter.GetPropertyViewEntity());
            if (DialogResult.OK == editView.ShowDialog())
            {
                LoadProperty(editView.Tag as PropertyPaipaiViewEntity);
            }
        }

        private void btnEditDesc_Click(object sender, EventArgs e)
        {
            ItemPaipaiPresenter.OnEditDesc();
        }

        private void btnRemovePics_Click(object sender, EventArgs e)
        {
            ItemPaipaiPresenter.OnRemoveUselessPictures();
        }

        public IItemPaipaiPresenter ItemPaipaiPresenter { get; set; }

        /// <summary>
        /// A null entity is ignored. Base info must be loaded before LoadProperty and
        /// LoadSellProperty, because both read the price from baseInfoUCL.
        /// </summary>
        public void FillView(ItemPaipaiViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            baseInfoUCL.SetControlTipClear();
            baseInfoUCL.LoadBaseInfo(viewEntity.BaseInfoPaipaiViewEntity);
            itemId = viewEntity.BaseInfoPaipaiViewEntity.Sp_item.Id;
            LoadProperty(viewEntity.PropertyPaipaiViewEntity);
            LoadSellProperty(viewEntity.SellPropertyPaipaiViewEntity);
            ItemPaipaiPresenter.BodyHtml = viewEntity.Content;
            isPaipaiNewStock = viewEntity.BaseInfoPaipaiViewEntity.Sp_item.Ispaipainewstock;
            // SelectedPageChanged does not fire when the preview tab is already selected, so the
            // browser is refreshed here directly.
            if (tabBase.SelectedTabPage == tabDescPreview)
            {
                wbDescPreview.Refresh();
                wbDescPreview.DocumentText = viewEntity.Content;
            }
        }

        public void SetBaseInfoForNumAndPrise()
        {
            baseInfoUCL.SetBaseInfoForNumAndPrise();
        }

        /// <summary>
        /// Base info is read from the control, but properties, sell properties and the description
        /// come from the presenter, which holds the edited state.
        /// </summary>
        public ItemPaipaiViewEntity GetItemViewEntity()
        {
            return new ItemPaipaiViewEntity
            {
                BaseInfoPaipaiViewEntity = baseInfoUCL.GetBaseInfoViewEntity(),
                PropertyPaipaiViewEntity = ItemPaipaiPresenter.GetPropertyViewEntity(),
                SellPropertyPaipaiViewEntity = ItemPaipaiPresenter.GetSellPropertyViewEntity(),
                Content = ItemPaipaiPresenter.BodyHtml
            };
        }

        public void SetShopSort(IList<Sys_shopSort> sysShopSortList)
        {
            baseInfoUCL.SetShopSort(sysShopSortList);
        }

        /// <summary>
        /// This must run before FillView so that the property and sell-property views are in place
        /// to display loaded data.
        /// </summary>
        public void InitializeView(ItemPaipaiInitializeInfo initializeInfo)
        {
            baseInfoUCL.InitializeView(initializeInfo);
            initializeInfo.PropertyPaipaiView.Dock = DockStyle.Fill;
            palProperty.Controls.Add(initializeInfo.PropertyPaipaiView);
            initializeInfo.SellPropertyPaipaiView.Dock = DockStyle.Fill;
            tabSellProp.Controls.Add(initializeInfo.SellPropertyPaipaiView);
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

        public void BindingCity(IList<Sys_sysAddress> cityList)
        {
            baseInfoUCL.BindingCity(cityList);
        }

        /// <summary>
        /// Two entries with PropertyId 0 are added to the caller's list in place: one carries the
        /// current base-info price and the other the application directory. A null list is replaced
        /// with an empty one first, so for an empty entity the presenter receives exactly these two
        /// entries.
        /// </summary>
        public void LoadProperty(PropertyPaipaiViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            if (viewEntity.PropertyList == null)
            {
                viewEntity.PropertyList = new List<PropertyItem>();
            }
            PropertyItem priceItem = new PropertyItem { PropertyId = 0, Name = "*价格*", Value = baseInfoUCL.GetPrice() };
            PropertyItem directoryItem = new PropertyItem { PropertyId = 0, Name = "*目录*", Value = AppConfig.CurrentDomainDirectory };
            viewEntity.PropertyList.Add(priceItem);
            viewEntity.PropertyList.Add(directoryItem);
            ItemPaipaiPresenter.LoadProperty(viewEntity);
        }

        public void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            if (viewEntity.SellPropertyList == null)
            {
                viewEntity.SellPropertyList = new List<PropertyItem>();
            }
            PropertyItem priceItem = new PropertyItem { PropertyId = 0, Name = "*价格*", Value = baseInfoUCL.GetPrice() };
            PropertyItem directoryItem = new PropertyItem { PropertyId = 0, Name = "*目录*", Value = AppConfig.CurrentDomainDirectory };
            // Unlike LoadProperty, the two entries are inserted at positions 0 and 1, so they lead
            // the list. For example, an existing list [A, B] becomes [price, directory, A, B].
            viewEntity.SellPropertyList.Insert(0, priceItem);
            viewEntity.SellPropertyList.Insert(1, directoryItem);
            ItemPaipaiPresenter.LoadSellProperty(viewEntity);
        }

        /// <summary>
        /// Nothing happens for a null or empty dictionary. Messages are copied in the dictionary's
        /// value order, and control tips are set before the modal dialog opens, so the highlighted
        /// fields are visible while it is shown.
        /// </summary>
        public void ShowErrMsg(Dictionary<ValidatorPaipaiEnum, string> dicEnumAndMsg)
        {
            if (dicEnumAndMsg == null || dicEnumAndMsg.Count <= 0)
            {
                return;
            }
            ValidateMsgView msgView = new ValidateMsgView();
            string[] messages = new string[dicEnumAndMsg.Count];
            dicEnumAndMsg.Values.CopyTo(messages, 0);
            msgView.InitializeView(messages);
            SetControlTip(dicEnumAndMsg);
            msgView.ShowDialog();
        }

        private void SetControlTip(Dictionary<ValidatorPaipaiEnum, string> dicEnumAndMsg)
        {
            // Tips from an earlier validation are cleared first so that only the current errors
            // are marked.
            SetControlTipClear();
            baseInfoUCL.SetControlTip(dicEnumAndMsg);
        }

        public void SetControlTipClear()
        {
            baseInfoUCL.SetControlTipClear();
            // Besides clearing tips, this asks the presenter to recheck properties and sell
            // properties against the current price.
            ItemPaipaiPresenter.CheckPropertyAndSellProperty(baseInfoUCL.GetPrice());
        }

        public void ShowSellProperty(int sortId)
        {
            ItemPaipaiPresenter.OnShowSellProperty(sortId);
        }

        public void FillPrice(decimal minPrice, decimal maxPrice)
        {
            baseInfoUCL.FillPrice(minPrice, maxPrice);
        }

        public void FillPrice(string price)
        {
            baseInfoUCL.FillPrice(price);
        }

        public void FillNums(string nums)
        {
            baseInfoUCL.FillNums(nums);
        }

        public void ChangePriceAndNumsEnabled(bool enabled)
        {
            baseInfoUCL.ChangePriceAndNumsEnabled(enabled);
        }

        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            // A value matching none of the cases leaves the selected tab unchanged.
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
            }
        }

        private void btnUpdateSortProperty_Click(object sender, EventArgs e)
        {
            PropertyPaipaiViewEntity propertyViewEntity = ItemPaipaiPresenter.GetPropertyViewEntity();
            // A redownload is requested only when a properties entity exists and its category id
            // is positive.
            if (propertyViewEntity != null && propertyViewEntity.SysSortId > 0)
            {
                ToolServer.ProductData.ReDownloadSortProperty(propertyViewEntity.SysSortId);
            }
        }

        private void btnClearATag_Click(object sender, EventArgs e)
        {
            // When the presenter reports that a higher version is needed, the clear is skipped.
            if (ItemPaipaiPresenter.NeedOrderHighVer())
            {
                return;
            }
            ItemPaipaiPresenter.OnClearATag();
        }
    }
}
