/*
 * Redeclares CheckShop with IAccountCheck's exact signature, so this member hides the inherited
 * one for callers typed as this interface.
 */
namespace App.ShopCheckingServices
{
    using App.ShopChecking;
    using Renrafen.ToolBox.Common;
    using ShopConfiguration;

    internal interface IShopApiAccess : IAccountCheck, IServiceBase
    {
        string CheckShop(ShopConfig p0);
    }
}
