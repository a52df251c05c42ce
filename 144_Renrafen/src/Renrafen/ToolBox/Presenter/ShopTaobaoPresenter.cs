/*
 * Runs the dialog for one kind of store. EditShop copies a stored shop into a view entity with the
 * app secret and auth code decrypted. OnSave writes the entry only after the service's check
 * returns nothing. Two browser actions open an application page and a logout-then-authorize page.
 * OnAutoGetApp subscribes once to the service's StartAutoGetApi event, so the view can show the
 * service's browser when the event fires.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Presenter
{
    class ShopTaobaoPresenter : IShopTaobaoPresenter
    {
        IShopTaobaoView _shopTaobaoView = null;
        IShopTaobaoService _shopTaobaoService = null;

        public ShopTaobaoPresenter(IShopTaobaoView shopTaobaoView, IShopTaobaoService shopTaobaoService)
        {
            _shopTaobaoView = shopTaobaoView;
            // Registering on the view lets its handlers call back into this presenter.
            _shopTaobaoView.Presenter = this;
            _shopTaobaoService = shopTaobaoService;
        }
        public bool AddShop()
        {
            return _shopTaobaoView.ShowViewForAddShop();
        }
        /// <summary>
        /// Unlike the other Taobao presenter, SysId is copied from the stored shop. A null shop is
        /// not handled.
        /// </summary>
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // Only non-empty values are decrypted, so an unset secret stays null or empty.
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }
            
            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "淘宝";

            viewEntity.AuthCode = shop.Authcode;
            // The auth code is decrypted on the same condition.
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return _shopTaobaoView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// Null input is ignored. A non-empty check message means no write, and the view receives
        /// the entity through OnSaveFail.
        /// </summary>
        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            string info = _shopTaobaoService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(info))
            {
                _shopTaobaoView.OnSaveFail(viewEntity);
            }
            else
            {
                _shopTaobaoService.InserOrUpdateShop(viewEntity);
                _shopTaobaoView.OnSaveSuc();
            }
        }

        public void OnApplyApp()
        {
            // The base address comes from configuration, and the current user's Sequence is added
            // as the secId parameter before the default browser opens it.
            string url = AppConfig.GetConfig("AppConfig", "Url", "ApplyTaoBaoApi");
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnManualGetApp()
        {
            string url = "http://container.api.taobao.com/container?appkey=";
            string appKey = TaobaoAppInfo.TbAppKey;
            // Any appkey parameter already in the base address is removed first, so the key
            // appears once.
            url = UrlUtil.RemoveParmFromUrl(url, "appkey");
            url = UrlUtil.AddParmToUrl(url, "appkey", appKey);
            // The whole address is appended without encoding as the logout page's redirect value,
            // so the browser logs out first and then goes to the authorization address.
            url = "http://login.taobao.com/member/logout.jhtml?f=top&out=true&redirectURL=" + url;
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// The view's handler is attached only when it should see the browser. The entity comes
        /// straight from AutoGetApi.
        /// </summary>
        public Renrafen.ToolBox.ViewEntity.ShopViewEntity OnAutoGetApp(string shopAcount, bool showAutoGetView)
        {
            if (showAutoGetView)
            {
                // Any earlier handler is removed first, so at most one stays subscribed.
                _shopTaobaoService.StartAutoGetApi -= new EventHandler(_shopTaobaoService_StartAutoGetApi);
                _shopTaobaoService.StartAutoGetApi += new EventHandler(_shopTaobaoService_StartAutoGetApi);
            }

            return _shopTaobaoService.AutoGetApi(shopAcount, showAutoGetView);
        }

        /// <summary>
        /// Fired by the service. It reads WbForAutoGetApi at that moment and passes it to the view
        /// only when it is not null.
        /// </summary>
        private void _shopTaobaoService_StartAutoGetApi(object sender, EventArgs e)
        {
            Renrafen.ToolBox.Engine.MyWebBrowser wb = _shopTaobaoService.WbForAutoGetApi;
            if (wb != null)
            {
                _shopTaobaoView.ShowAutoGetAPI(wb);
            }
        }
    }
}
