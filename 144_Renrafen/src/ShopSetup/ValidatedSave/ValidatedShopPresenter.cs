/*
 * Drives a shop editing view whose Presenter property the constructor points back here. EditShop
 * decrypts the stored app secret and auth code when present, packs the record into a ShopConfig
 * and opens the view; AddShop opens it empty. OnSave checks the shop through the API access
 * object. Some error messages are attached to the shop and reported as failures, while others end
 * the call with no report. A shop that passes is inserted or updated, and success is reported.
 */
using Renrafen.ToolBox.Common;
using System;
using Renrafen.ToolBox.DbEntity;
using ShopConfiguration;

namespace ShopSetup.ValidatedSave
{
    class ValidatedShopPresenter : PddShopContracts.ShopPresenter, App.ShopManagement.IShopEditor, IPresenterBase
    {
        App.ShopCheckingServices.IShopApiAccess apiAccess = null;
        App.ShopEditing.IShopEditView shopView = null;

        public ValidatedShopPresenter(App.ShopEditing.IShopEditView view, App.ShopCheckingServices.IShopApiAccess access)
        {
            apiAccess = null;
            shopView = null;
            shopView = view;
            shopView.Presenter = this;
            apiAccess = access;
        }

        public bool AddShop()
        {
            bool ret = shopView.ShowViewForAddShop();

            return ret;
        }

        /// <summary>
        /// Every field comes from the stored record o, including AwsSecret, SystemId and the logo
        /// for its Sysid. Decryption applies only to non-empty values.
        /// </summary>
        public bool EditShop(Sys_shop o)
        {
            ShopConfig editshop = new ShopConfig();
            editshop.Acount = o.Username;
            editshop.AppKey = o.Appkey;
            editshop.AppSecret = o.Appsecret;
            if (!string.IsNullOrEmpty(editshop.AppSecret))
            {
                editshop.AppSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(editshop.AppSecret);
            }

            editshop.AwsSecret = o.Awssecret;
            editshop.SetRemark(o.Remark);
            editshop.SetTimeout(o.Id);
            editshop.ShopName = o.Name;
            editshop.SetDescription("");
            editshop.SystemId = o.Sysid;
            editshop.SetLogo(Renrafen.ToolBox.Tool.ToolServer.GetSysImg(o.Sysid));
            editshop.SetTitle(Resources2.StringTable.GetText2(26150));

            editshop.AuthCode = o.Authcode;
            if (!string.IsNullOrEmpty(editshop.AuthCode))
            {
                editshop.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(editshop.AuthCode);
            }

            bool ret = shopView.ShowViewForEditShop(editshop);

            return ret;
        }

        //(1) 保存新增店铺
        public void OnSave(ShopConfig shop)
        {
            // A null shop returns without any callback to the view.
            if (null == shop)
            {
                return;
            }

            // The access object is called directly with no cast; an empty or null message means
            // the shop passed.
            string sErrInfo = this.apiAccess.CheckShop(shop);
            if (!string.IsNullOrEmpty(sErrInfo))
            {
                // When the message contains a particular string-table text, the method returns
                // without OnSaveFail, so the view gets neither failure nor success. Any other
                // message is stored on the shop together with a second text and reported as a
                // failure.
                if (sErrInfo.IndexOf(Resources2.StringTable.GetText2(26160)) < 0)
                {
                    shop.SetErrInfo(sErrInfo, Resources2.StringTable.GetText2(26176));
                    shopView.OnSaveFail(shop);
                }
                return;
            }

            this.apiAccess.InserOrUpdateShop(shop);
            shopView.OnSaveSuc();
        }
    }
}
