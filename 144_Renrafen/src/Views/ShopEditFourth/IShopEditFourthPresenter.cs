using Renrafen.ToolBox.Common;

namespace Views.ShopEditFourth
{
    /// <summary>
    /// The contract of ShopSysId30Presenter, as its callers use it.
    /// </summary>
    internal interface IShopEditFourthPresenter : global::ShopEdit.HuiM.IShopEditFourthPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        bool AddShop();
        bool EditShop(Renrafen.ToolBox.DbEntity.Sys_shop aa);
        void OnSave(ShopConfiguration.ShopConfig s);
    }
}
