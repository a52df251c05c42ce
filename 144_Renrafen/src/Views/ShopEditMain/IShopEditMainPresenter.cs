using Renrafen.ToolBox.Common;

namespace Views.ShopEditMain
{
    /// <summary>
    /// The contract of ShopEditPresenter, as its callers use it.
    /// </summary>
    internal interface IShopEditMainPresenter : global::ShopEdit.Alibaba.IShopEditMainPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        bool AddShop();
        bool EditShop(Renrafen.ToolBox.DbEntity.Sys_shop aa);
        void OnSave(ShopConfiguration.ShopConfig s);
    }
}
