/*
 * Forwards Paipai shop queries for category lists, freight lists and shop info to the injected
 * shop service and returns its responses untouched. Unlike the picture and user adapters, these
 * methods take no shop id parameter.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍Api操作商铺相关接口
    /// </summary>
    class APIPaipaiShop : IAPIPaipaiShop
    {
        IAPIPaipaiShopService _service = null;
        public APIPaipaiShop(IAPIPaipaiShopService service)
        {
            _service = service;
        }
        public ShopCategoryListResponse GetShopCategoryList(ShopCategoryListRequest request)
        {
            return _service.GetShopCategoryList(request);
        }
        public FreightListResponse GetFreightList(FreightListRequest request)
        {
            return _service.GetFreightList(request);
        }
        public GetShopInfoResponse GetShopInfo(GetShopInfoRequest request)
        {
            return _service.GetShopInfo(request);
        }
    }
}
