/*
 * Drives the add/edit dialog for one kind of store. EditShop copies a stored Sys_shop into a
 * ShopViewEntity, decrypting the app secret and auth code, and OnSave asks the service to check
 * the entry before it inserts or updates it. OnApplyApp and OnManualGetApp open a browser.
 * OnManualGetApp first resets and sets static flags on NewTaobaoAppInfo from a subscription
 * deadline. OnAutoGetApp passes the service's StartAutoGetApi event on, so the view can show the
 * browser the service holds.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.Service.Cache;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

    class ShopNewTaobaoPresenter : IShopNewTaobaoPresenter
    {
        /// <summary>
        /// Both collaborators come from the constructor and are never reassigned, so every method
        /// works against the same view and service.
        /// </summary>
        IShopNewTaobaoView _shopNewTaobaoView = null;
        IShopNewTaobaoService _shopNewTaobaoService = null;

        public ShopNewTaobaoPresenter(IShopNewTaobaoView shopNewTaobaoView, IShopNewTaobaoService shopNewTaobaoService)
        {
            _shopNewTaobaoView = shopNewTaobaoView;
            // The presenter registers itself on the view here, so the view can reach it as soon as
            // construction ends.
            _shopNewTaobaoView.Presenter = this;
            _shopNewTaobaoService = shopNewTaobaoService;
        }
        public bool AddShop()
        {
            return _shopNewTaobaoView.ShowViewForAddShop();
        }
        /// <summary>
        /// shop is read field by field with no null check. The method returns whatever the edit
        /// dialog returns.
        /// </summary>
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // Only non-empty values are decrypted; null or empty stays as it is and is not passed
            // to DecryptTo.
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }

            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            // SysId is fixed at 1 here rather than copied from shop.Sysid, while SysImg still
            // comes from shop.Sysid, so the two can differ.
            viewEntity.SysId = 1;
            viewEntity.SysImg = ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "淘宝";

            viewEntity.AuthCode = shop.Authcode;
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return _shopNewTaobaoView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// A null entity is ignored. A non-empty message from CheckShop means nothing is written,
        /// and the view gets the entity back through OnSaveFail. A null or empty message leads to
        /// insert-or-update and then OnSaveSuc.
        /// </summary>
        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            string info = _shopNewTaobaoService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(info))
            {
                _shopNewTaobaoView.OnSaveFail(viewEntity);
            }
            else
            {
                _shopNewTaobaoService.InserOrUpdateShop(viewEntity);
                _shopNewTaobaoView.OnSaveSuc();
            }
        }

        public void OnApplyApp()
        {
            string url = AppConfig.GetConfig("AppConfig", "Url", "ApplyTaoBaoApi");
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public bool OnManualGetApp(string shopName)
        {
            // Both static flags are cleared on every call, so a result from an earlier shop never
            // carries over, even when shopName is empty and no lookup runs.
            NewTaobaoAppInfo._inTbsandbox = false;
            NewTaobaoAppInfo._isFXGJ = false;
            if (!string.IsNullOrEmpty(shopName))
            {
                Top.Api.Response.VasSubscribeGetResponse resp = _shopNewTaobaoService.GetFxgjEndTime(shopName);
                if (resp != null && resp.ArticleUserSubscribes != null && resp.ArticleUserSubscribes.Count > 0)
                {
                    // Only the first subscription is checked. Because the test is >=, a deadline
                    // exactly equal to TaobaoTime still sets the flag.
                    DateTime endTime = DataConvert.ToDateTime(resp.ArticleUserSubscribes[0].Deadline);
                    if (endTime >= ToolServer.Taobao.TaobaoTime)
                    {
                        NewTaobaoAppInfo._isFXGJ = true;
                    }
                }
            }

            string url = NewTaobaoAppInfo.Top_Auth_Url;
            string appKey = NewTaobaoAppInfo.TbAppKey;
            string appreurl = NewTaobaoAppInfo.Tb_Redirect_Url;
            // The key and redirect value are joined by plain string concatenation with no
            // encoding, so the key lands directly at the end of Top_Auth_Url.
            url = url + appKey + "&redirect_uri=" + appreurl;
            UrlUtil.OpenUrlUseDefaultBrowser(url);

            // The browser opens in either case; the return value reports only whether the
            // subscription check passed.
            return NewTaobaoAppInfo._isFXGJ;
        }

        /// <summary>
        /// The handler is wired only when the view is to show the browser. The entity returned
        /// comes straight from AutoGetApi.
        /// </summary>
        public ShopViewEntity OnAutoGetApp(string shopAcount, bool showAutoGetView)
        {
            if (showAutoGetView)
            {
                // The handler is removed before it is added, so repeated calls with showAutoGetView
                // true keep a single subscription.
                _shopNewTaobaoService.StartAutoGetApi -= new EventHandler(_shopTaobaoService_StartAutoGetApi);
                _shopNewTaobaoService.StartAutoGetApi += new EventHandler(_shopTaobaoService_StartAutoGetApi);
            }

            return _shopNewTaobaoService.AutoGetApi(shopAcount, showAutoGetView);
        }

        /// <summary>
        /// Runs when the service raises StartAutoGetApi. It reads WbForAutoGetApi at that moment
        /// and shows it only if it is not null.
        /// </summary>
        private void _shopTaobaoService_StartAutoGetApi(object sender, EventArgs e)
        {
            Renrafen.ToolBox.Engine.MyWebBrowser wb = _shopNewTaobaoService.WbForAutoGetApi;
            if (wb != null)
            {
                _shopNewTaobaoView.ShowAutoGetAPI(wb);
            }
        }
    }
}
