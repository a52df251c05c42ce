using Renrafen.ToolBox.Common;
using SSFXSDK.Request.SSFXItem;
using SSFXSDK.Response.SSFXItem;
namespace Renrafen.ToolBox.Business.IService.ToolServer.SSFX
{
    /// <summary>
    /// Calls to the SSFX service. Unlike the sibling platform services, none of these calls take a
    /// shop id or partner, so any shop context must travel inside the request.
    /// </summary>
    interface IAPISSFXService : IServiceBase
    {
        /// <summary>
        /// 获取宝贝的信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ItemGetDataResponse ItemDataGet(ItemGetDataRequest request);

        /// <summary>
        /// 保存店铺
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        SaveShopResponse SaveShop(SaveShopRequest request);

        /// <summary>
        /// 保存宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        CreateItemRelationResponse CreateItemRelation(CreateItemRelationRequest request);

        /// <summary>
        /// 获取店铺列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        GetShopListResponse GetShopList(GetShopListRequest request);

        /// <summary>
        /// 获取登录地址
        /// </summary>
        /// <returns></returns>
        string GetSSFXLoginUrl();
    }
}
