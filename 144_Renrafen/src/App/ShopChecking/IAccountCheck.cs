/*
 * Service contract that stores a ShopConfig and checks it, returning a string result.
 */
namespace App.ShopChecking
{
    using Renrafen.ToolBox.Common;
    using ShopConfiguration;

    internal interface IAccountCheck : IServiceBase
    {
        void InserOrUpdateShop(ShopConfig p0);
        string CheckShop(ShopConfig p0);
    }
}
