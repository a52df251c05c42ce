/*
 * Presenter for platform 43 shops. EditShop builds a ShopConfig from a stored Sys_shop record,
 * decrypting AppSecret but not AuthCode, and opens the edit view. OnSave forces the config to
 * system id 43 with its fixed title and logo, checks it with the record model, and persists it
 * only when the check returns no message. After either outcome it reports back to the view.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.GlobalConfigMap;
using App.ShopChecking;
using App.ShopManagement;
using ShopConfiguration;
using Views.ShopEditJinGua;
using ShopRecords;

/*---------------------------------
 功能：网店管理(星选-S2B网店)
 时间：2020-06-24 17:30:44
---------------------------------*/
namespace ShopSysId43Presenters
{
    class ShopSysId43Presenter : IShopEditJinGuaPresenter, IShopEditor, IPresenterBase
    {
        //当前使用的视图
        private IShopEditJinGuaView mView;
        //当前使用的模型
        private IShopRecord mModel;

        //构造函数1:应用系统调用生产管理
        public ShopSysId43Presenter(IShopEditJinGuaView o, IShopRecord aa)
        {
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
            // Decryption is skipped for a null or empty stored secret. No AwsSecret is copied for
            // this platform.
            if (!string.IsNullOrEmpty(vv.AppSecret))
            {
                vv.AppSecret = RijndaelCrypt.DecryptTo(vv.AppSecret);
            }
            vv.SetRemark(aa.Remark);
            vv.SetTimeout(aa.Id);
            vv.ShopName = aa.Name;
            vv.SetDescription("");
            vv.SystemId = aa.Sysid;
            vv.SetLogo(ToolServer.GetSysImg(aa.Sysid));
            vv.SetTitle("星选-S2B(供分销)");
            // AuthCode is passed through as stored, unlike AppSecret above.
            vv.AuthCode = aa.Authcode;

            return mView.ShowViewForEditShop(vv);

        }

        //保存
        public void OnSave(ShopConfig s)
        {
            if (s == null) return;
            // Overwriting the system id, title and logo before the check means a config from the
            // view is validated and saved as platform 43 whatever it held.
            s.SystemId = 43;
            s.SetTitle("星选-S2B(供分销)");
            s.SetLogo(ToolServer.GetSysImg(43));
            // The model must implement IAccountCheck, or this cast throws. A non-empty message
            // returns the config through OnSaveFail and nothing is saved.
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
