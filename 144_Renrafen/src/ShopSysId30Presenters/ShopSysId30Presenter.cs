/*
 * Presenter for platform 30 shops. EditShop copies a stored Sys_shop record into a ShopConfig and
 * opens the edit view. OnSave stamps the returned config with system id 30, a fixed title and that
 * platform's logo, checks it with the model, and saves it only when the check returns no message.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using App.ShopChecking;
using App.ShopManagement;
using ShopConfiguration;
using Views.ShopEditHuiM;
using ShopInspection;
/*---------------------------------
 功能：网店管理(微店网店)
 时间：2015-06-01 14:33:41
---------------------------------*/
namespace ShopSysId30Presenters
{
    class ShopSysId30Presenter : IShopEditHuiMPresenter, IShopEditor, IPresenterBase
    {
        private IShopEditHuiMView mView;
        private IShopInspector mModel;

        //构造函数1:应用系统调用生产管理
        public ShopSysId30Presenter(IShopInspector o, IShopEditHuiMView aa)
        {
            // This constructor takes the model first and the view second, the reverse of the
            // view-first presenters; passing the arguments in the wrong order does not compile
            // only if the two interfaces differ.
            mView = null;
            mModel = null;
            mView = aa;
            mView.Presenter = this;
            mModel = o;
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
            // AppSecret and AuthCode are copied as stored, with no decryption step.
            vv.AppSecret = aa.Appsecret;
            vv.SetRemark(aa.Remark);
            vv.SetTimeout(aa.Id);
            vv.ShopName = aa.Name;
            vv.SetDescription("");
            vv.SystemId = aa.Sysid;
            vv.SetLogo(ToolServer.GetSysImg(aa.Sysid));
            vv.SetTitle("微店");
            vv.AuthCode = aa.Authcode;
            return mView.ShowViewForEditShop(vv);

        }

        //保存
        public void OnSave(ShopConfig s)
        {
            if (s == null) return;
            // The platform fields are overwritten before the check, so whatever system id, title
            // or logo the view returns, checking and persisting see platform 30.
            s.SystemId = 30;
            s.SetTitle("微店");
            s.SetLogo(ToolServer.GetSysImg(30));
            // The model must implement IAccountCheck, or this cast throws. A failed check sends
            // the config back to the view and stops the save.
            var msg = ((IAccountCheck)mModel).CheckShop(s);
            if (!string.IsNullOrEmpty(msg))
            {
                mView.OnSaveFail(s); return;
            }
            ((IAccountCheck)mModel).InserOrUpdateShop(s);//更新到应用平台
            mView.OnSaveSuc();

        }


    }
}
