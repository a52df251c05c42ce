namespace Paipai.Services.Spu
{
    using Open.Paipai.Business;
    using Open.Paipai.Request;
    using Open.Paipai.Response;
    using Renrafen.ToolBox.Common;
    using App.Startup;
    using App.ShopDao;
    using SpuServices;


    /// <summary>
    /// The Paipai standard product service implementation.
    /// </summary>
    internal class SpuService : ISpuService, IServiceBase
    {
        /// <summary>
        /// Kept for consistency; the catalogue calls below never read a stored shop.
        /// </summary>
        private IShopBaseDataDao shopDao;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="shopDao">The shop dao.</param>
        public SpuService(IShopBaseDataDao shopDao)
        {
            // Runs before any SDK call, as in the other services.
            StartupHook.Initialize();
            this.shopDao = shopDao;
        }

        /// <summary>
        /// 获取标准商品库信息
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public GetSpuResponse GetSpu(GetSpuRequest request)
        {
            // Catalogue lookups use the default token and are not tied to any seller.
            Spu spu = new Spu();
            return spu.GetSpu(
            request,
            PaiPaiTokens.ShopTokenCache.CreateDefaultToken());
        }

        /// <summary>
        /// 标准商品库匹配
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(FindSpuListBySpuInfoRequest request)
        {
            // Matching against the standard catalogue uses the default token and no seller number.
            Spu spu = new Spu();

            return spu.FindSpuListBySpuInfo(
            request,
            PaiPaiTokens.ShopTokenCache.CreateDefaultToken());
        }
    }
}
