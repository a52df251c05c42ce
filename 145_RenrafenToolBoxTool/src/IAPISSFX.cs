/*
 * Declares SSFX distribution calls that take only an SDK request, with no shop id; GetSSFXLoginUrl
 * takes no argument and returns the login address as a plain string.
 */
using SSFXSDK.Request;
using SSFXSDK.Response;
using SSFXSDK.Request.SSFXItem;
using SSFXSDK.Response.SSFXItem;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// SSFX distribution calls.
    /// </summary>
    public interface IAPISSFX
    {
        ItemGetDataResponse ItemGetData(ItemGetDataRequest request);

        SaveShopResponse SaveShop(SaveShopRequest request);

        CreateItemRelationResponse CreateItemRelation(CreateItemRelationRequest request);

        GetShopListResponse GetShopList(GetShopListRequest request);

        string GetSSFXLoginUrl();
    }
}
