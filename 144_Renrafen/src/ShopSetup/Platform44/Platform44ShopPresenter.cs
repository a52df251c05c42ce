/*
 * Drives the shop editing view for system id 44. EditShop builds a ShopConfig from a stored
 * Sys_shop, decrypting the app secret and auth code when present, and then shows it. AddShop shows
 * the view empty. The view reaches OnSave through the Presenter property the constructor assigns.
 * OnSave forces id 44 with its title and logo, validates through the shop resolver, and then
 * either reports failure or inserts or updates the shop and reports success.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using ShopConfiguration;

namespace ShopSetup.Platform44
{
    class Platform44ShopPresenter : ShopEdit.MgjXd.IShopPresenter, App.ShopManagement.IShopEditor, IPresenterBase
    {
        MgjXdShopEditContracts.IShopEditView shopView = null;
        ShopResolving.IShopResolver shopResolver = null;

        public Platform44ShopPresenter(ShopResolving.IShopResolver presenter, MgjXdShopEditContracts.IShopEditView view)
        {
            shopView = null;
            shopResolver = null;

            shopView = view;
            shopView.Presenter = this;
            shopResolver = presenter;
        }

        /// <summary>
        /// The edit copy keeps the stored Sysid and the logo for it, and AwsSecret is left out.
        /// Empty or null secrets skip decryption and are passed on as they are.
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

			editshop.SetRemark(plugshop.Remark);
			editshop.SetTimeout(plugshop.Id);
			editshop.ShopName = plugshop.Name;
			editshop.SetDescription("");
			editshop.SystemId = plugshop.Sysid;
			editshop.SetLogo(Renrafen.ToolBox.Tool.ToolServer.GetSysImg(plugshop.Sysid));
			editshop.SetTitle(Resources2.StringTable.GetText2(26056));

			editshop.AuthCode = plugshop.Authcode;
			if (! string.IsNullOrEmpty(editshop.AuthCode))
			{
				editshop.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(editshop.AuthCode);
			}

            return shopView.ShowViewForEditShop(editshop);
        }

        public bool AddShop()
        {
            return shopView.ShowViewForAddShop();
        }

        public void OnSave(ShopConfig shop)
        {
            // Null input is dropped silently, so no callback reaches the view.
            if (null == shop)
            {
                return;
            }

            // Stamped before checking, so the check and the stored row both use id 44 and the
            // matching logo regardless of what the view sent.
            shop.SystemId = 44;
            shop.SetTitle(Resources2.StringTable.GetText2(26056));
            shop.SetLogo(Renrafen.ToolBox.Tool.ToolServer.GetSysImg(44));

            // Requires the resolver to implement IAccountCheck too, or an InvalidCastException is
            // thrown. A non-empty error message ends the save before InserOrUpdateShop runs.
            string sErrInfo = ((App.ShopChecking.IAccountCheck)shopResolver).CheckShop(shop);
            if (!string.IsNullOrEmpty(sErrInfo))
            {
                shopView.OnSaveFail(shop);
                return;
            }


            ((App.ShopChecking.IAccountCheck)shopResolver).InserOrUpdateShop(shop);
            shopView.OnSaveSuc();
        }
    }
}
