/*
 * Drives a shop editing view through its Presenter property, which the constructor sets. EditShop
 * copies a stored Sys_shop into a ShopConfig, decrypting the app secret when present, and opens
 * the view; AddShop opens it empty. OnSave validates the shop through the account validator. It
 * then either tells the view the save failed or writes the shop and reports success.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using ShopConfiguration;

namespace ShopSetup.SimpleSave
{
    class SimpleShopPresenter : ShopBase.ShopPresenterBase, App.ShopManagement.IShopEditor, IPresenterBase
    {
        App.ShopDetailing.IShopEditView shopView = null;
        AccountValidation.IAccountValidator accountValidator = null;

        public SimpleShopPresenter(App.ShopDetailing.IShopEditView view, AccountValidation.IAccountValidator validator)
        {
            shopView = null;
            accountValidator = null;

            shopView = view;
            shopView.Presenter = this;
            accountValidator = validator;
        }

        public bool AddShop()
        {
            return shopView.ShowViewForAddShop();
        }

        /// <summary>
        /// Only the app secret is decrypted, and only when non-empty. AuthCode is never assigned,
        /// so the edit view gets the value a new ShopConfig starts with. AwsSecret is copied as
        /// stored, and SystemId and the logo follow plugshop.Sysid.
        /// </summary>
        public bool EditShop(Sys_shop plugshop)
        {
            ShopConfig editshop = new ShopConfig();
            editshop.Acount = plugshop.Username;
            editshop.AppKey = plugshop.Appkey;
            editshop.AppSecret = plugshop.Appsecret;
            if (!string.IsNullOrEmpty(editshop.AppSecret))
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

            editshop.SetTitle(Resources2.StringTable.GetText2(26198));

            return shopView.ShowViewForEditShop(editshop);
        }

        //(1) 保存新增店铺
        public void OnSave(ShopConfig shop)
        {
            // A null shop ends the call with no notification to the view.
            if (null == shop)
            {
                return;
            }

            // The validator must also implement IAccountCheck, or the cast throws
            // InvalidCastException. A non-empty message blocks the write and triggers OnSaveFail.
            string sErrInfo = ((App.ShopChecking.IAccountCheck)accountValidator).CheckShop(shop);
            if (!string.IsNullOrEmpty(sErrInfo))
            {
                shopView.OnSaveFail(shop);
                return;
            }


            ((App.ShopChecking.IAccountCheck)accountValidator).InserOrUpdateShop(shop);
            shopView.OnSaveSuc();
        }

    }
}
