/*
 * Handles adding and editing a shop for one shop system, passing data between a view and a
 * service. The constructor registers this object as the view's presenter, so the view calls back
 * into OnSave and the app-getting handlers. EditShop turns a stored Sys_shop into a ShopConfig
 * with decrypted secrets for the view. OnSave checks that config through the service and stores it
 * only if the check passes. OnApplyApp and OnManualGetApp open a browser page, while OnAutoGetApp
 * delegates to the service and, in auto mode, relays the service's browser control to the view.
 */
using App.AppGetting;
using App.ShopChecking;
using App.ShopManagement;
using AutoApiGetter;
using ServiceCredentials;
using ShopConfiguration;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;
using Views.SortPresenter;
using System;

namespace ShopEditPresenters
{
    /// <summary>
    /// 蘑菇街店铺的增 改 presenter
    /// </summary>
    internal class ShopEditPresenter : ISortPresenter, IShopEditor, IPresenterBase
    {
        
        #region 成员

        /// <summary>
        /// View that shows the add and edit dialogs and receives the save outcome; it holds this
        /// presenter as its Presenter.
        /// </summary>
        ISortPresenterView ShopEditViewInterFace;
        /// <summary>
        /// Used for credential fetching and, through IAccountCheck, for checking and saving; OnSave
        /// converts it to IAccountCheck implicitly, so IAutoApiPresenter must inherit that
        /// interface.
        /// </summary>
        IAutoApiPresenter SysShopService;//系统Service

        #endregion

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="view"></param>
        /// <param name="serv"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShopEditPresenter(ISortPresenterView view, IAutoApiPresenter serv)
        {
			ShopEditViewInterFace = null;
			SysShopService = null;

			ShopEditViewInterFace = view;
            // Gives the view its back-reference, so its save and app-getting actions reach this
            // presenter.
            ShopEditViewInterFace.Presenter = this;
            SysShopService = serv;
        }

        #endregion
        
        #region 添加店铺

        /// <summary>
        /// 显示添加店铺view
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool AddShop()
        {
            //返回dialogresult是否成功
            return ShopEditViewInterFace.ShowViewForAddShop();
        }

        #endregion

        #region 编辑店铺

        /// <summary>
        /// 显示编辑view
        /// </summary>
        /// <param name="entity"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool EditShop(Sys_shop entity)
        {
            // Copies the stored record field by field into the model the view edits; the bool
            // returned is whatever the edit view reports.
            ShopConfig model = new ShopConfig();
            model.Acount = entity.Username;
            model.AppKey = entity.Appkey;
            model.AppSecret = entity.Appsecret;
            // A secret is decrypted only when non-empty, so a null or empty AppSecret reaches the
            // view unchanged; AuthCode below follows the same rule.
            if (!string.IsNullOrEmpty(model.AppSecret))
            {
                model.AppSecret = RijndaelCrypt.DecryptTo(model.AppSecret);
            }
            model.AwsSecret = entity.Awssecret;
            model.SetRemark(entity.Remark);
            model.SetTimeout(entity.Id);
            model.ShopName = entity.Name;
            model.SetDescription("");
            model.SystemId = entity.Sysid;
            model.SetLogo(ToolServer.GetSysImg(entity.Sysid));
            model.SetTitle("蘑菇街 探密 后台  http://tongmi.mogujie.com");
            model.AuthCode = entity.Authcode;
            if (!string.IsNullOrEmpty(model.AuthCode))
            {
                model.AuthCode = RijndaelCrypt.DecryptTo(model.AuthCode);
            }

            return ShopEditViewInterFace.ShowViewForEditShop(model);
        }

        #endregion
        
        #region 保存

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="shop"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void OnSave(ShopConfig shop)
        {

            // A null config returns at once, and the view gets neither OnSaveFail nor OnSaveSuc.
            if (shop == null) { return; }


            #region 验证操

            //商店信息验证
            IAccountCheck conreteShopser = SysShopService;
            string checkStr = conreteShopser.CheckShop(shop);

            // Any non-empty text from CheckShop counts as failure; the view gets the shop back but
            // not the message, and nothing is stored.
            if (!string.IsNullOrEmpty(checkStr))
            {
                ShopEditViewInterFace.OnSaveFail(shop);
                return;
            }

            #endregion
            
            // Reached only after a clean check, so the success callback always follows a store.
            conreteShopser.InserOrUpdateShop(shop);
            ShopEditViewInterFace.OnSaveSuc();
        }
        #endregion
        
        #region 申请应
        /// <summary>
        /// 自动为用户生成App
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void OnApplyApp()
        {
            // The base address is read from configuration under this key, with the literal as
            // fallback; the current user's Sequence is then attached as userIdentify.
            string url = AppConfig.GetConfig("Common_MogujieAppUrl", "Default", "http://signup.shop-tools.example/api/mogujiegetapi.ashx");
            url = UrlUtil.AddParmToUrl(url, "userIdentify", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        #endregion

        #region 手动获取应

        /// <summary>
        /// 手动获取应用
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void OnManualGetApp()
        {
            string url = "http://tongmi.mogujie.com/app/sandbox";
            string itkey = ServiceConfig.GetDecodedKey();
            // Removing client_id first keeps a single client_id, taken from the decoded service
            // key.
            url = UrlUtil.RemoveParmFromUrl(url, "client_id");
            url = UrlUtil.AddParmToUrl(url, "client_id", itkey);
            // The built address is appended as it stands after url= of a second page, and that
            // page is what opens.
            url = "http://open.tools-gateway.example:81/ComporentGetApiAapt/mogujielogin.aspx?name=&url=" + url;
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 自动获取AppKey AppSecret
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShopConfig OnAutoGetApp(string account, bool autoMode)
        {
            if (autoMode)
            {
                // The browser callback is hooked up only in auto mode, once however often this is
                // called. Manual mode gets the result straight from AutoGetApi.
                SysShopService.StartAutoGetApi -= new EventHandler(OnStartAutoGetApi);
                SysShopService.StartAutoGetApi += new EventHandler(OnStartAutoGetApi);
            }
            // Both modes return the ShopConfig that AutoGetApi produces for the account.
            return SysShopService.AutoGetApi(account, autoMode);
        }

        /// <summary>
        /// 自动获取回调事件
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnStartAutoGetApi(object obj, EventArgs e)
        {
            // The service exposes its browser control here; if it is null, the view is not called.
            MyWebBrowser bro = SysShopService.WbForAutoGetApi;
            if (bro != null)
            {
                ShopEditViewInterFace.ShowAutoGetAPI(bro);
            }
        }
        #endregion
    }
}
