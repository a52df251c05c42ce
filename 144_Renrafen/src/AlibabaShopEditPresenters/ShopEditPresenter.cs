/*
 * Presenter that links a shop-edit view with a validation model for one kind of shop account. The
 * constructor registers itself on the view. AddShop opens an empty form; EditShop first turns a
 * stored Sys_shop record into a ShopConfig, decrypting its secrets, and then opens the form with
 * it. The view later hands the edited config back through OnSave, which checks it with the model,
 * persists it only if the check passes, and then reports success or failure to the view.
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
using Views.ShopEditAlibaba;
using ShopValidation;
/*---------------------------------
 功能：网店管理(淘宝网店)
 时间：2015-06-01 14:33:41
---------------------------------*/
namespace AlibabaShopEditPresenters
{
    class ShopEditPresenter : IShopEditAlibabaPresenter, IShopEditor, IPresenterBase
    {
        private IShopEditAlibabaView mView;
        private IShopValidator mModel;

        //构造函数1:应用系统调用生产管理
        public ShopEditPresenter(IShopEditAlibabaView o, IShopValidator aa)
        {
            mView = null;
            mModel = null;
            mView = o;
            // Setting the view's Presenter here lets the view call OnSave; the constructor does
            // this before any caller can reach AddShop or EditShop.
            mView.Presenter = this;
            mModel = aa;
        }
        #region 添加网店
        //添加网店
        public bool AddShop()
        {
            return mView.ShowViewForAddShop();
        }
        #endregion
        #region 修改网店
        //修改网店
        public bool EditShop(Sys_shop aa)
        {
            var vv = new ShopConfig();
            vv.Acount = aa.Username;
            vv.AppKey = aa.Appkey;
            vv.AppSecret = aa.Appsecret;
            // Decryption runs only for a non-empty stored value, so a null or empty secret reaches
            // the view unchanged. AwsSecret below is copied as stored, without decryption.
            if (!string.IsNullOrEmpty(vv.AppSecret))
            {
                vv.AppSecret = RijndaelCrypt.DecryptTo(vv.AppSecret);
            }
            vv.AwsSecret = aa.Awssecret;
            vv.SetRemark(aa.Remark);
            // SetTimeout receives the record's Id; the form's description is cleared and its title
            // is a fixed string.
            vv.SetTimeout(aa.Id);
            vv.ShopName = aa.Name;
            vv.SetDescription("");
            vv.SystemId = aa.Sysid;
            vv.SetLogo(ToolServer.GetSysImg(aa.Sysid));
            vv.SetTitle("淘宝(供分销)");
            vv.AuthCode = aa.Authcode;
            if (!string.IsNullOrEmpty(vv.AuthCode))
            {
                vv.AuthCode = RijndaelCrypt.DecryptTo(vv.AuthCode);
            }
            return mView.ShowViewForEditShop(vv);

        }
        #endregion
        #region 保存
        //保存
        public void OnSave(ShopConfig s)
        {
            if (s == null) return;
            // The model must also implement IAccountCheck, or this cast throws
            // InvalidCastException. A non-empty message means the check failed: the view gets the
            // same config back and nothing is persisted.
            var msg = ((IAccountCheck)mModel).CheckShop(s);
            if (!string.IsNullOrEmpty(msg))
            {
                mView.OnSaveFail(s); return;
            }
            ((IAccountCheck)mModel).InserOrUpdateShop(s);//更新到应用平台
            mView.OnSaveSuc();

        }
        #endregion




    }
}
