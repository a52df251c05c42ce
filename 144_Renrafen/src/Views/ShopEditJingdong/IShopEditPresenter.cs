using Renrafen.ToolBox.Common;

namespace Views.ShopEditJingdong
{
    /// <summary>
    /// The contract of ShopEditDecryptPresenter, as its callers use it.
    /// </summary>
    internal interface IShopEditPresenter : global::ShopEdit.Jingdong.IShopEditPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        bool EditShop(Renrafen.ToolBox.DbEntity.Sys_shop aa);
        void OnSave(ShopConfiguration.ShopConfig s);
    }
}
