using Renrafen.ToolBox.Common;

namespace ShopEdit.Paipai
{
    /// <summary>
    /// The contract of Sys1ShopPresenter, as its callers use it.
    /// </summary>
    internal interface IShopEditPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        bool EditShop(Renrafen.ToolBox.DbEntity.Sys_shop plugshop);
        void OnSave(ShopConfiguration.ShopConfig shop);
    }
}
