using Renrafen.ToolBox.Common;

namespace ShopEdit.Fcc
{
    /// <summary>
    /// The contract of ShopSysId31Presenter, as its callers use it.
    /// </summary>
    internal interface IShopAddPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        bool AddShop();
        bool EditShop(Renrafen.ToolBox.DbEntity.Sys_shop aa);
        void OnSave(ShopConfiguration.ShopConfig s);
    }
}
