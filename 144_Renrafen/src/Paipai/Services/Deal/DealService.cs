namespace Paipai.Services.Deal
{
    using PaipaiDealApi;
    using Open.Paipai.Business;
    using Open.Paipai.Request;
    using Open.Paipai.Response;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using App.Startup;
    using App.ShopDao;
    
    
    /// <summary>
    /// The Paipai deal service implementation.
    /// </summary>
    internal class DealService : IPaipaiDealService, IServiceBase
    {
        /// <summary>
        /// Every call in this class reads the shop through this DAO; it is the only source of the
        /// seller account number and the token.
        /// </summary>
        private IShopBaseDataDao shopDao;
        
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="shopDao">The shop dao.</param>
        public DealService(IShopBaseDataDao shopDao)
        {
            // Runs before any call can reach the SDK, and runs again each time a service of this
            // kind is built.
            StartupHook.Initialize();
            this.shopDao = shopDao;
        }
        
        /// <summary>
        /// Gets the deal.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public DealDetailResponse GetDealDetail(DealDetailRequest request, int shopId)
        {
            // No null check follows, so a shop id with no stored shop fails on the next line
            // rather than being sent.
            Sys_shop shop = shopDao.GetShopById(shopId);
            // The seller account number always comes from the stored shop's username and
            // overwrites any value the caller put in the request.
            request.SellerUin = DataConvert.ToLong(shop.Username);
            Deal deal = new Deal();
            // The token is looked up per call from the same shop record, so the account number and
            // token always belong to one shop.
            return deal.GetDealDetail(
            request, 
            PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }
        
        /// <summary>
        /// Searches the seller's deal list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public SellerSearchDealListResponse SellerSearchDealList(SellerSearchDealListRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            // Same rule as the detail call: the stored username, read as a number, replaces the
            // caller's seller number.
            request.SellerUin = DataConvert.ToLong(shop.Username);
            Deal deal = new Deal();
            return deal.SellerSearchDealList(
            request, 
            PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }
        
        /// <summary>
        /// Gets the seller get leave word from deal.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(SellerGetLeaveWordFromDealRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            // Leave-word lookups are scoped to the shop's own account number, not one supplied by
            // the caller.
            request.SellerUin = DataConvert.ToLong(shop.Username);
            Deal deal = new Deal();

            return deal.SellerGetLeaveWordFromDeal(
            request, 
            PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }
        
        /// <summary>
        /// 获取退款详情
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(GetDealRefundDetailInfoRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            // This request names its account field UserUin rather than SellerUin, but it is still
            // filled from the shop's username.
            request.UserUin = DataConvert.ToLong(shop.Username);
            Deal deal = new Deal();

            return deal.GetDealRefundDetailInfo(
           request, 
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }
        
        /// <summary>
        /// Gets the seller consign deal item response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public SellerConsignDealItemResponse GetSellerConsignDealItemResponse(SellerConsignDealItemRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            // The consign call is stamped with the stored seller number before sending, so
            // shipment is recorded under that shop.
            request.SellerUin = DataConvert.ToLong(shop.Username);
            Deal deal = new Deal();

            return deal.GetSellerConsignDealItemResponse(
           request, 
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }
        
        /// <summary>
        /// Modifies the seller note.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public ModifySellerNoteResponse ModifySellerNote(ModifySellerNoteRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            // The note change is sent under the stored seller number; the caller cannot aim it at
            // another seller's account.
            request.SellerUin = DataConvert.ToLong(shop.Username);
            Deal deal = new Deal();

            return deal.ModifySellerNote(
           request, 
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }
    }
}
