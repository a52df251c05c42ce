/*
 * Handles adding and editing shops for one fixed system. The presenter opens the view, and the
 * view calls OnSave back through the Presenter reference set in the constructor. OnSave forces the
 * system id, name and image to fixed values, checks the entity with the service, and then inserts
 * or updates it. EditShop builds the view entity from a stored Sys_shop row, copying every field
 * as stored.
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

    class ShopHuiMaiPresenter:IShopHuiMaiPresenter
    {


        private IShopHuiMaiView _ShopHuiMaiView = null;
        private IShopHuiMaiService _ShopHuiMaiService = null;

        public ShopHuiMaiPresenter(IShopHuiMaiService service,IShopHuiMaiView view)
        {
            this._ShopHuiMaiView = view;
            // Without this assignment the view would have no way to reach OnSave.
            this._ShopHuiMaiView.Presenter = this;
            this._ShopHuiMaiService = service;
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
            shopViewEntity.SysName = "慧麦";
            // Both the auth code and the app secret are passed to the view as stored, with no
            // DecryptTo call.
            shopViewEntity.AuthCode =shop.Authcode;

            return this._ShopHuiMaiView.ShowViewForEditShop(shopViewEntity);
        }

        public bool AddShop()
        {
            return this._ShopHuiMaiView.ShowViewForAddShop();
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;
            // These values are set before CheckShop, so both the check and the saved row use
            // system 30, whatever the view entered. The caller's object is mutated, including when
            // the save then fails.
            viewEntity.SysId = 30;
            viewEntity.SysName = "慧麦";
            viewEntity.SysImg =ToolServer.GetSysImg(30); 

            string checkTip = this._ShopHuiMaiService.CheckShop(viewEntity);
            // Any non-empty message from CheckShop stops the save; the view receives the entity
            // but not the message.
            if (!string.IsNullOrEmpty(checkTip))
            {
                this._ShopHuiMaiView.OnSaveFail(viewEntity);
                return;
            }

            this._ShopHuiMaiService.InserOrUpdateShop(viewEntity);

            this._ShopHuiMaiView.OnSaveSuc();
        }

        #endregion
    }
}
