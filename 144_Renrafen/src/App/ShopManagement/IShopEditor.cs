/*
 * Presenter contract for shop editing: EditShop takes a Sys_shop and AddShop takes nothing, both
 * returning bool; OnSave takes a ShopConfig.
 */
namespace App.ShopManagement
{
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using ShopConfiguration;

    internal interface IShopEditor : IPresenterBase
    {
        bool EditShop(Sys_shop p0);
        bool AddShop();
        void OnSave(ShopConfig p0);
    }
}
