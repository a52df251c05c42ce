using Renrafen.ToolBox.Common;

namespace ShopEdit.Mgj
{
    /// <summary>
    /// The contract of Platform20ShopPresenter, as its callers use it.
    /// </summary>
    internal interface IShopEditPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        bool EditShop(Renrafen.ToolBox.DbEntity.Sys_shop plugshop);
        void OnSave(ShopConfiguration.ShopConfig shop);
    }
}
