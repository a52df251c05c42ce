/*
 * Drives the shop editing view for system id 20. EditShop converts a stored Sys_shop into a
 * ShopConfig with a decrypted app secret and auth code, then opens the view. AddShop opens the
 * view empty. The view calls OnSave back through the Presenter property set in the constructor.
 * OnSave stamps the shop with id 20 and its title and logo, checks it through the shop fetcher,
 * and either reports failure or saves it and reports success.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using ShopConfiguration;

namespace ShopSetup.Platform20
{
    class Platform20ShopPresenter : ShopEdit.Mgj.IShopEditPresenter, App.ShopManagement.IShopEditor, IPresenterBase
    {
        ShopManagement.IShopEditView shopView = null;
        ShopFetching.IShopFetcher shopFetcher = null;

        public Platform20ShopPresenter(ShopFetching.IShopFetcher presenter, ShopManagement.IShopEditView view)
        {
            shopView = null;
            shopFetcher = null;

            shopView = view;
            shopView.Presenter = this;
            shopFetcher = presenter;
        }

        /// <summary>
        /// EditShop keeps plugshop.Sysid as the SystemId and uses that id for the logo, and
        /// AwsSecret is not copied. Decryption runs only on non-empty secret and auth code values.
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
            // A null shop returns at once, and the view hears nothing.
            if (null == shop)
            {
                return;
            }

            // Id, title and logo are overwritten before the check, so both CheckShop and the saved
            // record see system id 20 whatever the view supplied.
            shop.SystemId = 20;
            shop.SetTitle(Resources2.StringTable.GetText2(26056));
            shop.SetLogo(Renrafen.ToolBox.Tool.ToolServer.GetSysImg(20));

            // The fetcher must also implement IAccountCheck, or the cast throws
            // InvalidCastException. A non-empty message means failure, and the shop is not
            // written.
            string sErrInfo = ((App.ShopChecking.IAccountCheck)shopFetcher).CheckShop(shop);
            if (!string.IsNullOrEmpty(sErrInfo))
            {
                shopView.OnSaveFail(shop);
                return;
            }


            ((App.ShopChecking.IAccountCheck)shopFetcher).InserOrUpdateShop(shop);
            shopView.OnSaveSuc();
        }
    }
}
