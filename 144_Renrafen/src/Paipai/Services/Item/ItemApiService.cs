namespace Paipai.Services.Item
{
    using Open.Paipai.Business;
    using Open.Paipai.Request;
    using Open.Paipai.Response;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using App.Startup;
    using App.ShopDao;
    using Item = Open.Paipai.Business.Item;


    /// <summary>
    /// The Paipai item service implementation.
    /// </summary>
    internal class ItemApiService : PaipaiItemApi.IPaipaiItemService, IServiceBase
    {
        /// <summary>
        /// Only the calls that take a shop id read through this DAO; the buyer-side calls never
        /// touch it.
        /// </summary>
        private IShopBaseDataDao shopDao;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="shopDao">The shop dao.</param>
        public ItemApiService(IShopBaseDataDao shopDao)
        {
            // Runs before any SDK call, as in the other services.
            StartupHook.Initialize();
            this.shopDao = shopDao;
        }

        /// <summary>
        /// uploads the add item.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public UploadAddItemResponse UploadAddItem(UploadAddItemRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            // Item requests carry the seller number inside their DTO, so it is set there rather
            // than on the request itself; DTO must already be non-null.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);
            Item item = new Item();
            return item.UploadAddItem(
            request,
            PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }

        /// <summary>
        /// uploads the edit item.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public UploadEditItemResponse UploadEditItem(UploadEditItemRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            // Edits are stamped with the stored seller number, overwriting whatever the caller set
            // on the DTO.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);
            Item item = new Item();

            return item.UploadEditItem(
           request,
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }

        /// <summary>
        /// 更新商品库存
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public UploadEditItemStockResponse UploadEditItemStock(UploadEditItemStockRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            // Stock changes go out under the stored shop's seller number.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);
            Item item = new Item();

            return item.UploadEditItemStock(
           request,
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }

        /// <summary>
        /// 更新商品内容 .
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public UploadEditItemContentResponse UploadEditItemContent(UploadEditItemContentRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);
            Item item = new Item();

            return item.UploadEditItemContent(
           request,
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }

        /// <summary>
        /// 更新商品大图
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public UploadEditItemPicResponse UploadEditItemPic(UploadEditItemPicRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);
            Item item = new Item();

            return item.UploadEditItemPic(
           request,
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }

        /// <summary>
        /// 提交编辑/删除/上架/下架/发布商品
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public UploadEditItemStateResponse UploadEditItemState(UploadEditItemStateRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            // State changes (edit, delete, list, delist, publish) go out under the stored shop's
            // seller number.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);
            Item item = new Item();

            return item.UploadEditItemState(
           request,
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }

        /// <summary>
        /// 卖家商品列表
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public SellerSearchItemListResponse GetSellerSearchItemList(SellerSearchItemListRequest request, int shopId)
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            // The list is limited to the stored shop's seller number whatever the caller filled
            // in.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);
            Item item = new Item();

            return item.GetSellerSearchItemList(
           request,
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }

        /// <summary>
        /// 买手商品详情
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public GetItemResponse GetItem(GetItemRequest request)
        {
            // Buyer-side calls take no shop id and use a default token, so they never depend on a
            // stored shop.
            Item item = new Item();
            return item.GetItem(
           request,
           PaiPaiTokens.ShopTokenCache.CreateDefaultToken());
        }

        /// <summary>
        /// 买手商品列表
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public BuyerSearchItemListResponse GetBuyerSearchItemList(BuyerSearchItemListRequest request)
        {
            // Uses the default token, so no stored shop is looked up.
            Item item = new Item();

            return item.GetBuyerSearchItemListResponse(
           request,
           PaiPaiTokens.ShopTokenCache.CreateDefaultToken());
        }

        /// <summary>
        /// 卖家储存款项图片
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="shopId">The shop id.</param>
        /// <returns></returns>
        public UploadItemStockImageResponse UploadItemStockImage(UploadItemStockImageRequest request, int shopId)
        {
            // Unlike the other item calls, this one leaves the request's seller fields as the
            // caller set them and uses the shop only for its token.
            Sys_shop shop = shopDao.GetShopById(shopId);
            Item item = new Item();

            return item.UploadItemStockImage(
           request,
           PaiPaiTokens.ShopTokenCache.GetToken(shop));
        }
    }
}
