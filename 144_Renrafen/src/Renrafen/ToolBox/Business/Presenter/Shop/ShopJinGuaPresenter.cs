/*
 * Edits shop settings for one fixed system by pairing a shop view with a shop service. EditShop
 * converts a stored Sys_shop into a ShopViewEntity and opens the view in edit mode, and AddShop
 * opens it empty. The view saves by calling OnSave through its Presenter back-reference. OnSave
 * stamps fixed system fields, checks the entity, then inserts or updates it.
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

    class ShopJinGuaPresenter:IShopJinGuaPresenter
    {
        private IShopJinGuaView _shopView;
        private IShopJinGuaService _shopService;

        public ShopJinGuaPresenter(IShopJinGuaView shopView, IShopJinGuaService shopService)
        {
            this._shopView = shopView;
            // The view calls OnSave through this reference.
            this._shopView.Presenter = this;
            this._shopService = shopService;
        }

        #region IShopPresenter 成员

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;
            shopViewEntity.AppSecret = shop.Appsecret;
            // Only a non-empty app secret is run through DecryptTo; a null or empty one is passed
            // on unchanged.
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
            shopViewEntity.SysName = "金瓜商城";
            // Unlike the app secret, the auth code is copied without DecryptTo.
            shopViewEntity.AuthCode = shop.Authcode;

            return this._shopView.ShowViewForEditShop(shopViewEntity);
        }

        public bool AddShop()
        {
            return this._shopView.ShowViewForAddShop();
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;
            // System id 43 and its name and image replace whatever the entity held before the
            // check. As a result, CheckShop and InserOrUpdateShop never see a view-supplied SysId,
            // and the entity stays changed on failure.
            viewEntity.SysId = 43;
            viewEntity.SysName = "金瓜商城";
            viewEntity.SysImg = ToolServer.GetSysImg(43);

            string checkTip = this._shopService.CheckShop(viewEntity);
            // A non-empty tip means the check failed; only the entity goes back to the view.
            if (!string.IsNullOrEmpty(checkTip))
            {
                this._shopView.OnSaveFail(viewEntity);
                return;
            }

            this._shopService.InserOrUpdateShop(viewEntity);

            this._shopView.OnSaveSuc();
        }

        #endregion
    }
}
