/*
 * Runs the add and edit flow for one fixed system's shops. The presenter opens the view via
 * AddShop or EditShop, and the view saves by calling OnSave through the Presenter reference
 * assigned in the constructor. EditShop copies a stored Sys_shop into a ShopViewEntity and runs
 * its app secret and auth code through RijndaelCrypt.DecryptTo. OnSave then forces the system id,
 * name and image before checking and saving.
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

    class ShopMGJPresenter:IShopMGJPresenter
    {


        private IShopMGJView _ShopMGJView = null;
        private IShopMGJService _ShopMGJService = null;

        public ShopMGJPresenter(IShopMGJService service, IShopMGJView view)
        {
            this._ShopMGJView = view;
            // The view reaches OnSave through this reference.
            this._ShopMGJView.Presenter = this;
            this._ShopMGJService = service;
        }

        #region IShopPresenter 成员

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;
            shopViewEntity.AppSecret = shop.Appsecret;
            // Only non-empty secrets are run through DecryptTo; null or empty ones stay as stored.
            if (!string.IsNullOrEmpty(shopViewEntity.AppSecret))
            {
                shopViewEntity.AppSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AppSecret);
            }
            shopViewEntity.Remark = shop.Remark;
            shopViewEntity.ShopId = shop.Id;
            shopViewEntity.ShopName = shop.Name;
            shopViewEntity.StateInfo = "";
            shopViewEntity.SysId = shop.Sysid;
            shopViewEntity.SysImg =ToolServer.GetSysImg( shop.Sysid);
            shopViewEntity.SysName = "蘑菇街小店";
            shopViewEntity.AuthCode = shop.Authcode;
            // The auth code uses the same non-empty guard before DecryptTo.
            if (!string.IsNullOrEmpty(shopViewEntity.AuthCode))
            {
                shopViewEntity.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AuthCode);
            }

            return this._ShopMGJView.ShowViewForEditShop(shopViewEntity);
        }

        public bool AddShop()
        {
            return this._ShopMGJView.ShowViewForAddShop();
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;
            // These three fields are forced to system 20 before CheckShop, so the check and the
            // saved row ignore any SysId from the view. The entity stays modified if the save then
            // fails.
            viewEntity.SysId = 20;
            viewEntity.SysName = "蘑菇街小店";
            viewEntity.SysImg = ToolServer.GetSysImg(20);

            string checkTip = this._ShopMGJService.CheckShop(viewEntity);
            // A non-empty tip counts as failure; the view gets the entity back but not the
            // message.
            if (!string.IsNullOrEmpty(checkTip))
            {
                this._ShopMGJView.OnSaveFail(viewEntity);
                return;
            }

            this._ShopMGJService.InserOrUpdateShop(viewEntity);

            this._ShopMGJView.OnSaveSuc();
        }

        #endregion
    }
}
