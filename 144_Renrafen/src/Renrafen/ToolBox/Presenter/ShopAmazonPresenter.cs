/*
 * Runs the add and edit flow for one marketplace's shop settings. The view opens via AddShop or
 * EditShop and calls OnSave, which checks the entity through the service before inserting or
 * updating it. EditShop runs both the app secret and the AWS secret through
 * RijndaelCrypt.DecryptTo and leaves AuthCode unset. Two further paths help fill in keys:
 * OnAutoGetApi takes them from the result of an upload-online presenter, and OnManualGetApi opens
 * a help page with the user's secId appended.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    class ShopAmazonPresenter : IShopAmazonPresenter
    {
        private IShopAmazonView _shopAmazonView = null;
        private IShopAmazonService _shopAmazonService = null;

        public ShopAmazonPresenter(IShopAmazonView shopAmazonView, IShopAmazonService shopAmazonService)
        {
            this._shopAmazonView = shopAmazonView;
            // The view calls OnSave, OnAutoGetApi and OnManualGetApi through this reference.
            this._shopAmazonView.Presenter = this;
            this._shopAmazonService = shopAmazonService;
        }

        #region IShopPresenter 成员

        public bool AddShop()
        {
            return this._shopAmazonView.ShowViewForAddShop();
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;

            shopViewEntity.AppSecret = shop.Appsecret;
            // Only a non-empty app secret goes through DecryptTo; null or empty stays as stored.
            if (!string.IsNullOrEmpty(shopViewEntity.AppSecret))
            {
                shopViewEntity.AppSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AppSecret);
            }
            shopViewEntity.AwsSecret = shop.Awssecret;
            // The AWS secret follows the same non-empty rule before DecryptTo.
            if (!string.IsNullOrEmpty(shopViewEntity.AwsSecret))
            {
                shopViewEntity.AwsSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AwsSecret);
            }
            shopViewEntity.Remark = shop.Remark;
            shopViewEntity.ShopId = shop.Id;
            shopViewEntity.ShopName = shop.Name;
            shopViewEntity.StateInfo = "";
            shopViewEntity.SysId = shop.Sysid;
            shopViewEntity.SysImg = Tool.ToolServer.GetSysImg(shop.Sysid);
            shopViewEntity.SysName = "亚马逊中国";

            return this._shopAmazonView.ShowViewForEditShop(shopViewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;

            // SysId is not stamped here, so the view's value is used. A non-empty tip aborts the
            // save, and only the entity is returned to the view.
            string checkTip = this._shopAmazonService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(checkTip))
            {
                this._shopAmazonView.OnSaveFail(viewEntity);
                return;
            }

            this._shopAmazonService.InserOrUpdateShop(viewEntity);

            this._shopAmazonView.OnSaveSuc();
        }

        #endregion

        public ShopViewEntity OnAutoGetApi(string shopAcount)
        {
            // The upload-online presenter is obtained through ObjectGetter at call time rather
            // than being injected into this class.
            var presenter = ObjectGetter.GetPresenter<IUploadOnlinePresenter>();
            // Start runs with the Shop_Api content type and the argument 5. Its result then
            // supplies the keys by name.
            var p = presenter.Start(Renrafen.ToolBox.Engine.ContentTypeEnum.Shop_Api, 5);
            // Only the account and the three keys are filled in; fields such as ShopId and SysId
            // keep their defaults in the returned entity.
            return new ShopViewEntity
            {
                Acount = shopAcount,
                AppKey = p.GetString("AppKey"),
                AppSecret = p.GetString("AppSecret"),
                AwsSecret = p.GetString("AwsSecret")
            };
        }

        //
        // 内部方法
        //
        /// <summary>
        /// 开始自动获取API,事件函数
        /// </summary>
        private void _shopAmazonService_StartAutoGetApi(object sender, EventArgs e)
        {
            // The browser comes from the service, and when it is null nothing is shown.
            Renrafen.ToolBox.Engine.MyWebBrowser wb = _shopAmazonService.WbForAutoGetApi;
            if (wb != null)
            {
                this._shopAmazonView.ShowAutoGetAPI(wb);
            }
        }
        //
        // 内部方法
        //

        public void OnManualGetApi()
        {
            var url = "http://www.help-site.example/Help.aspx?id=1306";
            // The fixed help address gets the current user's Sequence appended as secId before it
            // opens in the default browser.
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
    }
}
