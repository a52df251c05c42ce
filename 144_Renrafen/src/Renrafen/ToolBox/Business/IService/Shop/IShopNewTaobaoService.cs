using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.ViewEntity;
using Top.Api.Response;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 淘宝店铺服务接口
    /// </summary>
    interface IShopNewTaobaoService : IShopService, IServiceBase
    {
        /// <summary>
        /// 自动获取API
        /// </summary>
        /// <param name="shopAcount"></param>
        /// <param name="showAutoGetView"></param>
        /// <returns></returns>
        ShopViewEntity AutoGetApi(string shopAcount, bool showAutoGetView);

        /// <summary>
        /// 开始自动获取API
        /// </summary>
        event EventHandler StartAutoGetApi;

        /// <summary>
        /// 自动获取API所用的浏览器
        /// </summary>
        MyWebBrowser WbForAutoGetApi { get; }

        /// <summary>
        /// 依据店铺名获取淘宝用户信息
        /// </summary>
        /// <param name="shopName"></param>
        /// <returns></returns>
        TaoBaoUserInfoViewEntity GetTaobaoUserInfoByName(string shopName);

        /// <summary>
        /// 获取订购到期时间
        /// </summary>
        /// <param name="shopName"></param>
        /// <returns></returns>
        VasSubscribeGetResponse GetFxgjEndTime(string shopName);
    }
}
