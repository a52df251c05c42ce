/*
 * Connects a Taobao item-property view to its service: the view gets a reference back to this
 * presenter, and later calls go straight to the view or to the service. OnSelectSort asks
 * ToolServer.ProductData for a category id and passes it to OnShowSysSort. That method shows the
 * category in the view and raises SelectShopSortCompleted with two flags, one from a food-security
 * service and one from matching the item service's category against configured 3C entries.
 * OnChangeSysSort loads the category's property page, or a blank page for an id of zero or less,
 * and raises ChangeSysSort.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.Tool;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using HtmlAgilityPack;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Commom.CommonTool;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    class PropertyTaobaoPresenter : CommonBasePresenter, IPropertyTaobaoPresenter
    {
        private IPropertyTaobaoView _propertyTaobaoView;
        private IPropertyTaobaoService _propertyTaobaoService;

        public PropertyTaobaoPresenter(IPropertyTaobaoView propertyTaobaoView, IPropertyTaobaoService propertyTaobaoService)
        {
            _propertyTaobaoView = propertyTaobaoView;
            _propertyTaobaoView.PropertyTaobaoPresenter = this;
            _propertyTaobaoService = propertyTaobaoService;

            this.RegisterService(_propertyTaobaoService);
        }

        public UserControl PropertyTaobaoView
        {
            get { return _propertyTaobaoView as UserControl; }
        }

        #region IPropertyPresenter 成员

        public void OnChangeSysSort(int sortId)
        {
            string url = string.Empty;
            // Zero or less means no category, so the view gets a blank page rather than a property
            // URL.
            if (sortId <= 0)
            {
                url = "about:blank";
            }
            else
            {
                url = ToolServer.ProductData.GetSortPropertyUrl(sortId, PropertyTypeEnum.Taobao);
            }
            _propertyTaobaoView.Request(url);
            if (ChangeSysSort != null)
            {
                ChangeSysSort(sortId);
            }
        }

        /// <summary>
        /// 改变系统分类事件
        /// </summary>
        public event ChangeSysSortEventHandler ChangeSysSort;

        /// <summary>
        /// 选择分类完成事件
        /// </summary>
        public event SelectShopSortCompletedEventHandle SelectShopSortCompleted;



        /// <summary>
        /// 选择系统分类
        /// </summary>
        public void OnSelectSort()
        {
            // The returned id is passed on unchecked; OnShowSysSort decides what zero or less
            // means.
            int sortId = ToolServer.ProductData.SelectPrdSort(1);

            OnShowSysSort(sortId);
        }

        public void OnShowSysSort(int sortId)
        {
            // Both flags start false and keep that value on every early exit.
            bool isSHoeFoodSecurity = false;
            bool isTaobao3CSort = false;
            // An id of zero or less skips everything, the completion event included, so listeners
            // hear nothing for an empty selection.
            if (sortId > 0)
            {
                Sys_sysSort sort = ToolServer.ProductData.GetSortById(sortId);
                // An id that names no stored category raises the completion event with both flags
                // false and shows nothing.
                if (sort == null)
                {
                    if (SelectShopSortCompleted != null)
                    {
                        SelectShopSortCompleted(isSHoeFoodSecurity, isTaobao3CSort);
                    }
                    return;
                }

                // 判断是否是鞋帽箱包分类
                var editFoodSecurityService = ObjectGetter.GetService<IEditFoodSecurityService>();
                isSHoeFoodSecurity = editFoodSecurityService.GetIsSHoeFoodSecurityBySortId(sortId);

                // 判断是否是3C特殊分类
                var itemService = ObjectGetter.GetService<IItemTaobaoService>();
                // Both helper services are looked up through ObjectGetter on each call rather than
                // held in fields, and the 3C check uses the item service's category for this id,
                // reading its Path and Name.
                var spSort = itemService.GetSpSort(sortId);
                // The seven configuration values 3cSort1 to 3cSort7 are joined with no separator
                // and then split on commas, so entries are divided only by commas inside the
                // stored values; a missing key adds the empty default.
                string taobao3CSort = ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort1", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort2", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort3", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort4", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort5", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort6", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort7", "");
                string[] taobao3CSorts = taobao3CSort.Split(',');
                if (taobao3CSorts != null && taobao3CSorts.Length > 0)
                {
                    // The path compared here joins path and name with '>>', e.g. path 'A' and name
                    // 'B' give 'A>>B', while the name shown in the view below uses a single '>'.
                    string spSortPath = string.IsNullOrEmpty(spSort.Path) ? spSort.Name : spSort.Path + ">>" + spSort.Name;
                    foreach (string sortString in taobao3CSorts)
                    {
                        // Each entry loses any trailing '!' characters, and only the text before
                        // the first '|' is compared, exactly and case-sensitively; e.g. 'A>>B|x!'
                        // becomes 'A>>B|x', whose first part 'A>>B' matches path 'A>>B' and ends
                        // the loop.
                        string tmpSortString = sortString.TrimEnd('!');
                        string[] tmpSorts = tmpSortString.Split('|');
                        if (tmpSorts != null && tmpSorts.Length > 0 && tmpSorts[0].Equals(spSortPath))
                        {
                            isTaobao3CSort = true;
                            break;
                        }
                    }
                }

                // The view shows path and name joined with '>' and keeps the category id as the
                // bean's value.
                Bean bean = new Bean();
                if (string.IsNullOrEmpty(sort.Path))
                {
                    bean.Name = sort.Name;
                }
                else
                {
                    bean.Name = sort.Path + ">" + sort.Name;
                }
                bean.Value = sort.Id.ToString();
                _propertyTaobaoView.ShowNewSysSysSort(bean);
                // The event fires only after the view has shown the category, carrying both
                // computed flags.
                if (SelectShopSortCompleted != null)
                {
                    SelectShopSortCompleted(isSHoeFoodSecurity, isTaobao3CSort);
                }
            }
        }

        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            return _propertyTaobaoService.GetChildProperty(sortId, parentPropertyId, parentPropertyValue);
        }
        public string GetDefaultValue(int sortId, string propertyId, string value)
        {
            return _propertyTaobaoService.GetDefaultValue(sortId, propertyId, value);
        }

        public PropertyTaobaoViewEntity GetPropertyViewEntity()
        {
            return _propertyTaobaoView.GetPropertyViewEntity();
        }

        public void LoadProperty(PropertyTaobaoViewEntity viewEntity)
        {
            _propertyTaobaoView.LoadProperty(viewEntity);
        }

        public void Check()
        {
            _propertyTaobaoView.Check();
        }

        #endregion
    }
}
