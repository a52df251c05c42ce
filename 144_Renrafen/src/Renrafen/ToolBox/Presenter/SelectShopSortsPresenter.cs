/*
 * Drives a shop category selection dialog. SelectShopSorts loads the shop's categories from the
 * service and passes them, with the preselected ids, to the view, returning the id list the view
 * gives back. The view calls OnRefreshSort to reload categories and OnOpenCannotFindSort to open a
 * help page in the default browser.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 选择店铺分类的Presenter
    /// </summary>
    class SelectShopSortsPresenter:ISelectShopSortsPresenter
    {
        private ISelectShopSortsService _service = null;
        private ISelectShopSortsView _view = null;

        public SelectShopSortsPresenter(ISelectShopSortsService service, ISelectShopSortsView view)
        {
            this._service = service;
            this._view = view;
            this._view.Presenter = this;
        }
        
        /// <param name="defaultShopIds">默认拥有的分类编号</param>
        /// <returns>分类编号列表</returns>
        public IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds)
        {
            // Non-positive shop ids return null before any service call or dialog. For example,
            // shopId 0 yields null, so callers must handle null as well as the view's result.
            if (shopId <= 0) return null;

            // Categories are loaded before the dialog opens, so the view starts with the full
            // list.
            IList<ShopSortViewEntity> shopSorts = this._service.GetShopSortViewEntitys(shopId);
            return this._view.InitialAndShowViewUseDialog(shopId, shopSorts, defaultShopIds); 
        }

        public void OnOpenCannotFindSort()
        {
            var defaultUrl = AppConfig.GetConfig("AppConfig", "Url", "CannotFindCustomCatalog");
            // The AppConfig value is passed to GetSysConfig as its last argument.
            var url = Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "FormBrowser", "CannotFindCustomCatalog", defaultUrl);
            // The current login user's Sequence is appended as the secId query parameter.
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 刷新查找分类执事件
        /// </summary>
        public void OnRefreshSort(int shopId)
        {
            // Unlike SelectShopSorts, this method does not check shopId.
            var shopSorts = this._service.RefreshAndGetShopSortViewEntitys(shopId);
            this._view.DisplayRefreshedSort(shopSorts);
        }
    }
}
