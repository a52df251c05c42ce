/*
 * Drives the Taobao item edit form: it fills the view with lookup lists and child views, loads an
 * item, and validates and saves it. It lazily creates child presenters for description, food
 * security, property and sell property, and it relays their events back to the view. Saving first
 * writes the form data as a temporary item, which CheckTaobaoService validates. Start must run
 * before FillView, Insert or Update, because they read SysShop and the views it loads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    /// <summary>
    /// Coordinates one IItemTaobaoView with its service and child presenters. The view holds a back
    /// reference to this presenter, set in the constructor.
    /// </summary>
    internal class ItemTaobaoPresenter : CommonBasePresenter,IItemTaobaoPresenter
    {
        #region variable

        /// <summary>
        /// Set once in the constructor. Every call that reads or updates form state goes through
        /// it.
        /// </summary>
        private IItemTaobaoView _itemTaobaoView;
        private IItemTaobaoService _itemTaobaoService;
        private ICheckTaobaoService _checkTaobaoService = null;
        private IEditFoodSecurityPresenter _foodSecurityPresenter = null;
        private IDescPresenter _descPresenter = null;
        private IEditDescPresenter _editDescPresenter = null;
        private IPropertyTaobaoPresenter _propertyPresenter = null;
        private ISellPropertyTaobaoPresenter _sellPropertyPresenter = null;

        #endregion

        #region properties

        /// <summary>
        /// Set by Start. Insert, Update, OnSelectShopSort and OnProvinceChanged read Id and Sysid
        /// from it, so they fail with a null reference if called before Start.
        /// </summary>
        public Sys_shop SysShop { get; set; }

        public ICheckTaobaoService CheckTaobaoService
        {
            get
            {
                if (_checkTaobaoService == null)
                {
                    // Created on first read and given this presenter's ToolCode. A value assigned
                    // through the setter is used as is.
                    _checkTaobaoService = ObjectGetter.GetService<ICheckTaobaoService>();
                    _checkTaobaoService.ToolCode = this.ToolCode;
                }

                return _checkTaobaoService;
            }
            set
            {
                _checkTaobaoService = value;
            }
        }

        public IEditFoodSecurityPresenter FoodSecurityPresenter
        {
            get
            {
                if (_foodSecurityPresenter == null)
                {
                    _foodSecurityPresenter = ObjectGetter.GetPresenter<IEditFoodSecurityPresenter>();
                    _foodSecurityPresenter.ToolCode = this.ToolCode;
                }

                return _foodSecurityPresenter;
            }
            set
            {
                _foodSecurityPresenter = value;
            }
        }

        public IDescPresenter DescPresenter
        {
            get
            {
                if (_descPresenter == null)
                {
                    _descPresenter = ObjectGetter.GetPresenter<IDescPresenter>();
                    _descPresenter.ToolCode = this.ToolCode;
                }

                return _descPresenter;
            }
            set
            {
                _descPresenter = value;
            }
        }

        public IEditDescPresenter EditDescPresenter
        {
            get
            {
                if (_editDescPresenter == null)
                {
                    _editDescPresenter = ObjectGetter.GetPresenter<IEditDescPresenter>();
                    _editDescPresenter.ToolCode = this.ToolCode;
                }

                return _editDescPresenter;
            }
            set
            {
                _editDescPresenter = value;
            }
        }

        public IPropertyTaobaoPresenter PropertyPresenter
        {
            get 
            {
                if (_propertyPresenter == null)
                {
                    _propertyPresenter = ObjectGetter.GetPresenter<IPropertyTaobaoPresenter>();
                    // The event hooks are wired only when the getter creates the instance. A
                    // presenter assigned through the setter receives no subscriptions, so these
                    // handlers never run for it.
                    _propertyPresenter.ChangeSysSort += new ChangeSysSortEventHandler(_propertyPresenter_ChangeSysSort);
                    _propertyPresenter.SelectShopSortCompleted += new SelectShopSortCompletedEventHandle(_propertyPresenter_SelectShopSortCompleted);

                }

                return _propertyPresenter; 
            }
            set 
            {
                _propertyPresenter = value; 
            }
        }

        /// <summary>
        /// Raised by the property presenter after a shop sort is chosen. It switches the
        /// food-security and 3C sections, then lets the view refresh its quantity and price fields.
        /// </summary>
        void _propertyPresenter_SelectShopSortCompleted(bool isFoodSecurity, bool is3CSort)
        {

            //设置食品安全信息
            this.SetFoodSecurityViewState(isFoodSecurity);

            //设置3c数码选中状态
            this.Set3CNumberState(is3CSort);

            _itemTaobaoView.SetBaseInfoForNumAndPrise();

            
        }

        /// <summary>
        /// Forwards a system-sort change to OnChangeSysSort, which reloads the sell properties for
        /// the new sort.
        /// </summary>
        void _propertyPresenter_ChangeSysSort(int sortId)
        {
            OnChangeSysSort(sortId);
        }

        public ISellPropertyTaobaoPresenter SellPropertyPresenter
        {
            get 
            {
                if (_sellPropertyPresenter == null)
                {
                    // Its four events let the sell-property grid push computed quantities, a
                    // min/max price range, enable states and page requests into the main view.
                    _sellPropertyPresenter = ObjectGetter.GetPresenter<ISellPropertyTaobaoPresenter>();
                    _sellPropertyPresenter.AutoFillNums += new AutoFillNumsEventHandler(_sellPropertyPresenter_AutoFillNums);
                    _sellPropertyPresenter.AutoFillPriceByMinMaxPrice += new AutoFillPriceByMinMaxPriceEventHandler(_sellPropertyPresenter_AutoFillPriceByMinMaxPrice);
                    _sellPropertyPresenter.ChangePriceAndNumsEnabled += new ChangePriceAndNumsEnabledEventHandler(_sellPropertyPresenter_ChangePriceAndNumsEnabled);
                    _sellPropertyPresenter.ShowSellProperty += new ShowSellPropertyEventHandler(_sellPropertyPresenter_ShowSellProperty);
                }
                return _sellPropertyPresenter;
            }
            set
            {
                _sellPropertyPresenter = value;
            }
        }

        void _sellPropertyPresenter_ShowSellProperty(int sortId)
        {
           OnShowSellProperty(sortId);
        }

        void _sellPropertyPresenter_ChangePriceAndNumsEnabled(bool enabled)
        {
            _itemTaobaoView.ChangePriceAndNumsEnabled(enabled);
        }

        /// <summary>
        /// The view receives both bounds and decides how to show them in the price field.
        /// </summary>
        void _sellPropertyPresenter_AutoFillPriceByMinMaxPrice(decimal minPrice, decimal maxPrice)
        {
            _itemTaobaoView.FillPrice(minPrice, maxPrice);
        }

        void _sellPropertyPresenter_AutoFillNums(string nums)
        {
            _itemTaobaoView.FillNums(nums);
        }

        #endregion

        #region constructors

        /// <summary>
        /// Registers the service with the base presenter, then links the view back to this instance
        /// so view events reach it.
        /// </summary>
        public ItemTaobaoPresenter(IItemTaobaoService itemTaobaoService, IItemTaobaoView itemTaobaoView)
        {
            _itemTaobaoService = itemTaobaoService;
            RegisterService(_itemTaobaoService);
            _itemTaobaoView = itemTaobaoView;
            _itemTaobaoView.ItemTaobaoPresenter = this;
        }

        public void Start(Sys_shop sysShop)
        {
            Start(sysShop, false);
        }

        /// <summary>
        /// With isCS set, the CS variant of the sell-property view is loaded instead of the default
        /// one.
        /// </summary>
        public void Start(Sys_shop sysShop, bool isCS)
        {
            SysShop = sysShop;
            ItemTaobaoInitializeInfo info = new ItemTaobaoInitializeInfo();
            // Shipping entries are fetched only for a saved shop (Id > 0). Otherwise the list
            // keeps its default value.
            if (SysShop.Id > 0)
            {
                info.SysShopShipList = ToolServer.ShopData.GetShopShipsByShopId(SysShop.Id);
            }
            info.NewOrOldList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "xjcd");
            info.SellTypeList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "cslx");
            info.HourList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "xs");
            info.MinuteList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "fz");
            info.ValidDateList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "yxq");
            info.OnSellList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "sjsj");
            info.ProvinceList = ToolServer.BaseData.GetAddressBySysIdAndParentId(SysShop.Sysid, 0);
            // Reading PropertyPresenter and SellPropertyPresenter here creates them, so their
            // events are wired before the view can raise anything.
            info.PropertyTaobaoView = PropertyPresenter.PropertyTaobaoView;//物流属性
            if (isCS)
                info.SellPropertyTaobaoView = SellPropertyPresenter.SellPropertyTaobaoCSView;
            else
                info.SellPropertyTaobaoView = SellPropertyPresenter.SellPropertyTaobaoView;
            //运费方式
            IList<Sys_sysEnumItem> sysEnumItemList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "yflx");
            // A null lookup result is replaced with an empty list, so the extra entry below can
            // always be appended.
            if(sysEnumItemList == null)
            {
                sysEnumItemList = new List<Sys_sysEnumItem>();
            }

            // Adds one fixed entry with value "1" after whatever the lookup returned.
            Sys_sysEnumItem freightItem = new Sys_sysEnumItem();
            freightItem.Enumitemname = "运费模板";
            freightItem.Value = "1";
            sysEnumItemList.Add(freightItem);
            info.ShipWayList = sysEnumItemList;

            // InitializeView binds the lookup lists before SetControls applies the shop-specific
            // setup. The description and food-security controls are then placed into the view.
            _itemTaobaoView.InitializeView(info);
            _itemTaobaoView.SetControls(sysShop.Id);

            //加载描述
            _itemTaobaoView.LoadDescView(DescPresenter.DescView);

            //加载食品安全信息
            _itemTaobaoView.LoadFoodSecurityView(FoodSecurityPresenter.FoodSecurityControl);
        }

        public UserControl ItemView
        {
            // Uses an as-cast, so this is null if the view is not a UserControl.
            get { return _itemTaobaoView as UserControl; }
        }

        public void FillView(int itemId)
        {
            ItemTaobaoViewEntity viewEntity = _itemTaobaoService.GetItemDetail(itemId);
            _itemTaobaoView.FillView(viewEntity);
        }

        /// <summary>
        /// The temporary item is validated by id. On errors it is deleted and the view shows the
        /// messages. On success it is not deleted but passed to UpdateTestItem, so it stays as the
        /// stored item.
        /// </summary>
        public bool Insert()
        {
            ItemTaobaoViewEntity viewEntity = _itemTaobaoView.GetItemViewEntity();
            viewEntity.SysShop = this.SysShop;

            int Id = _itemTaobaoService.CreateTestItem(viewEntity);//创建临时ITEM

            ValidatorMessage<ValidatorTaobaoEnum> validatorMessage = null;
            validatorMessage = CheckTaobaoService.CheckItemTaobao(Id);//数据检测

            if (validatorMessage != null)
            {
                // Any non-empty result dictionary counts as failure. A null message or an empty
                // dictionary counts as passing.
                Dictionary<ValidatorTaobaoEnum, string> dic = validatorMessage.GetResult();
                if (dic != null && dic.Count > 0)
                {
                    //删除临时ITEM
                    _itemTaobaoService.DeleteTestItem(Id);

                    //分页面、弹窗显示错误提示
                    _itemTaobaoView.ShowErrMsg(dic);

                    return false; 
                }
            }

            _itemTaobaoService.UpdateTestItem(Id);
            //清空提示
            _itemTaobaoView.SetControlTipClear();

            return true;
        }

        /// <summary>
        /// Saves an edit. The same temporary item is used for validation and is deleted on every
        /// path. The real item is then written from the form entity, not from the
        /// temporary item.
        /// </summary>
        public bool Update(int itemId)
        {
            ItemTaobaoViewEntity viewEntity = _itemTaobaoView.GetItemViewEntity();
            viewEntity.SysShop = this.SysShop;

            int Id = _itemTaobaoService.CreateTestItem(viewEntity);//创建临时ITEM

            //若商品名称超过60个字节，提示是否确定保存
            Sp_item item;
            int byteCnt;
            // An Id of 0 skips the name-length prompt, but validation below still runs with that
            // id.
            if (Id != 0)
            {
                item = _itemTaobaoService.GetSpItem(Id);
                byteCnt = System.Text.Encoding.Default.GetByteCount(item.Name.Trim());
                if (byteCnt > 60)
                {
                    // Cancelling removes the temporary item before returning false, so no
                    // temporary record is left behind.
                    if (XtraMessageBox.Show("商品名称超过60个字节，一个汉字为两个字节，确定保存吗？", "提示",
                        MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        //删除临时ITEM
                        _itemTaobaoService.DeleteTestItem(Id);
                        return false;
                    }
                }
            }

            ValidatorMessage<ValidatorTaobaoEnum> validatorMessage = null;
            validatorMessage = CheckTaobaoService.CheckItemTaobao(Id);//数据检测

            if (validatorMessage != null)
            {
                Dictionary<ValidatorTaobaoEnum, string> dic = validatorMessage.GetResult();
                if (dic != null && dic.Count > 0)
                {
                    //删除临时ITEM
                    _itemTaobaoService.DeleteTestItem(Id);

                    //分页面、弹窗显示错误提示
                    _itemTaobaoView.ShowErrMsg(dic);

                    return false;
                }
            }

            //删除临时ITEM
            _itemTaobaoService.DeleteTestItem(Id);

            // Written only after validation passes and the temporary item is gone. It uses the
            // entity read from the view at the start.
            _itemTaobaoService.UpdateItem(viewEntity, itemId);

            return true;
        }

        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            _itemTaobaoView.ShowTab(tabPageType);
        }

        #endregion

        #region define interface method

        /// <summary>
        /// A null selection ends the method and leaves the view unchanged. An empty selection
        /// clears the view's shop sorts. Ids that GetShopSortById cannot resolve are dropped.
        /// </summary>
        public void OnSelectShopSort(IList<int> oldShopSortList)
        {
            //1、现有方案弹窗选择店铺分类（支持多选）
            IList<int> shopSorts = ToolServer.ShopData.SelectShopSorts(this.SysShop.Id, oldShopSortList);
            if (shopSorts == null)
            {
                return;
            }

            //2、显示选择的店铺分类集合
            IList<Sys_shopSort> shopSortList = new List<Sys_shopSort>();

            if (shopSorts.Count > 0)
            {
                Sys_shopSort shopSort = null;
                foreach (int shopSortId in shopSorts)
                {
                    shopSort = ToolServer.ShopData.GetShopSortById(shopSortId);

                    if (shopSort != null)
                    {
                        shopSortList.Add(shopSort);
                    }
                }
            }

            _itemTaobaoView.SetShopSort(shopSortList);
        }

        public void OnProvinceChanged(string addrCode)
        {
           // Cities are looked up by the province code under the shop's Sysid, then rebound into
           // the view.
           IList<Sys_sysAddress> cityList= ToolServer.BaseData.GetAddressBySysIdAndParentCode(this.SysShop.Sysid, addrCode);

           _itemTaobaoView.BindingCity(cityList);
        }

        public void OnChangeSysSort(int sortId)
        {
            // Only SysSortId is set, so the sell-property presenter reloads for the new sort with
            // no other values.
            this.LoadSellProperty(new SellPropertyTaobaoViewEntity() { SysSortId = sortId, });
        }

        public void OnShowSellProperty(int sortId)
        {
            ShowSellProperty(sortId);
        }

        private void ShowSellProperty(int sortId)
        {
            string sellPropertyUrl = string.Empty;
            // A sort id of zero or less shows "about:blank", which clears the sell-property page.
            if (sortId <= 0)
            {
                sellPropertyUrl = "about:blank";
            }
            else
            {
                sellPropertyUrl = ToolServer.ProductData.GetSortPropertyUrl(sortId, PropertyTypeEnum.TaobaoSell);
            }
            SellPropertyPresenter.ShowSellPropertyPage(sellPropertyUrl);
        }

        //编辑描述
        public void OnEditDesc()
        {
            // Subscribes right before showing the editor. When editing completes, the new HTML
            // replaces DescPresenter.BodyHtml.
            EditDescPresenter.EditComplete += new EditCompleteEventHandle(_editDescPrensent_EditComplete);

            EditDescPresenter.ShowView(DescPresenter.BodyHtml);
        }


        void _editDescPrensent_EditComplete(string newDesc)
        {
            DescPresenter.BodyHtml = newDesc;
        }

        /// <summary>
        /// Delegates to DescPresenter, so the description HTML lives in one place.
        /// </summary>
        public string BodyHtml 
        {
            get 
            {
                return DescPresenter.BodyHtml;
            }
            set 
            {
                DescPresenter.BodyHtml = value;
            }
        }

        public void OnRemoveUselessPictures()
        {
            DescPresenter.OnRemoveUselessPictures();
        }

        public Sp_foodSecurity GetFoodSecurity()
        {
            return FoodSecurityPresenter.GetFoodSecurityViewEntity();
        }

        public PropertyTaobaoViewEntity GetPropertyViewEntity()
        {
            return PropertyPresenter.GetPropertyViewEntity();
        }

        public SellPropertyTaobaoViewEntity GetSellPropertyViewEntity()
        {
            return SellPropertyPresenter.GetSellPropertyViewEntity();
        }

        public SellPropertyTaobaoViewEntity GetCSSellPropertyViewEntity()
        {
            return SellPropertyPresenter.GetCSSellPropertyViewEntity();
        }

        public void LoadProperty(PropertyTaobaoViewEntity viewEntity)
        {
            PropertyPresenter.LoadProperty(viewEntity);
        }

        public void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity)
        {
            SellPropertyPresenter.LoadSellProperty(viewEntity);
        }

        public void LoadSellPropertyCS(SellPropertyTaobaoViewEntity viewEntity)
        {
            SellPropertyPresenter.LoadSellPropertyCS(viewEntity);
        }

        /// <summary>
        /// The control must be placed in the view before ShowView fills it with the given data.
        /// </summary>
        public void LoadFoodSecurity(Sp_foodSecurity foodSecurity)
        {
            //先加载样式界面；
            _itemTaobaoView.LoadFoodSecurityView(FoodSecurityPresenter.FoodSecurityControl);
            //然后显示食品安全信息
            FoodSecurityPresenter.ShowView(foodSecurity);
        }

        /// <summary>
        /// Runs the property check, then the sell-property check against the entered price string.
        /// </summary>
        public void CheckPropertyAndSellProperty(string price)
        {
            //检测物流属性信息和销售属性信息
            PropertyPresenter.Check();
            SellPropertyPresenter.Check(price);
        }

        public void SetFoodSecurityViewState(bool isFoodSecurity)
        { 
            //选择食品安全视图
            _itemTaobaoView.SetFoodSecurityViewState(isFoodSecurity);
        }

        /// <summary>
        /// 去除a标签；
        /// </summary>
        public void OnClearATag()
        {
            DescPresenter.OnClearATag();
        }

        /// <summary>
        /// IndexOf is case-sensitive here. A ToolCode containing "SNATCHJD" or "SNATCHOTHER"
        /// returns false without asking the server.
        /// </summary>
        public bool NeedOrderHighVer()
        {
            if (this.ToolCode.IndexOf("SNATCHJD") >= 0 //京东采集不檫图
                || this.ToolCode.IndexOf("SNATCHOTHER") >= 0 //其他采集不檫图
                )
            {
                return false;
            }
            
            // For other tool codes, the server call with these fixed arguments gives the result.
            bool needNotify = ToolServer.RenrafenData.NeedOrderHighVer(this.ToolCode, "清除促销及图片", 2, "专业版", true);
            
            return needNotify;
        }

        //设置数码3c视图
        public void Set3CNumberState(bool is3CSort)
        {
            _itemTaobaoView.Set3CNumberState(is3CSort);
        }

        #endregion

    }

}
