/*
 * Declares a service with a StartAutoGetApi event, a MyWebBrowser exposed for the automatic fetch,
 * and AutoGetApi. AutoGetApi takes an account and a startup flag and returns a ShopConfig.
 */
using App.ShopChecking;
using App.Taobao.Service;
using ShopAccountContracts;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Resources2;
using TaobaoSession;
using ShopApi;
using ShopAuthorization;
using ShopConfiguration;
using ShopSync;
using System;
using System.Text;
using Top.Api.Request;
using Top.Api.Response;

namespace App.Taobao.Service
{
    /// <summary>
    /// The contract of TaobaoSecretChecker, as its callers use it.
    /// </summary>
    internal interface ITaobaoService : Renrafen.ToolBox.Common.IServiceBase
    {
        event System.EventHandler StartAutoGetApi;
        Renrafen.ToolBox.Engine.MyWebBrowser WbForAutoGetApi { get; }
        ShopConfiguration.ShopConfig AutoGetApi(string acount, bool startup);
    }
}
