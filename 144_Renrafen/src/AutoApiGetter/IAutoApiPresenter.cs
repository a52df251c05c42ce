/*
 * Declares a presenter contract that combines IAccountCheck and IServiceBase and adds its own
 * members: a call, an event and a read-only property.
 */
using System;
using Renrafen.ToolBox.Common;
                                                
namespace AutoApiGetter {
    internal interface IAutoApiPresenter : App.ShopChecking.IAccountCheck, Renrafen.ToolBox.Common.IServiceBase {
        /// <summary>
        /// Takes an account string and a showBrowser flag and returns a ShopConfig; its
        /// MyWebBrowser type matches the WbForAutoGetApi property below.
        /// </summary>
        ShopConfiguration.ShopConfig AutoGetApi(string account, bool showBrowser);
        event System.EventHandler StartAutoGetApi;
        Renrafen.ToolBox.Engine.MyWebBrowser WbForAutoGetApi { get; }
    }
}
