/*
 * Presenter contract that adds automatic and manual API getting to IShopEditor's shop add, edit
 * and save calls.
 */
namespace App.ApiGetting
{
    using Renrafen.ToolBox.Common;
    using App.ShopManagement;
    using ShopConfiguration;

    internal interface IApiGetterPresenter : IShopEditor, IPresenterBase
    {
        ShopConfig OnAutoGetApi(string p0);
        void OnManualGetApi();
    }
}
