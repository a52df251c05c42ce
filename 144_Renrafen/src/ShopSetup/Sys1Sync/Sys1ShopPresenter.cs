/*
 * Drives a shop editing view through the Presenter property assigned in the constructor. EditShop
 * turns a stored Sys_shop into a ShopConfig, decrypting the app secret and auth code when they are
 * non-empty, and opens the view; AddShop opens it empty. OnSave runs the checker's CheckShop. On
 * any error message it calls OnSaveFail; otherwise it inserts or updates the shop and calls
 * OnSaveSuc.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using ShopConfiguration;

namespace ShopSetup.Sys1Sync
{
    class Sys1ShopPresenter : ShopEdit.Paipai.IShopEditPresenter, App.ShopManagement.IShopEditor, IPresenterBase
    {
        ShopEdit.Paipai.IShopEditView shopView = null;
        PaipaiCheck.IPaipaiChecker paipaiChecker = null;

        public Sys1ShopPresenter(ShopEdit.Paipai.IShopEditView view, PaipaiCheck.IPaipaiChecker checker)
        {
            shopView = null;
            paipaiChecker = null;

            shopView = view;
            shopView.Presenter = this;
            paipaiChecker = checker;
        }

        public bool AddShop()
        {
            return shopView.ShowViewForAddShop();
        }

        /// <summary>
        /// All fields come from the stored record, including AwsSecret, SystemId and the logo for
        /// Sysid. Decryption is skipped for null or empty values, which are passed on unchanged.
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
			editshop.SystemId = plugshop.Sysid;
			editshop.SetLogo(Renrafen.ToolBox.Tool.ToolServer.GetSysImg(plugshop.Sysid));
			editshop.SetTitle(Resources2.StringTable.GetText2(26142));
			
			editshop.AuthCode = plugshop.Authcode;
			if (! string.IsNullOrEmpty(editshop.AuthCode))
			{
				editshop.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(editshop.AuthCode);
			}

            return shopView.ShowViewForEditShop(editshop);
        }

        //(1) 保存新增店铺
        public void OnSave(ShopConfig shop)
        {
            // Null input returns silently, and neither view callback runs.
            if (null == shop)
            {
                return;
            }
            
            // The checker has to implement IAccountCheck as well, or this cast throws
            // InvalidCastException. A non-empty message stops the save.
            string sErrInfo = ((App.ShopChecking.IAccountCheck)paipaiChecker).CheckShop(shop);
            if (!string.IsNullOrEmpty(sErrInfo))
            {
                shopView.OnSaveFail(shop);
                return;
            }


            ((App.ShopChecking.IAccountCheck)paipaiChecker).InserOrUpdateShop(shop);
            shopView.OnSaveSuc();
        }

    }
}
