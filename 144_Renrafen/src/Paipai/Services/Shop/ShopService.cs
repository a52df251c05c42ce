namespace Paipai.Services.Shop
{
    using global::Services.Paipai;
    using Open.Paipai.Business;
    using Open.Paipai.Request;
    using Open.Paipai.Response;
    using Renrafen.ToolBox.Common;
    using App.Startup;
    using App.ShopDao;


    /// <summary>
    /// The Paipai shop service implementation.
    /// </summary>
    internal class ShopService : IPaipaiService, IServiceBase
    {
        /// <summary>
        /// Kept to match the other services; none of the calls below read from it.
        /// </summary>
        private IShopBaseDataDao shopDao;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="shopDao">The shop dao.</param>
        public ShopService(IShopBaseDataDao shopDao)
        {
            // Runs before any SDK call, even though no shop lookup follows here.
            StartupHook.Initialize();
            this.shopDao = shopDao;
        }

        /// <summary>
        /// Gets the shop category list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public ShopCategoryListResponse GetShopCategoryList(ShopCategoryListRequest request)
        {
            // Shop-level queries take no shop id and always use the default token.
            Shop uni = new Shop();
            return uni.GetShopCategoryList(
           request,
           PaiPaiTokens.ShopTokenCache.CreateDefaultToken());
        }

        /// <summary>
        /// Gets the freight list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public FreightListResponse GetFreightList(FreightListRequest request)
        {
            // Uses the default token; the request is sent as the caller built it.
            Shop uni = new Shop();

            return uni.GetFreightList(
           request,
           PaiPaiTokens.ShopTokenCache.CreateDefaultToken());
        }

        /// <summary>
        /// Gets the shop info.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public GetShopInfoResponse GetShopInfo(GetShopInfoRequest request)
        {
            // Uses the default token; the shop to look up must be named in the request itself.
            Shop uni = new Shop();

            return uni.GetShopInfo(
           request,
           PaiPaiTokens.ShopTokenCache.CreateDefaultToken());
        }
    }
}
