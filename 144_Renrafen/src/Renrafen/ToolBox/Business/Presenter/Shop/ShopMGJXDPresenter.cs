/*
 * Pairs a shop view and a shop service for one fixed system, id 44. EditShop fills a
 * ShopViewEntity from a stored Sys_shop, running the app secret and auth code through
 * RijndaelCrypt.DecryptTo, and opens the view in edit mode. AddShop opens the view empty. The view
 * calls OnSave through its Presenter back-reference, and OnSave stamps the system fields, checks
 * the entity and then saves it.
 */
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

    class ShopMGJXDPresenter:IShopMGJXDPresenter
    {


        private IShopMGJXDView _ShopMGJXDView = null;
        private IShopMGJXDService _ShopMGJXDService = null;

        public ShopMGJXDPresenter(IShopMGJXDService service, IShopMGJXDView view)
        {
            this._ShopMGJXDView = view;
            // The view depends on this back-reference to call OnSave.
            this._ShopMGJXDView.Presenter = this;
            this._ShopMGJXDService = service;
        }
        #region IShopPresenter 成员

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;
            shopViewEntity.AppSecret = shop.Appsecret;
            // DecryptTo runs only on a non-empty app secret; null or empty stays unchanged.
            if (!string.IsNullOrEmpty(shopViewEntity.AppSecret))
            {
                shopViewEntity.AppSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AppSecret);
            }
            shopViewEntity.Remark = shop.Remark;
            shopViewEntity.ShopId = shop.Id;
            shopViewEntity.ShopName = shop.Name;
            shopViewEntity.StateInfo = "";
            shopViewEntity.SysId = shop.Sysid;
            shopViewEntity.SysImg = ToolServer.GetSysImg(shop.Sysid);
            shopViewEntity.SysName = "蘑菇街小店";
            shopViewEntity.AuthCode = shop.Authcode;
            // The same non-empty guard applies before DecryptTo on the auth code.
            if (!string.IsNullOrEmpty(shopViewEntity.AuthCode))
            {
                shopViewEntity.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AuthCode);
            }

            return this._ShopMGJXDView.ShowViewForEditShop(shopViewEntity);
        }

        public bool AddShop()
        {
            return this._ShopMGJXDView.ShowViewForAddShop();
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;
            // This overrides the view's SysId, name and image with system 44 values before
            // checking. For example, an entity arriving with SysId 20 is checked and saved as 44.
            viewEntity.SysId = 44;
            viewEntity.SysName = "蘑菇街小店";
            viewEntity.SysImg = ToolServer.GetSysImg(44);

            string checkTip = this._ShopMGJXDService.CheckShop(viewEntity);
            // Any non-empty tip stops the save; only the entity goes back to the view.
            if (!string.IsNullOrEmpty(checkTip))
            {
                this._ShopMGJXDView.OnSaveFail(viewEntity);
                return;
            }

            this._ShopMGJXDService.InserOrUpdateShop(viewEntity);

            this._ShopMGJXDView.OnSaveSuc();
        }

        #endregion
    }
}
