/*
 * Moves a shop between its stored Sys_shop form and the edit view for one marketplace, and saves
 * what the view returns. EditShop builds a ShopViewEntity, running the app secret and auth code
 * through RijndaelCrypt.DecryptTo, and opens the view in edit mode. The view calls OnSave through
 * the Presenter reference set in the constructor. OnSave checks the entity with the service and
 * inserts or updates it without changing its system fields.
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

    class ShopJingdongPresenter:IShopJingdongPresenter
    {

        private IShopJingdongView _shopJingdongView = null;
        private IShopJingdongService _shopJingdongService = null;

        public ShopJingdongPresenter(IShopJingdongView shopJingdongView, IShopJingdongService shopJingdongService)
        {
            this._shopJingdongView = shopJingdongView;
            // Setting the view's Presenter here is what lets the view call OnSave later.
            this._shopJingdongView.Presenter = this;
            this._shopJingdongService = shopJingdongService;
        }

        #region IShopPresenter 成员

        public bool AddShop()
        {
            return this._shopJingdongView.ShowViewForAddShop();
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;
            shopViewEntity.AppSecret = shop.Appsecret;
            // The empty check keeps DecryptTo from being called on a missing secret; null or empty
            // values reach the view as they are.
            if (!string.IsNullOrEmpty(shopViewEntity.AppSecret))
            {
                shopViewEntity.AppSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AppSecret);
            }
            // The AWS secret is copied as stored, without DecryptTo.
            shopViewEntity.AwsSecret = shop.Awssecret;
            shopViewEntity.Remark = shop.Remark;
            shopViewEntity.ShopId = shop.Id;
            shopViewEntity.ShopName = shop.Name;
            shopViewEntity.StateInfo = "";
            shopViewEntity.SysId = shop.Sysid;
            shopViewEntity.SysImg = ToolServer.GetSysImg(shop.Sysid);
            shopViewEntity.SysName = "京东";
            shopViewEntity.AuthCode = shop.Authcode;
            // The auth code follows the same rule as the app secret: DecryptTo runs only when it
            // is non-empty.
            if (!string.IsNullOrEmpty(shopViewEntity.AuthCode))
            {
                shopViewEntity.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AuthCode);
            }

            return this._shopJingdongView.ShowViewForEditShop(shopViewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;

            // SysId is not stamped in this presenter, so the view's own value is checked and
            // saved. A non-empty tip aborts the save and returns only the entity to the view.
            string checkTip = this._shopJingdongService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(checkTip))
            {
                this._shopJingdongView.OnSaveFail(viewEntity);
                return;
            }

            this._shopJingdongService.InserOrUpdateShop(viewEntity);

            this._shopJingdongView.OnSaveSuc();
        }
        #endregion

    }
}
