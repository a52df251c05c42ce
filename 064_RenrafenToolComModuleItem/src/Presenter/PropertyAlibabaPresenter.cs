/*
 * Presents the Alibaba item property page: it passes property, item and check calls between
 * IPropertyAlibabaView and IPropertyAlibabaService. It turns a chosen system sort into a
 * path-style display entry, uploads local property pictures and replaces their paths with remote
 * URLs, and parses the item's SKU text. The view and service come from the constructor. A
 * sell-info presenter is created on demand and given a reference back to this presenter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IPresenter;
using System.IO;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    /// <summary>
    /// Holds no state beyond the view and service references and a lazily created sell-info
    /// presenter.
    /// </summary>
    internal class PropertyAlibabaPresenter : CommonBasePresenter, IPropertyAlibabaPresenter
    {
        #region Veridate
        private IPropertyAlibabaView _propertyAlibabaView = null;
        private IPropertyAlibabaService _propertyAlibabaService = null;

        #endregion

        #region 基本信息分页

        /// <summary>
        /// Creates a view through ObjectGetter only while the field is null. After construction,
        /// the getter returns the constructor's view unless null was assigned.
        /// </summary>
        public IPropertyAlibabaView PropertyAlibabaViewPage
        {
            get
            {
                if (_propertyAlibabaView == null)
                {
                    _propertyAlibabaView = ObjectGetter.GetView<IPropertyAlibabaView>();
                }
                return _propertyAlibabaView;
            }
            set
            {
                _propertyAlibabaView = value;
            }
        }
        #endregion

        #region 构造函数
        public PropertyAlibabaPresenter(IPropertyAlibabaView propertyAlibabaView,
        IPropertyAlibabaService properAlibabaService)
        {
            _propertyAlibabaView = propertyAlibabaView;
            // The back reference lets the view call this presenter when the user acts.
            _propertyAlibabaView.PropertyAlibabaPresenter = this;

            _propertyAlibabaService = properAlibabaService;
            RegisterService(_propertyAlibabaService);

        }

        public UserControl PropertyAlibabaView
        {
            get { return _propertyAlibabaView as UserControl; }
        }
        #endregion

        #region OnEvent
        public void OnChangeSysSort(int sortId)
        {
            String propertyUrl = string.Empty;
            if (sortId > 0)
            {
                //根据系统分类获取属性URL-
                propertyUrl = ToolServer.ProductData.GetSortPropertyUrl(sortId, PropertyTypeEnum.UtilAlibabaType);
            }



            // Raised only when a handler is attached, so a missing subscriber is not an error.
            if (ChangeSysSort != null)
            {
                ChangeSysSort(sortId);
            }
        }

        public event ChangeSysSortEventHandler ChangeSysSort;

        public event SelectShopSortCompletedEventHandle SelectShopSortCompleted;


        /// <summary>
        /// 选择系统分类号
        /// </summary>
        public void OnSelectSort()
        {
            //获取系统分类
            int sortId = ToolServer.ProductData.SelectPrdSort(7);

            //展示系统分类
            OnShowSysSort(sortId);
        }

        /// <summary>
        /// 展示系统分类
        /// </summary>
        /// <param name="sortId"></param>
        public void OnShowSysSort(int sortId)
        {
            // Does nothing for a non-positive id or for a sort that cannot be found.
            if (sortId > 0)
            {
                Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(sortId);
                if (sysSort == null)
                {
                    return;
                }
                Bean bean = new Bean();
                // The display name is Path>Name, or only Name when there is no path. For example,
                // Path "A>B" and Name "C" give "A>B>C".
                if (string.IsNullOrEmpty(sysSort.Path))
                {
                    bean.Name = sysSort.Name;
                }
                else
                {
                    bean.Name = sysSort.Path + ">" + sysSort.Name;
                }
                bean.Value = sysSort.Id.ToString();
                _propertyAlibabaView.ShowNewSysSysSort(bean);
            }
        }

        public String GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            return _propertyAlibabaService.GetChildProperty(sortId, parentPropertyId, parentPropertyValue);
        }

        public String GetDefaultValue(int sortId, string propertyId, string value)
        {
            return _propertyAlibabaService.GetDefaultValue(sortId, propertyId, value);
        }


        public PropertyAlibabaViewEntity GetPropertyViewEntity()
        {
            return null;
        }

        /// <summary>
        /// 获取销售属性视图的实体
        /// </summary>
        /// <returns></returns>
        public Dictionary<String, List<String>> GetSelectedProSpefic()
        {
            return _propertyAlibabaView.GetSelectedProSpefic();
        }


        /// <summary>
        /// 加载物流属性
        /// </summary>
        public void LoadProperty(IList<Sp_property> SpPropertyList)
        {
            _propertyAlibabaView.LoadProperty(SpPropertyList);
        }
        /// <summary>
        /// 加载阿里巴巴商品基本信息
        /// </summary>
        public void LoadAliItem(Sp_alibabaItem alibabaItem)
        {
            _propertyAlibabaView.LoadAliItem(alibabaItem);
        }

        public void LoadSellProperty(SellPropertyAlibabaViewEntity viewEntity)
        {
        }

        public void ShowPropertyPage(string propertyUrl)
        {
        }

        public void ShowSellPropertyPage(string sellPropertyUrl)
        {
        }


        /// <summary>
        /// 检测并保存物流属性和销售属性信息
        /// </summary>
        public bool Check()
        {

            return _propertyAlibabaView.Check();

        }



        #endregion

        #region 销售信息分页


        private ISellInfoAlibabaPresenter _sellInfoAlibabaPresenter = null;
        public ISellInfoAlibabaPresenter SellAlibabaPresenter
        {
            get
            {
                if (_sellInfoAlibabaPresenter == null)
                {
                    // Created on first read, with this presenter's ToolCode and a reference back
                    // to it, so sell-info code can reach the property view.
                    _sellInfoAlibabaPresenter = ObjectGetter.GetPresenter<ISellInfoAlibabaPresenter>();
                    _sellInfoAlibabaPresenter.ToolCode = this.ToolCode;
                    _sellInfoAlibabaPresenter.PropertyAlibabaPresenter = this;
                }

                return _sellInfoAlibabaPresenter;
            }
            set
            {
                _sellInfoAlibabaPresenter = value;
            }
        }
        #endregion

        #region 页面Service
        /// <summary>
        /// Base info is loaded first, because the property grid set up next depends on the sort in
        /// the same entity.
        /// </summary>
        public void InitAlibabaInfo(BaseInfoAlibabaViewEntity viewEntity)
        {
            //基本信息
            _propertyAlibabaView.InitAlibabaInfo(viewEntity);
            //销售信息
            InitProertyAndSellPropertyInfo(viewEntity);
        }

        /// <summary>
        /// 初始化物流信息和销售信息
        /// </summary>
        /// <param name="viewEntity"></param>
        public void InitProertyAndSellPropertyInfo(BaseInfoAlibabaViewEntity viewEntity)
        {
            //创建属性表格
            _propertyAlibabaView.InitDgvProperty(viewEntity.SysSortId);
            List<string> skuNames = new List<string>();
            // The parse splits on the character θ, so it expects SKU text without that character
            // and needs sp_AlibabaItem to be non-null.
            if (!string.IsNullOrEmpty(viewEntity.sp_AlibabaItem.Skuarray))
            {
                string[] skuarrays = viewEntity.sp_AlibabaItem.Skuarray.Replace("},{", "θ").Split('θ');

                string[] skuarraysInfo = null;
                if (skuarrays.Length > 0)
                {
                    skuarraysInfo = skuarrays[0].Replace("},","θ").Split('θ');
                    // Trace: first element [{"attr":{"sizeid":"6","colorid":"100"},... gives
                    // [{"attr":{"sizeid":"6","colorid":"100"" after the "}," cut. The text after
                    // the first ":{ is then "sizeid":"6","colorid":"100". A first SKU without ":{
                    // makes index [1] throw.
                    string skuProInfos = skuarraysInfo[0].Replace("\":{", "θ").Split('θ')[1];
                    string[] skuProInfoArrys = skuProInfos.Replace("\",\"", "θ").Split('θ');

                    foreach (var skuProInfoStr in skuProInfoArrys)
                    {
                        //sizeid:6,colorid:100
                        skuNames.Add(skuProInfoStr.Replace("\":\"", "θ").Split('θ')[0].Replace("\"",""));
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// 修改基本信息NumberTop的标签显示
        /// </summary>
        /// <param name="labelText"></param>
        public void ChangeLabelText(string labelText)
        {
            _propertyAlibabaView.ChangeLabelText(labelText);

        }

        /// <summary>
        /// 获取基本信息页中RadioButtonState的选中状态
        /// </summary>
        /// <returns></returns>
        public BaseInfoAlibabaViewEntity GetBaseInfoAlibabaViewEntity()
        {
            return _propertyAlibabaView.GetBaseInfoAlibabaViewEntity();
        }

        /// <summary>
        /// 得到包括图片信息的属性PropertyList
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetPropertyList(int itemId)
        {
            // Returns an empty list when the view returns null or no rows. Every row is kept, and
            // only its PicUrl may change.
            IList<Sp_property> PropertyList = _propertyAlibabaView.GetPropertyList();
            IList<Sp_property> PropertyTansList = new List<Sp_property>();
            if (PropertyList != null && PropertyList.Count > 0)
            {
                foreach (var p in PropertyList)
                {
                    //没有上传图片
                    if (string.IsNullOrEmpty(p.PicUrl))
                    {
                        PropertyTansList.Add(p);
                        continue;
                    }

                    String picUrl = p.PicUrl;

                    //文件不存在，则不转图片
                    bool isFileExists = File.Exists(picUrl);
                    // A PicUrl that is not an existing local file, such as an already remote URL,
                    // passes through unchanged.
                    if (!isFileExists)
                    {
                        PropertyTansList.Add(p);
                        continue;
                    }

                    //文件存在，转图片
                    ImageOperator picOperator = new ImageOperator();
                    // Uploads at the _500_500 size under this ToolCode and the item id. The
                    // returned URL overwrites PicUrl on the same object the view returned.
                    string remoteUrl = picOperator.TransPicture(p.PicUrl, base.ToolCode, DataConvert.ToString(itemId), TransPictureType._500_500);

                    p.PicUrl = remoteUrl;

                    PropertyTansList.Add(p);

                }
            }
            return PropertyTansList;
        }

        //获取sp_AlibabaItem
        public Sp_alibabaItem GetSpAlibabaItem()
        {
            return _propertyAlibabaView.GetSpAlibabaItem();
        }

        public int GetCanSellCount(string sellProInfos, int itemId)
        {
           // Passes the sell-property text and item id to the service unchanged and returns its
           // count.
           return _propertyAlibabaService.GetCanSellCount(sellProInfos, itemId);
        }

    }
}
