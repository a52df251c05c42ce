/*
 * Declares a service contract over IServiceBase for SSFXSDK item calls: item data, shop save, item
 * relation and shop list. Unlike the other platform services here, its requests are passed without
 * a shopId.
 */
using Renrafen.ToolBox.Common;
using SSFXSDK.Request.SSFXItem;
using SSFXSDK.Response.SSFXItem;
                                                
namespace SsfxApiContracts {
    internal interface ISsfxApiService : Renrafen.ToolBox.Common.IServiceBase {
        SSFXSDK.Response.SSFXItem.ItemGetDataResponse ItemDataGet(SSFXSDK.Request.SSFXItem.ItemGetDataRequest request);
        SSFXSDK.Response.SSFXItem.SaveShopResponse SaveShop(SSFXSDK.Request.SSFXItem.SaveShopRequest request);
        SSFXSDK.Response.SSFXItem.CreateItemRelationResponse CreateItemRelation(SSFXSDK.Request.SSFXItem.CreateItemRelationRequest request);
        SSFXSDK.Response.SSFXItem.GetShopListResponse GetShopList(SSFXSDK.Request.SSFXItem.GetShopListRequest request);
        /// <summary>
        /// Takes no arguments and returns a string.
        /// </summary>
        string GetSSFXLoginUrl();
    }
}
