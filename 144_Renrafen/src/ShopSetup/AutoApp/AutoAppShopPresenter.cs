/*
 * Drives a shop setup view backed by the injected ITaobaoService. AddShop opens the view empty.
 * EditShop first builds a ShopConfig from a stored Sys_shop, with its app secret and auth code
 * decrypted, and then opens the view. The view calls back into OnSave, OnApplyApp, OnManualGetApp
 * and OnAutoGetApp through the Presenter property that the constructor assigns. OnSave checks the
 * shop through the service, then either reports failure or saves it and reports success.
 * OnAutoGetApp can subscribe to the service's StartAutoGetApi event so that the browser the
 * service holds is handed to the view when it starts.
 */
using System;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Controls;
using Autofac;
using Renrafen.ToolBox.Engine;
using ShopConfiguration;

namespace ShopSetup.AutoApp
{
    class AutoAppShopPresenter : Presenters.AppGet.IAppGetPresenter, App.ShopManagement.IShopEditor, IPresenterBase
    { 
        ShopApiView.IShopApiView apiView = null;
        App.Taobao.Service.ITaobaoService taobaoService = null;

        /// <summary>
        /// Links the view back to this presenter, so the view must not be null; every later call
        /// from the view reaches this object through that Presenter property.
        /// </summary>
        public AutoAppShopPresenter(ShopApiView.IShopApiView view, App.Taobao.Service.ITaobaoService service)
        {
            apiView = null;
            taobaoService = null;

            apiView = view;
            apiView.Presenter = this;
            taobaoService = service;
        }

        public bool AddShop()
        {
            return apiView.ShowViewForAddShop();
        }

        /// <summary>
        /// Copies the stored record into a fresh ShopConfig for the edit view. The secret and auth
        /// code are decrypted only when non-empty, so null or empty values pass through unchanged.
        /// The result is whatever ShowViewForEditShop returns.
        /// </summary>
        public bool EditShop(Sys_shop plugshop)
        {
            ShopConfig editshop	= new ShopConfig();
			editshop.Acount =  plugshop.Username;
			editshop.AppKey = plugshop.Appkey;
			editshop.AppSecret = plugshop.Appsecret;
			if ( !string.IsNullOrEmpty(editshop.AppSecret))
			{
			    editshop.AppSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(editshop.AppSecret);
			}
			
			editshop.AwsSecret = plugshop.Awssecret;
			editshop.SetRemark(plugshop.Remark);
			editshop.SetTimeout(plugshop.Id);
			editshop.ShopName = plugshop.Name;
			editshop.SetDescription("");
			// SystemId is fixed to 1 whatever plugshop.Sysid holds, while the logo on the next
			// line is still looked up with plugshop.Sysid.
			editshop.SystemId = 1;
			editshop.SetLogo(Renrafen.ToolBox.Tool.ToolServer.GetSysImg(plugshop.Sysid));
			editshop.SetTitle(Resources2.StringTable.GetText2(26070));
			
			editshop.AuthCode = plugshop.Authcode;
			if (! string.IsNullOrEmpty(editshop.AuthCode))
			{
				editshop.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(editshop.AuthCode);
			}

            return apiView.ShowViewForEditShop(editshop);
        }

        //(1) 保存新增店铺
        public void OnSave(ShopConfig shop)
        {
            // A null shop is ignored without telling the view, so neither OnSaveFail nor OnSaveSuc
            // is called.
            if (null == shop)
            {
                return;
            }
            
            // The service object must also implement IAccountCheck, or this cast throws
            // InvalidCastException. Any non-empty message from CheckShop counts as failure and
            // stops before the shop is written.
            string sErrInfo = ((App.ShopChecking.IAccountCheck)taobaoService).CheckShop(shop);
            if (!string.IsNullOrEmpty(sErrInfo))
            {
                apiView.OnSaveFail(shop);
                return;
            }


            ((App.ShopChecking.IAccountCheck)taobaoService).InserOrUpdateShop(shop);
            apiView.OnSaveSuc();
        }

        public void OnApplyApp()
        {

            // The configured address gets the current login user's Sequence appended as a
            // parameter before it is opened in the default browser.
            string url = AppConfig.GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(8778), Resources2.StringTable.GetText2(26078));
            url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(23764), Renrafen.ToolBox.Common.CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public bool OnManualGetApp(string uri)
        {
            // Both session flags are cleared first. The value returned below is sccess as it
            // stands once the browser call returns, so it stays false unless something sets it
            // during that call.
            TaobaoSession.SessionFlags.IsLoopLoad = false;
            TaobaoSession.SessionFlags.sccess = false;

            string timestamp = TaobaoSession.SessionFlags.createTimestamp();
            string nonstr = TaobaoSession.SessionFlags.GenerateNumber();
            string sign = TaobaoSession.SessionFlags.createSign();

            // The uri argument is replaced: the opened address is the timestamp, the random
            // number, a string-table text and the signature joined in that order.
            uri = timestamp + nonstr + Resources2.StringTable.GetText2(26110) + sign;

            UrlUtil.OpenUrlUseDefaultBrowser(uri);

            return TaobaoSession.SessionFlags.sccess;
        }

        public ShopConfig OnAutoGetApp(string uri, bool hasTakeLoginUi)
        {
            // The handler is removed before it is added, so repeated calls with hasTakeLoginUi set
            // keep a single subscription.
            if (hasTakeLoginUi)
            {
                taobaoService.StartAutoGetApi -= new EventHandler(OnStartAutoGetApi);
                taobaoService.StartAutoGetApi += new EventHandler(OnStartAutoGetApi);
            }

            // With hasTakeLoginUi false no subscription is added here; the ShopConfig comes
            // straight from the service's AutoGetApi.
            return taobaoService.AutoGetApi(uri,hasTakeLoginUi);
        }

        /// <summary>
        /// 自动获取授权时 ，启动MyWeb 后 ，由果窗体没有现实 ，那么显示窗体 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnStartAutoGetApi(object sender, EventArgs e)
		{
			// Only a non-null browser from the service is passed to the view; otherwise the event
			// is ignored.
			MyWebBrowser webo = taobaoService.WbForAutoGetApi;
			if (webo != null)
			{
                apiView.ShowAutoGetAPI(webo);
			}
		}

    }

}
