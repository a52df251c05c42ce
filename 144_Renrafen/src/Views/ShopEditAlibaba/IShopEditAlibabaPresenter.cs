using Renrafen.ToolBox.Common;

namespace Views.ShopEditAlibaba
{
    /// <summary>
    /// The contract of ShopEditPresenter, as its callers use it.
    /// </summary>
    internal interface IShopEditAlibabaPresenter : global::ShopEdit.Alibaba.IShopEditPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        bool AddShop();
        bool EditShop(Renrafen.ToolBox.DbEntity.Sys_shop aa);
        void OnSave(ShopConfiguration.ShopConfig s);
    }
}
