/*
 * Declares Paipai shop lookups for categories, freight lists and shop info, each taking only a
 * request and no shopId.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIPaipaiShop
    {
        ShopCategoryListResponse GetShopCategoryList(ShopCategoryListRequest request);

        FreightListResponse GetFreightList(FreightListRequest request);

        GetShopInfoResponse GetShopInfo(GetShopInfoRequest request);
    }
}
