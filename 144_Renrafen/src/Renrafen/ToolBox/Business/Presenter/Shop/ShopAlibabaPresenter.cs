/*
 * Mediates between one marketplace's shop edit view and its shop service. AddShop and EditShop
 * open the view in add or edit mode, and the view calls back into OnSave, which checks the entity
 * through the service before inserting or updating it. The constructor registers itself as the
 * view's Presenter, and the view needs that reference before it can save. EditShop maps a stored
 * Sys_shop row into a ShopViewEntity, running the app secret and auth code through
 * RijndaelCrypt.DecryptTo and copying the other fields as stored.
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

    class ShopAlibabaPresenter:IShopAlibabaPresenter
    {

        private IShopAlibabaView _shopAlibabaView = null;
        private IShopAlibabaService _shopAlibabaService = null;

        public ShopAlibabaPresenter(IShopAlibabaView shopAlibabaView, IShopAlibabaService shopAlibabaService)
        {
            this._shopAlibabaView = shopAlibabaView;
            // This back-reference is how the view reaches OnSave; a null view throws a
            // NullReferenceException at this line.
            this._shopAlibabaView.Presenter = this;
            this._shopAlibabaService = shopAlibabaService;
        }

        #region IShopPresenter 成员

        public bool AddShop()
        {
            return this._shopAlibabaView.ShowViewForAddShop();
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;
            shopViewEntity.AppSecret = shop.Appsecret;
            // Only non-empty values go through DecryptTo, so a null or empty secret reaches the
            // view unchanged.
            if (!string.IsNullOrEmpty(shopViewEntity.AppSecret))
            {
                shopViewEntity.AppSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AppSecret);
            }
            // The AWS secret is copied as stored, with no DecryptTo step, unlike the app secret
            // and auth code.
            shopViewEntity.AwsSecret = shop.Awssecret;
            shopViewEntity.Remark = shop.Remark;
            shopViewEntity.ShopId = shop.Id;
            shopViewEntity.ShopName = shop.Name;
            shopViewEntity.StateInfo = "";
            shopViewEntity.SysId = shop.Sysid;
            shopViewEntity.SysImg = ToolServer.GetSysImg(shop.Sysid);
            shopViewEntity.SysName = "阿里巴巴";
            shopViewEntity.AuthCode = shop.Authcode;
            if (!string.IsNullOrEmpty(shopViewEntity.AuthCode))
            {
                shopViewEntity.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AuthCode);
            }


            return this._shopAlibabaView.ShowViewForEditShop(shopViewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;

            // CheckShop returns a message, and any non-empty text counts as a failure. The view
            // gets only the entity back, not the message. SysId is not overwritten in this
            // presenter, so the value the view supplied is what gets checked and saved.
            string checkTip = this._shopAlibabaService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(checkTip))
            {
                this._shopAlibabaView.OnSaveFail(viewEntity);
                return;
            }

            this._shopAlibabaService.InserOrUpdateShop(viewEntity);

            this._shopAlibabaView.OnSaveSuc();
        }

        #endregion
    }
}
