/*
 * Implements Renrafen.ToolBox.Tool.IAPIPaipaiShop as a pass-through over
 * Services.Paipai.IPaipaiService, covering shop categories, freight lists and shop info. None of
 * the three methods takes a shop id: each hands only its request object to the inner service and
 * returns the response unchanged.
 */
namespace PaipaiShops
{
    internal class PaipaiShopService : Renrafen.ToolBox.Tool.IAPIPaipaiShop
    {
        private Services.Paipai.IPaipaiService paipaiService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PaipaiShopService(Services.Paipai.IPaipaiService service)
        {
            this.paipaiService = null;
            this.paipaiService = service;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.ShopCategoryListResponse GetShopCategoryList(Open.Paipai.Request.ShopCategoryListRequest request)
        {
            // The service field is read without a null check, so constructing with null only fails
            // once one of these methods is called.
            return this.paipaiService.GetShopCategoryList(request);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.FreightListResponse GetFreightList(Open.Paipai.Request.FreightListRequest request)
        {
            return this.paipaiService.GetFreightList(request);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.GetShopInfoResponse GetShopInfo(Open.Paipai.Request.GetShopInfoRequest request)
        {
            return this.paipaiService.GetShopInfo(request);
        }
    }
}
