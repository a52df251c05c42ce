namespace Paipai.Services.Evaluation
{
    using Open.Paipai.Business;
    using Open.Paipai.Request;
    using Open.Paipai.Response;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using App.Startup;
    using App.PaipaiEvaluation;
    using App.ShopDao;


    /// <summary>
    /// The Paipai evaluation service implementation.
    /// </summary>
    internal class EvaluationService : IEvaluationService, IServiceBase
    {
        /// <summary>
        /// The shop record supplies both the seller number and the token for the evaluation call.
        /// </summary>
        private IShopBaseDataDao shopDao;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="shopDao">The shop dao.</param>
        public EvaluationService(IShopBaseDataDao shopDao)
        {
            // Runs before the first SDK call, as in the other services.
            StartupHook.Initialize();
            this.shopDao = shopDao;
        }

        /// <summary>
        /// Gets the deal evaluation.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public EvaluateDealResponse GetDealDetail(EvaluateDealRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            // The stored username, read as a number, replaces the caller's seller number before
            // the evaluation request goes out.
            request.SellerUin = DataConvert.ToLong(shop.Username);
            Evaluation evaluation = new Evaluation();
            return evaluation.GetDealDetail(
            request,
            PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }
    }
}
