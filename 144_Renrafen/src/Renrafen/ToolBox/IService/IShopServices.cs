/*
 * Declares a base shop contract that inserts or updates and checks a ShopViewEntity, and two
 * extensions with identical members that add AutoGetApi, a start event and a MyWebBrowser.
 */
using System;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.IService
{
    interface IShopService : IServiceBase
    {
        void InserOrUpdateShop(ShopViewEntity shop);

        /// <summary>
        /// CheckShop returns a string rather than a bool, so callers receive its result as text.
        /// </summary>
        string CheckShop(ShopViewEntity shop);
    }

    interface IShopTaobaoService : IShopService, IServiceBase
    {
        ShopViewEntity AutoGetApi(string shopAcount, bool showAutoGetView);

        event EventHandler StartAutoGetApi;

        /// <summary>
        /// Get-only, so callers can read the browser instance but cannot replace it through this
        /// interface.
        /// </summary>
        MyWebBrowser WbForAutoGetApi { get; }
    }

    interface IShopAmazonService : IShopService, IServiceBase
    {
        ShopViewEntity AutoGetApi(string shopAcount, bool showAutoGetView);

        event EventHandler StartAutoGetApi;

        MyWebBrowser WbForAutoGetApi { get; }
    }
}
