/*
 * Lets the user add a store or edit a stored one in a dialog. EditShop copies a Sys_shop into a
 * view entity and decrypts its app secret. OnSave writes the entry only after the service's check
 * returns no message.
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

    class ShopQQPresenter : IShopQQPresenter
    {
        IShopQQView _shopQQView = null;
        IShopQQService _shopQQService = null;

        public ShopQQPresenter(IShopQQView shopQQView, IShopQQService shopQQService)
        {
            _shopQQView = shopQQView;
            // Setting the view's Presenter here lets the view call OnSave once it is constructed.
            _shopQQView.Presenter = this;
            _shopQQService = shopQQService;
        }
        public bool AddShop()
        {
            return _shopQQView.ShowViewForAddShop();
        }
        /// <summary>
        /// Unlike the other presenters, this mapping copies no AuthCode. The shop argument must be
        /// non-null.
        /// </summary>
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // A null or empty secret is left unchanged instead of being decrypted.
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }

            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            // SysId is taken from the stored shop, and SysName is a fixed display label.
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "QQ网购";

            return _shopQQView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// A null entity returns at once. Any non-empty check message blocks the write and sends
        /// the entity back through OnSaveFail.
        /// </summary>
        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            string info = _shopQQService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(info))
            {
                _shopQQView.OnSaveFail(viewEntity);
            }
            else
            {
                _shopQQService.InserOrUpdateShop(viewEntity);
                _shopQQView.OnSaveSuc();
            }
        }
    }
}
