/*
 * Thin adapter that hands share-earning item, shop and login-url requests to the injected service
 * and returns its results unchanged.
 */
using SSFXSDK.Request;
using SSFXSDK.Response;
using Renrafen.ToolBox.Business.IService.ToolServer.SSFX;
using Renrafen.ToolBox.Tool;
using SSFXSDK.Request.SSFXItem;
using SSFXSDK.Response.SSFXItem;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.SSFX
{
    /// <summary>
    /// 分享赚接口操作
    /// </summary>
    class APISSFX : IAPISSFX
    {
        IAPISSFXService _service = null;
        public APISSFX(IAPISSFXService service)
        {
            _service = service;
        }
        public ItemGetDataResponse ItemGetData(ItemGetDataRequest request)
        {
            // The public name ItemGetData maps to the service's ItemDataGet. The words are in a
            // different order, so a search for one name will not find the other.
            return _service.ItemDataGet(request);
        }
        public SaveShopResponse SaveShop(SaveShopRequest request)
        {
            return _service.SaveShop(request);
        }
        public CreateItemRelationResponse CreateItemRelation(CreateItemRelationRequest request)
        {
            return _service.CreateItemRelation(request);

        }
        public GetShopListResponse GetShopList(GetShopListRequest request)
        {
            return _service.GetShopList(request);
        }
        public string GetSSFXLoginUrl()
        {
            // Takes no request at all; the url comes entirely from the service.
            return _service.GetSSFXLoginUrl();
        }
    }
}
