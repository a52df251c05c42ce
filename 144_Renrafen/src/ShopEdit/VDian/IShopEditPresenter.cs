using Renrafen.ToolBox.Common;

namespace ShopEdit.VDian
{
    /// <summary>
    /// The contract of Sys18ShopEditPresenter, as its callers use it.
    /// </summary>
    internal interface IShopEditPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        bool EditShop(Renrafen.ToolBox.DbEntity.Sys_shop shopEntity);
        void OnSave(ShopConfiguration.ShopConfig shop);
    }
}
