/*
 * Declares shop-level Paipai calls for categories, freight lists and shop info; each takes only
 * its request object and no shopId.
 */
using Renrafen.ToolBox.Common;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    interface IAPIPaipaiShopService : IServiceBase
    {
        ShopCategoryListResponse GetShopCategoryList(ShopCategoryListRequest request);

        FreightListResponse GetFreightList(FreightListRequest request);

        GetShopInfoResponse GetShopInfo(GetShopInfoRequest request);
    }
}
