/*
 * Connects a shop edit view with its service for a single fixed system. The view is opened for
 * adding or editing, and its save callback lands in OnSave. OnSave stamps the fixed system id,
 * name and image onto the entity, checks it, and then inserts or updates it. EditShop copies the
 * stored Sys_shop fields directly, with no decrypt step for the app secret or auth code.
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

    class ShopFCCPresenter:IShopFCCPresenter
    {


        private IShopFCCView _ShopFCCView = null;
        private IShopFCCService _ShopFCCService = null;

        public ShopFCCPresenter(IShopFCCService service, IShopFCCView view)
        {
            this._ShopFCCView = view;
            // The view calls OnSave through this reference, so it must be set before the view can
            // save.
            this._ShopFCCView.Presenter = this;
            this._ShopFCCService = service;
        }

        #region IShopPresenter 成员

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;
            shopViewEntity.AppSecret = shop.Appsecret;
            shopViewEntity.Remark = shop.Remark;
            shopViewEntity.ShopId = shop.Id;
            shopViewEntity.ShopName = shop.Name;
            shopViewEntity.StateInfo = "";
            shopViewEntity.SysId = shop.Sysid;
            shopViewEntity.SysImg = ToolServer.GetSysImg(shop.Sysid);
            shopViewEntity.SysName = "非常采购";
            // The auth code and app secret stay exactly as stored; this presenter applies no
            // DecryptTo.
            shopViewEntity.AuthCode = shop.Authcode;

            return this._ShopFCCView.ShowViewForEditShop(shopViewEntity);
        }

        public bool AddShop()
        {
            return this._ShopFCCView.ShowViewForAddShop();
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;
            // This overwrites whatever the view supplied, so CheckShop and InserOrUpdateShop
            // always see system 31 with its matching name and image. The caller's entity keeps
            // these changes even when the check then fails and it is handed to OnSaveFail.
            viewEntity.SysId = 31;
            viewEntity.SysName = "非常采购";
            viewEntity.SysImg = ToolServer.GetSysImg(31);

            string checkTip = this._ShopFCCService.CheckShop(viewEntity);
            // A non-empty tip is treated as failure, and only the entity is returned to the view,
            // not the tip text.
            if (!string.IsNullOrEmpty(checkTip))
            {
                this._ShopFCCView.OnSaveFail(viewEntity);
                return;
            }

            this._ShopFCCService.InserOrUpdateShop(viewEntity);

            this._ShopFCCView.OnSaveSuc();
        }

        #endregion
    }
}
