/*
 * Coordinates the Alibaba item editor. It owns the item view and service and lazily builds child
 * presenters for properties, sales info and description, giving each the current ToolCode when it
 * is created. Start gathers the child views and shipping options into one initialization object
 * for the item view. FillView loads an item and spreads it across the view and the children in a
 * set order. Update rebuilds the item from the children, validates it, then saves; the private
 * builder merges the property and sales data and turns three keyed product features into extra
 * property rows.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    class ItemAlibabaPresenter : CommonBasePresenter, IItemAlibabaPresenter
    {
        /// <summary>
        /// The item view and service come through the constructor; the child presenters and the
        /// property view below are created lazily.
        /// </summary>
        private IItemAlibabaView _itemAlibabaView;
        private IItemAlibabaService _itemAlibabaService;
        private IPropertyAlibabaPresenter _propertyPresenter;
        private ISellInfoAlibabaPresenter _sellInfoAlibabaPresenter;
        private IAlibabaDescPresenter _alibabaDescPresenter;

        private IPropertyAlibabaView _propertyAlibabaView;


        /// <summary>
        /// Fetched from ObjectGetter on first read. Start takes the property view from the property
        /// presenter, not from here.
        /// </summary>
        public IPropertyAlibabaView PropertyAlibabaView
        {
            get
            {
                if (_propertyAlibabaView == null)
                {
                    _propertyAlibabaView = ObjectGetter.GetView<IPropertyAlibabaView>();
                }
                return _propertyAlibabaView;
            }
            set { _propertyAlibabaView = value; }
        }


        public IPropertyAlibabaPresenter PropertyPresenter
        {
            get {
                if (_propertyPresenter == null)
                {
                    // Created on first use with the current ToolCode. It is subscribed to
                    // ChangeSysSort once, so sort changes reach OnChangeSysSort.
                    _propertyPresenter = ObjectGetter.GetPresenter<IPropertyAlibabaPresenter>();
                    _propertyPresenter.ToolCode = this.ToolCode;
                    _propertyPresenter.ChangeSysSort += _propertyPresenter_ChangeSysSort;

                }
                return _propertyPresenter; }
            set { _propertyPresenter = value; }
        }





        public ISellInfoAlibabaPresenter SellAlibabaPresenter
        {
            get {
                if (_sellInfoAlibabaPresenter == null)
                {
                    // Reading PropertyPresenter here creates the property presenter if needed, so
                    // both children share one property presenter instance.
                    _sellInfoAlibabaPresenter = ObjectGetter.GetPresenter<ISellInfoAlibabaPresenter>();
                    _sellInfoAlibabaPresenter.ToolCode = this.ToolCode;
                    _sellInfoAlibabaPresenter.PropertyAlibabaPresenter = this.PropertyPresenter;
                }
             return _sellInfoAlibabaPresenter; }
            set { _sellInfoAlibabaPresenter = value; }
        }

        public IAlibabaDescPresenter AlibabaDescOresenter
        {
            get
            {
                if (_alibabaDescPresenter == null)
                {
                    // If creation throws, the exception is logged and the field stays null. The
                    // getter then returns null and tries again on the next read.
                    try
                    {
                        _alibabaDescPresenter = ObjectGetter.GetPresenter<IAlibabaDescPresenter>();
                        _alibabaDescPresenter.ToolCode = ToolCode;
                    }
                    catch (System.Exception ex)
                    {
                       Log.WriteLog(ex);
                    } 
                   
                }
                return _alibabaDescPresenter; }
            set { _alibabaDescPresenter = value; }
        }

        void _propertyPresenter_ChangeSysSort(int sortId)
        {
            this.OnChangeSysSort(sortId);
        }

        /// <summary>
        /// The service is registered with the base class so a later ToolCode assignment reaches it,
        /// and the view gets a back-reference to this presenter.
        /// </summary>
        public ItemAlibabaPresenter(IItemAlibabaService itemAlibabaService, IItemAlibabaView itemAlibabaView)
        {
            this._itemAlibabaService = itemAlibabaService;
            RegisterService(_itemAlibabaService);
            this._itemAlibabaView = itemAlibabaView;
            this._itemAlibabaView.ItemAlibabaPresenter = this;

        }

        /// <summary>
        /// 超市类目的销售属性界面只有淘宝有，此处与Start(sysShop)相同
        /// </summary>
        public void Start(Sys_shop sysShop, bool isCS)
        {
            Start(sysShop);
        }

        /// <summary>
        /// Builds everything the item view needs for initialization in one object: shipping options
        /// and the three child views. Each child presenter is created here if it does not exist
        /// yet.
        /// </summary>
        public void Start(Sys_shop sysShop)
        {
            
           ItemAlibabaInitializeInfo initializeInfo=new ItemAlibabaInitializeInfo();
            //初始化快递公司信息- 到初时化信息中
            if (sysShop.Id > 0)
            {
                // Shipping options are looked up only for a shop with an Id above zero; for any
                // other Id the list keeps its default.
                initializeInfo.SysShopShipList = ShopData.GetShopShipsByShopId(sysShop.Id);
            }
            
            initializeInfo.PropertyAlibabaView = this.PropertyPresenter.PropertyAlibabaView;
            initializeInfo.SellInfoAlibabaView = this.SellAlibabaPresenter.SellInfoAlibabaView;
            initializeInfo.AlibabaDescView = this.AlibabaDescOresenter.AlibabaDescView;
            _itemAlibabaView.InitializeView(initializeInfo);
        }


        public UserControl ItemView {
            get { return _itemAlibabaView as UserControl; }
        }

        /// <summary>
        /// Loads the item once from the service and spreads it across the view and the children.
        /// The order matters, because later steps read what earlier ones set.
        /// </summary>
        public void FillView(int itemId) {
            ItemAlibabaViewEntity entity = _itemAlibabaService.GetItemDetail(itemId);
            _itemAlibabaView.FillView(entity);
            PropertyPresenter.InitAlibabaInfo(entity.BaseInfoAlibabaViewEntity);
            SellAlibabaPresenter.InitAlibabaInfo(entity.BaseInfoAlibabaViewEntity);
            this.AlibabaDescOresenter.InitAlibabaContent(entity.Content);
            PropertyPresenter.InitProertyAndSellPropertyInfo(entity.BaseInfoAlibabaViewEntity);
            PropertyPresenter.LoadProperty(entity.SpPropertyList);
            // Runs after LoadProperty because it reads the selected property specifics from the
            // property presenter and passes them to the sell presenter.
            LoadSpecificCountInfo();
            PropertyPresenter.LoadAliItem(entity.BaseInfoAlibabaViewEntity.sp_AlibabaItem);

        }
        public bool Insert() {
            return true;
        }
        /// <summary>
        /// The entity is assembled before validation. Nothing is saved unless the property check
        /// and then the sell check both pass, and the sell check is skipped when the property check
        /// fails.
        /// </summary>
        public bool Update(int itemId) {
            ItemAlibabaViewEntity entity = this.GetAlibabaViewEntity();
            if (!PropertyPresenter.Check())
            {
                return false;
            }
               
            if (!SellAlibabaPresenter.Check())
                return false;
            _itemAlibabaService.UpdateItem(entity, itemId);
            return true;
        }

        public void ShowTab(TabPageTypeEnum tabPageType) {
            
        }

        public void OnShowProperty(int sortId) {
        }

        public void OnShowSellProperty(int sortId) {
        }

        public string BodyHtml {
            get { return string.Empty; }
            set { }
        }

        public PropertyAlibabaViewEntity GetPropertyViewEntity() {
            return PropertyPresenter.GetPropertyViewEntity();
        }

        public SellPropertyAlibabaViewEntity GetSellPropertyViewEntity() {

            return new SellPropertyAlibabaViewEntity();
        }

        public void LoadProperty(IList<Sp_property> SpPropertyList) {
            PropertyPresenter.LoadProperty(SpPropertyList);
        }

        public void OnChangeSysSort(int sortId) {
          

        }




        /// <summary>
        /// Passes the property presenter's currently selected specifics straight to the sell
        /// presenter.
        /// </summary>
        public void LoadSpecificCountInfo()
        {
            var dic = new Dictionary<string, List<string>>();
            dic = PropertyPresenter.GetSelectedProSpefic();
            SellAlibabaPresenter.LoadSpecificCountInfo(dic);
        }


        public void SaveCurrentInfo() {
            SellAlibabaPresenter.SaveCurrentInfo();
        }

        /// <summary>
        /// Merges data into one item entity. Base info and the Alibaba item come from the property
        /// presenter, sales fields from the sell presenter, and the description from the
        /// description presenter. Property rows come from the property presenter plus the three
        /// keyed features.
        /// </summary>
        private ItemAlibabaViewEntity GetAlibabaViewEntity() {
            ItemAlibabaViewEntity viewEntity=new ItemAlibabaViewEntity();
            BaseInfoAlibabaViewEntity baseInfoEntity = PropertyPresenter.GetBaseInfoAlibabaViewEntity();
            Sp_alibabaItem spAlibabaItem = PropertyPresenter.GetSpAlibabaItem();
            Sp_alibabaItem sellInfoItem = SellAlibabaPresenter.GetSpAlibabaItem();
           
            // The sales fields overwrite those on the base item. The shipping id comes from the
            // property presenter's own item, and the subject is taken from the item name.
            baseInfoEntity.sp_AlibabaItem.Isoffersupportonlinetrade = sellInfoItem.Isoffersupportonlinetrade;
            baseInfoEntity.sp_AlibabaItem.Amountonsale = sellInfoItem.Amountonsale;
            baseInfoEntity.sp_AlibabaItem.Ispriceauthoffer = sellInfoItem.Ispriceauthoffer;
            baseInfoEntity.sp_AlibabaItem.Issupportmix = sellInfoItem.Issupportmix;
            baseInfoEntity.sp_AlibabaItem.Isskutradesupported = sellInfoItem.Isskutradesupported;
            baseInfoEntity.sp_AlibabaItem.Priceranges = sellInfoItem.Priceranges;
            baseInfoEntity.sp_AlibabaItem.Sendgoodsid = spAlibabaItem.Sendgoodsid;
            baseInfoEntity.sp_AlibabaItem.Subject = baseInfoEntity.Sp_item.Name;

            if (!string.IsNullOrEmpty(sellInfoItem.Skuarray))
            {
                // A non-empty SKU string from the sell presenter is wrapped in square brackets; an
                // empty one leaves the base value untouched.
                baseInfoEntity.sp_AlibabaItem.Skuarray = "[" + sellInfoItem.Skuarray + "]";
            }

            //技术属性
            if (!string.IsNullOrEmpty(sellInfoItem.Productfeaturelist))
            {
                // The base feature text and the sell feature text are joined as they are and
                // wrapped in braces. For example, base "1459":"a" with empty sell text gives
                // {"1459":"a"}.
                baseInfoEntity.sp_AlibabaItem.Productfeaturelist = "{"+baseInfoEntity.sp_AlibabaItem.Productfeaturelist + sellInfoItem.Productfeaturelist + "}";
            }else
            {
                baseInfoEntity.sp_AlibabaItem.Productfeaturelist = "{" + baseInfoEntity.sp_AlibabaItem.Productfeaturelist+ "}";
            }

            viewEntity.BaseInfoAlibabaViewEntity = baseInfoEntity;
            // The description is read from the description presenter, which is created here if it
            // does not exist yet.
            viewEntity.Content = AlibabaDescOresenter.GetContent();

            //获取属性列表-basePro,selectPro
            IList<Sp_property> spPropertyList = new List<Sp_property>();

            //获取阿里巴巴的属性转成商品属性 
            IList<Sys_sysProperty> syssysproList = ProductData.GetPropertyBySortId(baseInfoEntity.SysSortId);

            //当属性集合为空的时候，就不取阿里巴巴的属性，防止有null出现
            if (!string.IsNullOrEmpty(baseInfoEntity.sp_AlibabaItem.Productfeaturelist))
            {
                // Splitting on the "," sequence separates the entries. For example,
                // {"3939":"red","1459":"cotton"} becomes {"3939":"red and 1459":"cotton"}, and the
                // helper deals with the leftover quotes and braces.
                string[] proFutureList=  baseInfoEntity.sp_AlibabaItem.Productfeaturelist.Replace("\",\"","θ").Split('θ');

                // Only the three listed keys are converted. Each matching system property triggers
                // one search of the feature entries, and a row is added only when a feature with
                // that key exists.
                foreach (var syssyspro in syssysproList)
                {
                    if (syssyspro.Keys == "100020186")
                    {
                        var spPro = this.getSpProinAliInfo("100020186", proFutureList, syssysproList, baseInfoEntity.Sp_item.Id);

                        if (spPro != null)
                        {
                            spPropertyList.Add(spPro);
                        }
                    }

                    if (syssyspro.Keys == "1459")
                    {
                        var spPro = this.getSpProinAliInfo("1459", proFutureList, syssysproList, baseInfoEntity.Sp_item.Id);
                        if (spPro != null)
                        {
                            spPropertyList.Add(spPro);
                        }
                    }


                    if (syssyspro.Keys == "3939")
                    {
                        var spPro = this.getSpProinAliInfo("3939", proFutureList, syssysproList, baseInfoEntity.Sp_item.Id);
                        if (spPro != null)
                        {
                            spPropertyList.Add(spPro);
                        }
                    }
                }
            }


            // The property presenter's list for the item is the base, and the rows built from the
            // features are appended to it.
            viewEntity.SpPropertyList = PropertyPresenter.GetPropertyList(baseInfoEntity.Sp_item.Id);

            //把两个集合相加
            foreach (var sp_Pro in spPropertyList)
            {
                viewEntity.SpPropertyList.Add(sp_Pro);
            }
            
            
            // Sales properties come only from the sell presenter.
            viewEntity.SpSellPropertyList=SellAlibabaPresenter.GetSellPropertyList();
        

            return viewEntity;


        }

        /// <summary>
        /// Delegates to the description presenter, creating it if needed.
        /// </summary>
        public void FillDetails()
        {
            AlibabaDescOresenter.FillDetails();
        }

        /// <summary>
        /// 运营中心阿里巴巴导入模式
        /// </summary>
        private Sp_property  getSpProinAliInfo(string propertyKeys, string[] productFeatureList, IList<Sys_sysProperty> syssysproList,int itemId)
        {
            // Returns the first feature entry containing the key followed by ":" and a quote. The
            // value is the text after the first colon with all quotes and the list's closing brace
            // removed, for example "3939":"red" gives red.
            foreach (string sliProInfo in productFeatureList)
            {
                if (sliProInfo.Contains(propertyKeys + "\":\""))
                {
                    string custom = sliProInfo.Substring(sliProInfo.IndexOf(':') + 1);
                    if (custom.EndsWith("\"}"))
                    {
                        custom = custom.Substring(0, custom.Length - 1);
                    }
                    custom = custom.Replace("\"", "");

                    // The system property list is searched again for the key to supply the id and
                    // name. If no entry matches, the search moves on to the next feature entry.
                    foreach (Sys_sysProperty ssp in syssysproList)
                    {
                        if (ssp.Keys == propertyKeys)
                        {

                            #region 组织属性
                            // The new row is stamped with the current local time, keeps the key
                            // from the system property and is marked as not a sales property.
                            Sp_property spPro = new Sp_property()
                            {
                                Itemid = itemId,
                                Sysid = 7,
                                Propertyid = ssp.Id,
                                Name = ssp.Name,
                                Value = custom,
                                Modifytime = System.DateTime.Now,
                                Propertykeys = ssp.Keys,
                                Issellpro = 0
                            };


                            #endregion

                            return spPro;
                        }
                    }

                }
            }

            // Null when no feature entry holds the key or no system property carries it.
            return null;


        }

        /// <summary>
        /// Passes straight to the service, without the checks that Update runs.
        /// </summary>
        public void UpdateAlibabaItem(Sp_alibabaItem alibabaItem, int itemId)
        {
            this._itemAlibabaService.UpdateAlibabaItem(alibabaItem, itemId);
        }
    }
}
