using Renrafen.ToolBox.Common;

namespace Views.ShopEditHuiM
{
    /// <summary>
    /// The contract of ShopSysId30Presenter, as its callers use it.
    /// </summary>
    internal interface IShopEditHuiMPresenter : global::ShopEdit.HuiM.IShopEditPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        bool AddShop();
        bool EditShop(Renrafen.ToolBox.DbEntity.Sys_shop aa);
        void OnSave(ShopConfiguration.ShopConfig s);
    }
}
