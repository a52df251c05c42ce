/*
 * Loads a stored shop into the edit dialog, decrypting the app secret and auth code when they are
 * present. OnSave stamps a fixed display name and image onto the entity and then saves it through
 * the service, but only if the service's check returns no message.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

    /// <summary>
    /// Presenter for the QuaveZa store dialog; it maps stored shops to the view and saves validated
    /// entries.
    /// </summary>
    class ShopQuaveZaPresenter : IShopQuaveZaPresenter
    {
        IShopQuaveZaView _shopQuaveZaView = null;
        IShopQuaveZaService _shopQuaveZaService = null;

        public ShopQuaveZaPresenter(IShopQuaveZaView shopQuaveZaView, IShopQuaveZaService shopQuaveZaService)
        {
            _shopQuaveZaView = shopQuaveZaView;
            // Registering on the view lets it call OnSave after this constructor returns.
            _shopQuaveZaView.Presenter = this;
            _shopQuaveZaService = shopQuaveZaService;
        }
        public bool AddShop()
        {
            return _shopQuaveZaView.ShowViewForAddShop();
        }
        /// <summary>
        /// Builds a fresh entity on each call and returns the dialog's result. A null shop would
        /// fail on the first field read.
        /// </summary>
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // Empty values skip DecryptTo, so a shop without a stored secret shows an empty field.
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
            viewEntity.SysImg = ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "有赞";

            // The auth code follows the same rule: it is decrypted only when it is present.
            viewEntity.AuthCode = shop.Authcode;
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return _shopQuaveZaView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// A null entity is ignored with no view callback.
        /// </summary>
        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            // Name and image are overwritten before the check, so the saved entity carries these
            // values whatever the dialog set. The image uses the fixed id 22, while SysId is left
            // as the view set it.
            viewEntity.SysName = "有赞";
            viewEntity.SysImg = ToolServer.GetSysImg(22);

            // A non-empty message means no write; the view gets the entity back through
            // OnSaveFail.
            string info = _shopQuaveZaService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(info))
            {
                _shopQuaveZaView.OnSaveFail(viewEntity);
            }
            else
            {
                _shopQuaveZaService.InserOrUpdateShop(viewEntity);
                _shopQuaveZaView.OnSaveSuc();
            }
        }
    }
}
