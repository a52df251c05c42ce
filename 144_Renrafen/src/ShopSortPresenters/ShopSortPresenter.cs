/*
 * Presenter for choosing shop groups (sorts) of one platform in a dialog. SelectShopSorts loads
 * the platform's group entities from the service and lets the view show them with the current
 * selection, returning the dialog's result. OnRefreshSort reloads the groups through the service
 * and redisplays them. OnOpenCannotFindSort opens a configurable help page for users who cannot
 * find a group.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool.GlobalConfigMap;
using App.ShopSortSelection;
using Services.ShopSort;
using Views.SortUseDialog;
/*---------------------------------
 功能：打开网店分组选择-presenter
 时间：2019-08-15 10:29:34
---------------------------------*/
namespace ShopSortPresenters
{
    class ShopSortPresenter : ISortPickerPresenter, IPresenterBase
    {
        private IShopSortService mModel;
        private ISortUseDialogView mView;

        //构造函数
        public ShopSortPresenter(IShopSortService m, ISortUseDialogView v)
        {
            mModel = null;
            mView = null;
            mModel = m;
            mView = v;
            mView.Presenter = this;
        }


        //打开网店分组对话框
        public IList<int> SelectShopSorts(int platform, IList<int> seleted)
        {
            // A platform of zero or below returns null without loading groups or showing the
            // dialog, so callers must handle a null result.
            if (platform <= 0) return null;

            var viewentitys = mModel.GetShopSortViewEntitys(platform);
            // The returned list comes straight from the view; the previously selected ids are
            // handed in unchanged.
            return mView.InitialAndShowViewUseDialog(platform, viewentitys, seleted);

        }

        //打开查找网店分组对话框
        public void OnOpenCannotFindSort()
        {
            var helpurl = AppConfig.GetConfig(CProConfigFile.sysparm, "CannotFindFzUrl", "http://webapi.example:10158/help/CannotFindFz.aspx");
            // The key is looked up twice: first in the local config with a built-in default, then
            // in the server config, where the first result is passed as the last argument. The
            // address from the second lookup is the one used.
            helpurl = ToolServer.ConfigData.GetSysConfig(CProConfigFile.sysparm, "CannotFindFzUrl", "http://webapi.example:10158/help/CannotFindFz.aspx", helpurl);
            helpurl = UrlUtil.AddParmToUrl(helpurl, "seq", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(helpurl);
        }

        //刷新店铺分组
        public void OnRefreshSort(int platform)
        {
            // No platform check is made here, unlike SelectShopSorts.
            var viewentitys = mModel.RefreshAndGetShopSortViewEntitys(platform);
            mView.DisplayRefreshedSort(viewentitys);
        }


    }
}
