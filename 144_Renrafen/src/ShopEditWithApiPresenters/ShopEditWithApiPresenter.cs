/*
 * Presenter for a shop whose API keys can be filled in automatically or fetched by hand. AddShop
 * and EditShop open the view; EditShop decrypts AppSecret and AwsSecret when they are present.
 * OnSave checks the config and persists it before reporting to the view. OnAutoGetApi runs an
 * upload presenter to obtain the key data and returns a new ShopConfig holding it, without saving
 * anything. OnManualGetApi instead opens a help page in the default browser for the current user.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using App.ApiGetting;
using App.Browser.Service;
using App.ShopChecking;
using App.ShopManagement;
using ShopConfiguration;
using UploadEngine;
using Views.ApiGetter;
/*---------------------------------
 功能：网店管理(1688跨境网店)
 时间：2018-05-28 19:05:46
---------------------------------*/
namespace ShopEditWithApiPresenters
{
    class ShopEditWithApiPresenter : IApiGetterPresenter, IShopEditor, IPresenterBase
    {
        private IApiGetterView mView;
        private IAutoApiService mModel;

        //构造函数1:应用系统调用生产管理
        public ShopEditWithApiPresenter(IApiGetterView o, IAutoApiService aa)
        {
            mView = null;
            mModel = null;
            mView = o;
            mView.Presenter = this;
            mModel = aa;
        }


        //添加网店
        public bool AddShop()
        {
            return mView.ShowViewForAddShop();
        }

        //修改网店
        public bool EditShop(Sys_shop aa)
        {
            var vv = new ShopConfig();
            vv.Acount = aa.Username;
            vv.AppKey = aa.Appkey;
            vv.AppSecret = aa.Appsecret;
            if (!string.IsNullOrEmpty(vv.AppSecret))
            {
                vv.AppSecret = RijndaelCrypt.DecryptTo(vv.AppSecret);
            }
            vv.AwsSecret = aa.Awssecret;
            // Unlike AppSecret, this AwsSecret is also stored encrypted here and is decrypted only
            // when non-empty. No AuthCode is copied for this shop type.
            if (!string.IsNullOrEmpty(vv.AwsSecret))
            {
                vv.AwsSecret = RijndaelCrypt.DecryptTo(vv.AwsSecret);
            }
            vv.SetRemark(aa.Remark);
            vv.SetTimeout(aa.Id);
            vv.ShopName = aa.Name;
            vv.SetDescription("");
            vv.SystemId = aa.Sysid;
            vv.SetLogo(ToolServer.GetSysImg(aa.Sysid));
            vv.SetTitle("1688批发网");

            return mView.ShowViewForEditShop(vv);

        }

        //保存
        public void OnSave(ShopConfig s)
        {
            if (s == null) return;
            // If the model does not implement IAccountCheck, the cast throws. A non-empty message
            // stops the save and returns the config to the view.
            var msg = ((IAccountCheck)mModel).CheckShop(s);
            if (!string.IsNullOrEmpty(msg))
            {
                mView.OnSaveFail(s); return;
            }
            ((IAccountCheck)mModel).InserOrUpdateShop(s);//更新到应用平台
            mView.OnSaveSuc();

        }
        #region 自动获取接口
        //自动获取网店接口及授权码
        public ShopConfig OnAutoGetApi(string shopNickFilter)
        {
            // The upload presenter is resolved at call time and started synchronously; its
            // returned data supplies the key values read below by name.
            var presenter = ObjectGetter.GetPresenter<IUploadPresenter>();
            var constData = presenter.Start(ContentTypeEnum.ShopFxAuth, 5);

            // The returned config carries only the account and the three keys. The caller decides
            // whether to show it or save it through OnSave.
            var view = new ShopConfig();
            view.Acount = shopNickFilter;
            view.AppKey = constData.GetString("appkey");
            view.AppSecret = constData.GetString("appsecret");
            view.AwsSecret = constData.GetString("awssecret");
            return view;
        }
        void IShopModelBase_Protocol_AddShop(object sender, EventArgs e)
        {
            // The view is asked to show the automatic-fetch browser only when the model exposes
            // one; a null browser leaves the view untouched.
            var wb = mModel.WbForAutoGetApi;
            if (wb != null)
            {
                mView.ShowAutoGetAPI(wb);
            }
        }
        //手动获取网店接口及授权码
        public void OnManualGetApi()
        {
            var url = "http://help.example/help/FxGetAPI.aspx";

            // The current login user's Sequence is appended as the "seq" query parameter before
            // the page opens in the default browser.
            url = UrlUtil.AddParmToUrl(url, "seq", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        #endregion

    }
}
