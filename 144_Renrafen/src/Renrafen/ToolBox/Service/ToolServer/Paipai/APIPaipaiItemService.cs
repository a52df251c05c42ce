/*
 * Wraps Open.Paipai.Business.Item for listing, editing and searching PaiPai goods. Shop-bound
 * methods load the Sys_shop by id, set request.DTO.SellerUin from the shop's Username converted
 * with ToLong, and call a new Item with the shop's token from PaiPaiTokenGetter.GetPaiPaiToken.
 * GetItem and GetBuyerSearchItemList take no shop and use GetPaiPaiTokenWithNoAuth instead.
 * Responses are returned as the Item call gives them.
 */
using Renrafen.ToolBox.IDao.ToolServer;
using Open.Paipai.Request;
using Open.Paipai.Business;
using Open.Paipai.Response;
using Open.Paipai.Tool;
using Renrafen.ToolBox.ApiUtil.PaiPai;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
namespace Renrafen.ToolBox.Service.ToolServer.Paipai
{
    class ApiPaipaiItemService:IApiPaipaiItemService
    {
        /// <summary>
        /// Source of the Sys_shop rows whose user name and token authorize each shop-bound call.
        /// </summary>
        private IShopDataDao _shopDataDao = null;

        public ApiPaipaiItemService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }
        #region IApiPaipaiItemService 成员

        /// <summary>
        /// 拍拍上架接口服务
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadAddItemResponse UploadAddItem(UploadAddItemRequest request, int shopId) 
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // These requests carry their fields in DTO, so the seller id is written there,
            // overwriting any value from the caller. A null shop throws here.
            request.DTO.SellerUin = shop.Username.ToLong();
            Open.Paipai.Business.Item item = new Open.Paipai.Business.Item();
            return item.UploadAddItem(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 拍拍编辑商品接口服务
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadEditItemResponse UploadEditItem(UploadEditItemRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            request.DTO.SellerUin = shop.Username.ToLong();
            Open.Paipai.Business.Item item = new Open.Paipai.Business.Item();
            return item.UploadEditItem(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 拍拍编辑商品库存接口服务
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadEditItemStockResponse UploadEditItemStock(UploadEditItemStockRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            request.DTO.SellerUin = shop.Username.ToLong();
            Open.Paipai.Business.Item item = new Open.Paipai.Business.Item();
            return item.UploadEditItemStock(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 拍拍编辑商品内容接口服务
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadEditItemContentResponse UploadEditItemContent(UploadEditItemContentRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            request.DTO.SellerUin = shop.Username.ToLong();
            Open.Paipai.Business.Item item = new Open.Paipai.Business.Item();
            return item.UploadEditItemContent(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 拍拍编辑商品图片接口服务
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadEditItemPicResponse UploadEditItemPic(UploadEditItemPicRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            request.DTO.SellerUin = shop.Username.ToLong();
            Open.Paipai.Business.Item item = new Open.Paipai.Business.Item();
            return item.UploadEditItemPic(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 拍拍编辑商品状态
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadEditItemStateResponse UploadEditItemState(UploadEditItemStateRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            request.DTO.SellerUin = shop.Username.ToLong();
            Open.Paipai.Business.Item item = new Open.Paipai.Business.Item();
            return item.UploadEditItemState(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 卖家获取商品列表接口服务
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SellerSearchItemListResponse GetSellerSearchItemList(SellerSearchItemListRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // The seller-side search is scoped by the seller id written here.
            request.DTO.SellerUin = shop.Username.ToLong();

            Open.Paipai.Business.Item item = new Open.Paipai.Business.Item();
            return item.GetSellerSearchItemList(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 获取商品详情服务
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetItemResponse GetItem(GetItemRequest request) 
        {
            // The product detail lookup needs no shop: the token comes from
            // GetPaiPaiTokenWithNoAuth, and the request is passed on as given.
            Open.Paipai.Business.Item item = new Open.Paipai.Business.Item();
            return item.GetItem(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }

        /// <summary>
        /// 买家搜索商品列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BuyerSearchItemListResponse GetBuyerSearchItemList(BuyerSearchItemListRequest request)
        {
            Open.Paipai.Business.Item item = new Open.Paipai.Business.Item();
            // Calls GetBuyerSearchItemListResponse, the buyer-side search on Item, with the
            // shop-less token.
            return item.GetBuyerSearchItemListResponse(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }
        /// <summary>
        /// 上传商品库存的图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadItemStockImageResponse UploadItemStockImage(UploadItemStockImageRequest request, int shopId)
        {
            // The shop is loaded only for its token; unlike the other shop-bound methods, this one
            // writes no seller id into the request.
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            Open.Paipai.Business.Item item = new Open.Paipai.Business.Item();
            return item.UploadItemStockImage(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }
        #endregion
    }
}
