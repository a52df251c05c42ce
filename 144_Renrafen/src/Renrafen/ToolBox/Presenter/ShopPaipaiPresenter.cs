/*
 * Opens the add or edit dialog for one kind of store. EditShop fills a view entity from the stored
 * shop, decrypting the app secret and auth code when they are present. OnSave writes through the
 * service only when CheckShop reports no problem.
 */
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter
{
    class ShopPaipaiPresenter : IShopPaipaiPresenter
    {
        IShopPaipaiView _shopPaipaiView = null;
        IShopPaipaiService _shopPaipaiService = null;

        public ShopPaipaiPresenter(IShopPaipaiView shopPaipaiView, IShopPaipaiService shopPaipaiService)
        {
            _shopPaipaiView = shopPaipaiView;
            // The view receives this presenter so it can call OnSave later.
            _shopPaipaiView.Presenter = this;
            _shopPaipaiService = shopPaipaiService;
        }
        public bool AddShop()
        {
            return _shopPaipaiView.ShowViewForAddShop();
        }
        /// <summary>
        /// Copies every field, including AwsSecret and AuthCode, and returns the dialog's result. A
        /// null shop is not handled.
        /// </summary>
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // Decryption is skipped for null or empty values, so a missing secret stays empty.
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }

            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "拍拍";

            // The auth code goes through the same non-empty check before it is decrypted.
            viewEntity.AuthCode = shop.Authcode;
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return _shopPaipaiView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// Null input is ignored. An empty or null check message means insert-or-update followed by
        /// OnSaveSuc; otherwise OnSaveFail gets the entity back.
        /// </summary>
        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            string info = _shopPaipaiService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(info))
            {
                _shopPaipaiView.OnSaveFail(viewEntity);
            }
            else
            {
                _shopPaipaiService.InserOrUpdateShop(viewEntity);
                _shopPaipaiView.OnSaveSuc();
            }
        }
    }
}
