/*
 * Forwards PaiPai order calls to Open.Paipai.Business.Deal on behalf of one local shop. Each
 * method loads the Sys_shop by id through IShopDataDao and writes the shop's Username, converted
 * with ToLong, into the request's seller field. It then passes the request, with the token from
 * PaiPaiTokenGetter.GetPaiPaiToken(shop), to a new Deal instance and returns the response
 * unchanged.
 */
using Open.Paipai.Request;
using Open.Paipai.Business;
using Open.Paipai.Response;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Renrafen.ToolBox.IDao.ToolServer;
using Open.Paipai.Tool;
using Renrafen.ToolBox.ApiUtil.PaiPai;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ApiUtil;
namespace Renrafen.ToolBox.Service.ToolServer.Paipai
{
    class APIPaipaiDealService:IAPIPaipaiDealService
    {
        /// <summary>
        /// 店铺数据访问对象
        /// </summary>
        private IShopDataDao _shopDataDao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="shopDataDao"></param>
        public APIPaipaiDealService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }

        #region IAPIPaipaiDealService 成员

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DealDetailResponse GetDealDetail(DealDetailRequest request, int shopId)
        {
            // If GetShopById returns null, the next line throws a NullReferenceException before
            // any remote call. The caller's request object is modified in place.
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            request.SellerUin = shop.Username.ToLong();
            // A new Deal is created for each call, and nothing is kept between calls.
            Open.Paipai.Business.Deal deal = new Open.Paipai.Business.Deal();
            return deal.GetDealDetail(request,PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SellerSearchDealListResponse SellerSearchDealList(SellerSearchDealListRequest request, int shopId) 
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // The seller id is always overwritten from the shop, whatever value the caller set.
            request.SellerUin = shop.Username.ToLong();
            Open.Paipai.Business.Deal deal = new Open.Paipai.Business.Deal();
            return deal.SellerSearchDealList(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }
        /// <summary>
        /// 获取订单留言
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(SellerGetLeaveWordFromDealRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            request.SellerUin = shop.Username.ToLong();
            Open.Paipai.Business.Deal deal = new Open.Paipai.Business.Deal();
            return deal.SellerGetLeaveWordFromDeal(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

       /// <summary>
       /// 获取订单退款明细
       /// </summary>
       /// <param name="request"></param>
       /// <param name="shopId"></param>
       /// <returns></returns>
        public GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(GetDealRefundDetailInfoRequest request, int shopId) 
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // The refund query sets UserUin rather than SellerUin, still from the shop's user
            // name.
            request.UserUin = shop.Username.ToLong();
            Open.Paipai.Business.Deal deal = new Open.Paipai.Business.Deal();
            return deal.GetDealRefundDetailInfo(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

      /// <summary>
      /// 卖家订单发货
      /// </summary>
      /// <param name="request"></param>
      /// <param name="shopId"></param>
      /// <returns></returns>
        public SellerConsignDealItemResponse  GetSellerConsignDealItemResponse(SellerConsignDealItemRequest request, int shopId)
        {
            // Shipping, like the other operations, uses only the shop row for the seller id and
            // token.
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            request.SellerUin = shop.Username.ToLong();
            Open.Paipai.Business.Deal deal = new Open.Paipai.Business.Deal();

            return deal.GetSellerConsignDealItemResponse(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }
       /// <summary>
       /// 修改卖家备注
       /// </summary>
       /// <param name="request"></param>
       /// <param name="shopId"></param>
       /// <returns></returns>
        public ModifySellerNoteResponse ModifySellerNote(ModifySellerNoteRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            request.SellerUin = shop.Username.ToLong();
            Open.Paipai.Business.Deal deal = new Open.Paipai.Business.Deal();
            return deal.ModifySellerNote(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        #endregion
    }
}
