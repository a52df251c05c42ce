/*
 * Connects a Paipai item-property view to its service. The constructor gives the view a reference
 * back to this presenter and registers the service with the base presenter; later calls go
 * straight to the view (load, read, check, navigate) or to the service (child properties, default
 * values). OnSelectSort asks ToolServer.ProductData for a category id and passes it to
 * OnShowSysSort, which shows that category in the view and then raises SelectShopSortCompleted.
 * OnChangeSysSort is separate: it loads the category's property page into the view and raises
 * ChangeSysSort.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using HtmlAgilityPack;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    class PropertyPaipaiPresenter : CommonBasePresenter, IPropertyPaipaiPresenter
    {
        private IPropertyPaipaiView _propertyPaipaiView;
        private IPropertyPaipaiService _propertyPaipaiService;

        /// <summary>
        /// Setting the view's presenter property gives the view its route back to this object; the
        /// service is registered with the base presenter only after both fields are assigned.
        /// </summary>
        public PropertyPaipaiPresenter(IPropertyPaipaiView propertyPaipaiView, IPropertyPaipaiService propertyPaipaiService)
        {
            _propertyPaipaiView = propertyPaipaiView;
            _propertyPaipaiView.PropertyPaipaiPresenter = this;
            _propertyPaipaiService = propertyPaipaiService;

            this.RegisterService(_propertyPaipaiService);
        }

        public UserControl PropertyPaipaiView
        {
            // The 'as' cast yields null when the view is not a UserControl, so a host gets nothing
            // to add in that case.
            get { return _propertyPaipaiView as UserControl; }
        }

        #region IPropertyPresenter 成员

        public void OnChangeSysSort(int sortId)
        {
            string url = string.Empty;
            // A zero or negative id means no category, so the view is sent to a blank page instead
            // of a property page URL.
            if (sortId <= 0)
            {
                url = "about:blank";
            }
            else
            {
                url = ToolServer.ProductData.GetSortPropertyUrl(sortId, PropertyTypeEnum.Taobao);
            }
            _propertyPaipaiView.Request(url);
            // Subscribers hear of the change only after the view has been given the new URL.
            if (ChangeSysSort != null)
            {
                ChangeSysSort(sortId);
            }
        }

        /// <summary>
        /// 选择分类完成事件
        /// </summary>
        public event SelectShopSortCompletedEventHandle SelectShopSortCompleted;

        /// <summary>
        /// 改变系统分类事件
        /// </summary>
        public event ChangeSysSortEventHandler ChangeSysSort;



        /// <summary>
        /// 选择系统分类
        /// </summary>
        public void OnSelectSort()
        {
            // The returned id is passed on unchecked; OnShowSysSort treats zero or less as no
            // selection.
            int sortId = ToolServer.ProductData.SelectPrdSort(2);

            OnShowSysSort(sortId);
        }

        public void OnShowSysSort(int sortId)
        {
            // Nothing in this method changes these two flags, so every SelectShopSortCompleted
            // call here passes false, false.
            bool isSHoeFoodSecurity = false;
            bool isTaobao3CSort = false;
            // For an id of zero or less nothing is shown, but the completion event still fires
            // below.
            if (sortId > 0)
            {
                Sys_sysSort sort = ToolServer.ProductData.GetSortById(sortId);
                // An id with no stored category leaves the view unchanged and still raises the
                // completion event before returning.
                if (sort == null)
                {
                    if (SelectShopSortCompleted != null)
                    {
                        SelectShopSortCompleted(isSHoeFoodSecurity, isTaobao3CSort);
                    }
                    return;
                }

                Bean bean = new Bean();
                // The display name joins path and name with '>', e.g. path 'A>B' and name 'C' give
                // 'A>B>C'; a category without a path shows its name alone.
                if (string.IsNullOrEmpty(sort.Path))
                {
                    bean.Name = sort.Name;
                }
                else
                {
                    bean.Name = sort.Path + ">" + sort.Name;
                }
                bean.Value = sort.Id.ToString();
                _propertyPaipaiView.ShowNewSysSysSort(bean);
            }
            if (SelectShopSortCompleted != null)
            {
                SelectShopSortCompleted(isSHoeFoodSecurity, isTaobao3CSort);
            }
        }

        /// <summary>
        /// The child property data comes back from the service as a string and is returned without
        /// change.
        /// </summary>
        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            return _propertyPaipaiService.GetChildProperty(sortId, parentPropertyId, parentPropertyValue);
        }
        public string GetDefaultValue(int sortId, string propertyId, string value)
        {
            return _propertyPaipaiService.GetDefaultValue(sortId, propertyId, value);
        }

        public PropertyPaipaiViewEntity GetPropertyViewEntity()
        {
            return _propertyPaipaiView.GetPropertyViewEntity();
        }

        public void LoadProperty(PropertyPaipaiViewEntity viewEntity)
        {
            _propertyPaipaiView.LoadProperty(viewEntity);
        }

        public void Check()
        {
            _propertyPaipaiView.Check();
        }

        #endregion
    }
}
