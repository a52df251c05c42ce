/*
 * Lets the user add or edit one kind of store. EditShop copies a stored shop into a view entity
 * with its app secret and auth code decrypted. OnSave forces the system id, name and image to
 * fixed values, then writes the entry through the service only if its check returns no message.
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

    class ShopVDianPresenter : IShopVDianPresenter
    {
        IShopVDianView _ShopVDianView = null;
        IShopVDianService _ShopVDianService = null;

        /// <summary>
        /// The parameters come service first, then view, which is the reverse of the other shop
        /// presenters, so callers must pass them in this order.
        /// </summary>
        public ShopVDianPresenter(IShopVDianService service,IShopVDianView view)
        {
            _ShopVDianView = view;
            _ShopVDianView.Presenter = this;
            _ShopVDianService = service;
        }

        /// <summary>
        /// AwsSecret is not copied here, so the dialog gets that field empty for this kind of
        /// store.
        /// </summary>
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // Null or empty secrets are not passed to DecryptTo.
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }

            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "口袋购物微店";

            viewEntity.AuthCode = shop.Authcode;
            // The auth code is decrypted only when it is present.
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return _ShopVDianView.ShowViewForEditShop(viewEntity);
        }

        public bool AddShop()
        {
            return _ShopVDianView.ShowViewForAddShop();
        }

        /// <summary>
        /// A null entity returns with no callback.
        /// </summary>
        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            // SysId, name and image are fixed before the check, so the saved row uses id 18
            // whatever the view supplied.
            viewEntity.SysId = 18;
            viewEntity.SysName = "口袋购物微店";
            viewEntity.SysImg = ToolServer.GetSysImg(18);

            // A non-empty message blocks the write, and OnSaveFail returns the entity to the view.
            string info = _ShopVDianService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(info))
            {
                _ShopVDianView.OnSaveFail(viewEntity);
            }
            else
            {
                _ShopVDianService.InserOrUpdateShop(viewEntity);
                _ShopVDianView.OnSaveSuc();
            }
        }
    }
}
