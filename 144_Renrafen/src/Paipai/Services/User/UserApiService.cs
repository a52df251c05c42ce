namespace Paipai.Services.User
{
    using PaipaiUserApi;
    using Open.Paipai.Business;
    using Open.Paipai.Request;
    using Open.Paipai.Response;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using App.Startup;
    using App.ShopDao;


    /// <summary>
    /// The Paipai user service implementation.
    /// </summary>
    internal class UserApiService : IPaipaiUserService, IServiceBase
    {
        /// <summary>
        /// The shop record supplies only the token; user requests keep the caller's own fields.
        /// </summary>
        private IShopBaseDataDao shopDao;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="shopDao">The shop dao.</param>
        public UserApiService(IShopBaseDataDao shopDao)
        {
            // Runs before any SDK call, as in the other services.
            StartupHook.Initialize();
            this.shopDao = shopDao;
        }

        /// <summary>
        /// Gets the receiver address list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public ReceiverAddressListResponse GetReceiverAddressList(ReceiverAddressListRequest request, int shopId)
        {
            // No seller number is filled in here; only the shop's token is taken from the stored
            // record.
            Sys_shop shop = shopDao.GetShopById(shopId);
            User user = new User();
            return user.GetReceiverAddressList(
            request,
            PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }

        /// <summary>
        /// 获取用户详细信息
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public GetUserDetailInfoResponse GetUserDetailInfo(GetUserDetailInfoRequest request, int shopId)
        {
            // Only the token comes from the shop; the request is passed on as given.
            Sys_shop shop = shopDao.GetShopById(shopId);
            User user = new User();

            return user.GetUserDetailInfo(
           request,
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }
    }
}
