using Renrafen.ToolBox.Common;

namespace Services.Paipai
{
    /// <summary>
    /// The contract of ShopService, as its callers use it.
    /// </summary>
    internal interface IPaipaiService : Renrafen.ToolBox.Common.IServiceBase
    {
        Open.Paipai.Response.ShopCategoryListResponse GetShopCategoryList(Open.Paipai.Request.ShopCategoryListRequest request);
        Open.Paipai.Response.FreightListResponse GetFreightList(Open.Paipai.Request.FreightListRequest request);
        Open.Paipai.Response.GetShopInfoResponse GetShopInfo(Open.Paipai.Request.GetShopInfoRequest request);
    }
}
