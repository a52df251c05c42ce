using Renrafen.ToolBox.Common;

namespace ShopEdit.MgjXd
{
    /// <summary>
    /// The contract of Platform44ShopPresenter, as its callers use it.
    /// </summary>
    internal interface IShopPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        bool EditShop(Renrafen.ToolBox.DbEntity.Sys_shop plugshop);
        bool AddShop();
        void OnSave(ShopConfiguration.ShopConfig shop);
    }
}
