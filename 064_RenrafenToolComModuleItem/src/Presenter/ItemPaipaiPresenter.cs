/*
 * Runs the Paipai listing editor control. Start fills the view's choice lists from base data keyed
 * by the shop's Sysid and embeds the property, sale-property and description sub-views.
 * Sub-presenters are created on first access through their getters, which also hook their events:
 * a category change reloads sale properties, and sale-property results push price, quantity and
 * enabled state into the view. Insert and Update read the view's entity, write it through the
 * service, run the Paipai check on the stored listing, and send any errors to the view. On a
 * failed check, Insert deletes the test listing it created.
 */
using System;
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    /// <summary>
    /// 拍拍商品编辑控件逻辑类
    /// </summary>
    internal class ItemPaipaiPresenter : CommonBasePresenter, IItemPaipaiPresenter
    {
        /// <summary>
        /// 拍拍商品编辑控件 接口实现类
        /// </summary>
        private IItemPaipaiView _itemPaipaiView;

        /// <summary>
        /// 拍拍商品编辑控件服务 接口实现类
        /// </summary>
        private IItemPaipaiService _itemPaipaiService;

        /// <summary>
        /// 拍拍商品检验控件服务 接口实现类
        /// </summary>
        private ICheckPaipaiService _checkPaipaiService;

        /// <summary>
        /// 描述
        /// </summary>
        private IDescPresenter _descPresenter;

        /// <summary>
        /// 编辑描述
        /// </summary>
        private IEditDescPresenter _editDescPresenter;

        /// <summary>
        /// 拍拍商品属性
        /// </summary>
        private IPropertyPaipaiPresenter _propertyPresenter;

        /// <summary>
        /// 拍拍商品销售属性
        /// </summary>
        private ISellPropertyPaipaiPresenter _sellPropertyPresenter;

        /// <summary>
        /// 当前店铺
        /// </summary>
        public Sys_shop SysShop { get; set; }

        /// <summary>
        /// 拍拍商品检验控件服务 接口
        /// </summary>
        public ICheckPaipaiService CheckPaipaiService
        {
            get
            {
                // The service is created on first access and given the current ToolCode. An
                // instance assigned through the setter is used as is.
                if (_checkPaipaiService == null)
                {
                    _checkPaipaiService = ObjectGetter.GetService<ICheckPaipaiService>();
                    _checkPaipaiService.ToolCode = ToolCode;
                }

                return _checkPaipaiService;
            }
            set
            {
                _checkPaipaiService = value;
            }
        }

        /// <summary>
        /// 描述 接口
        /// </summary>
        public IDescPresenter DescPresenter
        {
            get
            {
                if (_descPresenter == null)
                {
                    _descPresenter = ObjectGetter.GetPresenter< IDescPresenter>();
                    _descPresenter.ToolCode = ToolCode;
                }

                return _descPresenter;
            }
            set
            {
                _descPresenter = value;
            }
        }

        /// <summary>
        /// 编辑描述 接口
        /// </summary>
        public IEditDescPresenter EditDescPresenter
        {
            get
            {
                if (_editDescPresenter == null)
                {
                    _editDescPresenter = ObjectGetter.GetPresenter<IEditDescPresenter>();
                    _editDescPresenter.ToolCode = ToolCode;
                }

                return _editDescPresenter;
            }
            set
            {
                _editDescPresenter = value;
            }
        }

        /// <summary>
        /// 拍拍商品属性
        /// </summary>
        public IPropertyPaipaiPresenter PropertyPresenter
        {
            get
            {
                if (_propertyPresenter == null)
                {
                    // Event handlers are attached only when the getter creates the instance; an
                    // instance assigned through the setter gets none of these hooks.
                    _propertyPresenter = ObjectGetter.GetPresenter<IPropertyPaipaiPresenter>();
                    // A system category change picked in the property view reloads sale properties
                    // through OnChangeSysSort.
                    _propertyPresenter.ChangeSysSort += new ChangeSysSortEventHandler(_propertyPresenter_ChangeSysSort);

                    // Both flags are ignored; finishing a shop-sort selection only refreshes the
                    // quantity and price base info in the view.
                    _propertyPresenter.SelectShopSortCompleted += (isFoodSecurity, is3CSort) =>
                    {
                        _itemPaipaiView.SetBaseInfoForNumAndPrise();
                    };
                }

                return _propertyPresenter;
            }
            set
            {
                _propertyPresenter = value;
            }
        }

        /// <summary>
        /// 属性内容发生改变
        /// </summary>
        /// <param name="sortId"></param>
        void _propertyPresenter_ChangeSysSort(int sortId)
        {
            this.OnChangeSysSort(sortId);
        }     

        /// <summary>
        /// 拍拍商品销售属性
        /// </summary>
        public ISellPropertyPaipaiPresenter SellPropertyPresenter
        {
            get
            {
                if (_sellPropertyPresenter == null)
                {
                    // These handlers forward sale-property results to the view: filled quantities,
                    // a single price or a min/max price pair, whether price and quantity are
                    // editable, and requests to show the sale-property page.
                    _sellPropertyPresenter = ObjectGetter.GetPresenter<ISellPropertyPaipaiPresenter>();
                    _sellPropertyPresenter.AutoFillNums += new AutoFillNumsEventHandler(_sellPropertyPresenter_AutoFillNums);
                    _sellPropertyPresenter.AutoFillPriceByMinMaxPrice += new AutoFillPriceByMinMaxPriceEventHandler(_sellPropertyPresenter_AutoFillPriceByMinMaxPrice);
                    _sellPropertyPresenter.AutoFillPrice += new AutoFillPriceEventHandler(_sellPropertyPresenter_AutoFillPrice);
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

        /// <summary>
        /// 销售属性内容发生更改
        /// </summary>
        /// <param name="enabled"></param>
        void _sellPropertyPresenter_ChangePriceAndNumsEnabled(bool enabled)
        {
            _itemPaipaiView.ChangePriceAndNumsEnabled(enabled);
        }

        /// <summary>
        /// 通过价格区间自动填充价格
        /// </summary>
        /// <param name="minPrice"></param>
        /// <param name="maxPrice"></param>
        void _sellPropertyPresenter_AutoFillPriceByMinMaxPrice(decimal minPrice, decimal maxPrice)
        {
            _itemPaipaiView.FillPrice(minPrice, maxPrice);
        }

        /// <summary>
        /// 自动填充价格
        /// </summary>
        /// <param name="price"></param>
        void _sellPropertyPresenter_AutoFillPrice(string price)
        {
            _itemPaipaiView.FillPrice(price);
        }

        /// <summary>
        /// 自动填充数量
        /// </summary>
        /// <param name="nums"></param>
        void _sellPropertyPresenter_AutoFillNums(string nums)
        {
            _itemPaipaiView.FillNums(nums);
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="itemPaipaiService"></param>
        /// <param name="itemPaipaiView"></param>
        public ItemPaipaiPresenter(IItemPaipaiService itemPaipaiService, IItemPaipaiView itemPaipaiView)
        {
            _itemPaipaiService = itemPaipaiService;
            // The base presenter keeps the registered service, as in ItemFormPresenter.
            base.RegisterService(_itemPaipaiService);

            _itemPaipaiView = itemPaipaiView;
            // The back-reference lets the view call the On... handlers below.
            _itemPaipaiView.ItemPaipaiPresenter = this;
        }

        /// <summary>
        /// 超市类目的销售属性界面只有淘宝有，此处与Start(sysShop)相同
        /// </summary>
        public void Start(Sys_shop sysShop, bool isCS)
        {
            Start(sysShop);
        }

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="sysShop"></param>
        public void Start(Sys_shop sysShop)
        {
            // SysShop must be stored first. The lookups below read it, and so do Insert, Update,
            // OnSelectShopSort and OnProvinceChanged later.
            SysShop = sysShop;
            ItemPaipaiInitializeInfo initializeInfo = new ItemPaipaiInitializeInfo();

            // Shop shipping entries are loaded only for a positive shop id; otherwise that list
            // keeps the initializer's default.
            if (SysShop.Id > 0)
            {
                initializeInfo.SysShopShipList = ToolServer.ShopData.GetShopShipsByShopId(SysShop.Id);
            }

            // Each choice list is fetched by the shop's Sysid and a fixed code, so different
            // platforms can supply different options.
            initializeInfo.NewOrOldList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "xjcd");
            initializeInfo.SellTypeList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "cslx");
            initializeInfo.HourList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "xs");
            initializeInfo.MinuteList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "fz");
            initializeInfo.ValidDateList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "yxq");
            initializeInfo.OnSellList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "sjsj");
            // Provinces are the entries under parent id 0. Cities are loaded later by
            // OnProvinceChanged from the chosen province code.
            initializeInfo.ProvinceList = ToolServer.BaseData.GetAddressBySysIdAndParentId(SysShop.Sysid, 0);
            // Reading these properties creates the sub-presenters and wires their events, so their
            // views exist before InitializeView embeds them.
            initializeInfo.PropertyPaipaiView = PropertyPresenter.PropertyPaipaiView;
            initializeInfo.SellPropertyPaipaiView = SellPropertyPresenter.SellPropertyPaipaiView;

            var yflxList = ToolServer.BaseData.GetEnumItemByCode(SysShop.Sysid, "yflx");
            // A null result becomes an empty list so that the extra entry below can still be
            // appended after any base-data entries.
            if (yflxList == null)
            {
                yflxList = new List<Sys_sysEnumItem>();
            }
            //添加运费模板
            var model = new Sys_sysEnumItem();
            model.Enumitemname = "运费模板";
            model.Value = "2";
            yflxList.Add(model);

            initializeInfo.ShipWayList = yflxList;

            // InitializeView runs before SetControls and LoadDescView, so those two work on
            // controls that already hold their lists.
            _itemPaipaiView.InitializeView(initializeInfo);

            // 设置不同市场工具控件绑定内容是否可用
            _itemPaipaiView.SetControls(sysShop.Id);

            // 加载描述页面
            _itemPaipaiView.LoadDescView(DescPresenter.DescView);
        }

        /// <summary>
        /// 商品编辑控件
        /// </summary>
        public UserControl ItemView
        {
            get { return _itemPaipaiView as UserControl; }
        }

        /// <summary>
        /// 填充界面
        /// </summary>
        /// <param name="itemId"></param>
        public void FillView(int itemId)
        {
            // The service builds the full view entity for the id, and the view fills every control
            // from it.
            ItemPaipaiViewEntity viewEntity = _itemPaipaiService.GetItemDetail(itemId);
            _itemPaipaiView.FillView(viewEntity);
        }

        /// <summary>
        /// 新增商品
        /// </summary>
        /// <returns> true 成功</returns>
        public bool Insert()
        {
            ItemPaipaiViewEntity viewEntity = _itemPaipaiView.GetItemViewEntity();
            // SysShop is attached so the service knows which shop and platform the entity belongs
            // to.
            viewEntity.SysShop = SysShop;
            // The listing is stored first because the check below runs against a stored id.
            int itemId = _itemPaipaiService.CreateTestItem(viewEntity);
            
            // A null result, or an empty result dictionary, counts as passing.
            var validMessage = CheckPaipaiService.CheckItemPaipai(itemId);
            if (validMessage != null)
            {
                var messgeDic = validMessage.GetResult();
                if (messgeDic!=null&&messgeDic.Count>0)
                {
                     // A failed check deletes the test listing, so nothing from the rejected
                     // insert stays stored, and the errors are shown.
                     _itemPaipaiService.DeleteTestItem(itemId);
                    _itemPaipaiView.ShowErrMsg(messgeDic);
                    return false;
                }
            }
            // Only a listing that passed the check reaches UpdateTestItem; the control tips from
            // earlier errors are then cleared.
            _itemPaipaiService.UpdateTestItem(itemId);
            _itemPaipaiView.SetControlTipClear();
            return true;
        }

        /// <summary>
        /// 更新商品
        /// </summary>
        /// <param name="itemId"></param>
        public bool Update(int itemId)
        {
            ItemPaipaiViewEntity viewEntity = _itemPaipaiView.GetItemViewEntity();
            viewEntity.SysShop = SysShop;
            // The changes are written before the check, so a failed check still leaves them
            // stored. It returns false, and the form stays open on this listing.
            _itemPaipaiService.UpdateItem(viewEntity, itemId);
            var validMessage = CheckPaipaiService.CheckItemPaipai(itemId);
            if (validMessage != null)
            {
                var messgeDic = validMessage.GetResult();
                if(messgeDic!=null&&messgeDic.Count>0)
                {
                    _itemPaipaiView.ShowErrMsg(messgeDic);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 选择显示的标签页
        /// </summary>
        /// <param name="tabPageType"></param>
        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            _itemPaipaiView.ShowTab(tabPageType);
        }

        /// <summary>
        /// 商品编辑控件触发选择店铺分类事件
        /// </summary>
        public void OnSelectShopSort(IList<int> oldShopSortList)
        {
            // A null result from the selector leaves the view unchanged. An empty list clears the
            // shop sorts in the view, and ids whose lookup returns null are dropped.
            IList<int> newShopSortIdList = ToolServer.ShopData.SelectShopSorts( SysShop.Id, oldShopSortList);
            if (newShopSortIdList == null) return ;

            IList<Sys_shopSort> shopSortList = new List<Sys_shopSort>();
            if (newShopSortIdList.Count > 0)
            {
                Sys_shopSort shopSortModel = null;
                foreach (int newShopSortId in newShopSortIdList)
                {
                    shopSortModel = ToolServer.ShopData.GetShopSortById(newShopSortId);
                    if (shopSortModel != null)
                    {
                        shopSortList.Add(shopSortModel);
                    }
                }
            }

            _itemPaipaiView.SetShopSort(shopSortList);
        }

        /// <summary>
        /// 商品编辑控件触发选择省事件
        /// </summary>
        /// <param name="addrCode"></param>
        public void OnProvinceChanged(string addrCode)
        {
            // Cities are the addresses under the chosen province code for this platform.
            IList<Sys_sysAddress> addrList = ToolServer.BaseData.GetAddressBySysIdAndParentCode(SysShop.Sysid, addrCode);

            _itemPaipaiView.BindingCity(addrList);
        }

        /// <summary>
        /// 商品编辑控件触发改变商品系统类目事件
        /// </summary>
        /// <param name="sortId"></param>
        public void OnChangeSysSort(int sortId)
        {
            // Only SysSortId is set, so sale properties load for the new category without any
            // earlier selections.
            SellPropertyPaipaiViewEntity viewEntity = new SellPropertyPaipaiViewEntity();
            viewEntity.SysSortId = sortId;
            LoadSellProperty(viewEntity);
        }

        /// <summary>
        /// 商品编辑控件触发选择销售属性事件
        /// </summary>
        public void OnShowSellProperty(int sortId)
        {
            ShowSellProperty(sortId);
        }

        /// <summary>
        /// 编辑销售属性
        /// </summary>
        /// <param name="sortId"></param>
        private void ShowSellProperty(int sortId)
        {
            string url = string.Empty;
            // A sort id of 0 or less shows a blank page instead of asking for a property URL.
            if (sortId <= 0)
            {
                url = "about:blank";
            }
            else
            {
                url = ToolServer.ProductData.GetSortPropertyUrl(sortId, PropertyTypeEnum.SellProperty);
            }

            SellPropertyPresenter.ShowSellPropertyPage(url);
        }

        /// <summary>
        /// 商品编辑控件触发编辑描述事件
        /// </summary>
        public void OnEditDesc()
        {
            this.EditDescPresenter.EditComplete += new EditCompleteEventHandle(_editDescPrensent_EditComplete);
            // The editor opens with the current description, and its EditComplete result is
            // written back to DescPresenter.BodyHtml.
            this.EditDescPresenter.ShowView(this.DescPresenter.BodyHtml);
        }

        /// <summary>
        /// 编辑描述完成，同步描述
        /// </summary>
        /// <param name="newDesc"></param>
        void _editDescPrensent_EditComplete(string newDesc)
        {
            this.DescPresenter.BodyHtml = newDesc;
        }

        /// <summary>
        /// 描述内容
        /// </summary>
        public string BodyHtml
        {
            get
            {
                // Both accessors go through DescPresenter, creating it on first use.
                return this.DescPresenter.BodyHtml;
            }
            set
            {
                this.DescPresenter.BodyHtml = value;
            }
        }

        /// <summary>
        /// 商品编辑控件触发清除无用图片事件
        /// </summary>
        public void OnRemoveUselessPictures()
        {
            this.DescPresenter.OnRemoveUselessPictures();
        }

        /// <summary>
        /// 获取商品属性页面模型
        /// </summary>
        /// <returns></returns>
        public PropertyPaipaiViewEntity GetPropertyViewEntity()
        {
            // These getters and loaders only delegate, so the sub-presenter is created on first
            // call if Start has not yet made it.
            return PropertyPresenter.GetPropertyViewEntity();
        }

        /// <summary>
        /// 获取商品销售属性页面模型
        /// </summary>
        /// <returns></returns>
        public SellPropertyPaipaiViewEntity GetSellPropertyViewEntity()
        {
            return SellPropertyPresenter.GetSellPropertyViewEntity();
        }

        /// <summary>
        /// 加载属性
        /// </summary>
        /// <param name="viewEntity"></param>
        public void LoadProperty(PropertyPaipaiViewEntity viewEntity)
        {
            PropertyPresenter.LoadProperty(viewEntity);
        }

        /// <summary>
        /// 加载销售属性
        /// </summary>
        /// <param name="viewEntity"></param>
        public void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity)
        {
            SellPropertyPresenter.LoadSellProperty(viewEntity);
        }

        /// <summary>
        /// 检查商品属性和销售属性
        /// </summary>
        public void CheckPropertyAndSellProperty(string price)
        {
            // 属性
            PropertyPresenter.Check();

            // 销售属性
            SellPropertyPresenter.Check(price);
        }

        /// <summary>
        /// 商品编辑控件触发商品描述清除A标签事件
        /// </summary>
        public void OnClearATag()
        {
            this.DescPresenter.OnClearATag();
        }

        /// <summary>
        /// 需验证是否要升级高级版
        /// </summary>
        /// <returns></returns>
        public bool NeedOrderHighVer()
        {
            // Tool codes containing either substring skip the upgrade check and return false; for
            // any other code the decision is left to RenrafenData.
            if (ToolCode.IndexOf("SNATCHJD") >= 0
            || ToolCode.IndexOf("SNATCHOTHER") >= 0)
            {
                return false;
            }

            return ToolServer.RenrafenData.NeedOrderHighVer(ToolCode, "清除促销及图片", 2, "专业版", true);
        }
    }
}
