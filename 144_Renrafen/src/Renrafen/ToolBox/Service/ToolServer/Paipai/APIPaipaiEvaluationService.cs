/*
 * Fetches PaiPai evaluation details for an order on behalf of a local shop. The shop is loaded by
 * id, its Username converted with ToLong becomes the request's SellerUin, and the request goes to
 * a new Open.Paipai.Business.Evaluation with the shop's token from PaiPaiTokenGetter.
 */
using Renrafen.ToolBox.IDao.ToolServer;
using Open.Paipai.Request;
using Open.Paipai.Business;
using Open.Paipai.Response;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Open.Paipai.Tool;
using Renrafen.ToolBox.ApiUtil.PaiPai;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.ToolServer.Paipai
{
    class APIPaipaiEvaluationService:IAPIPaipaiEvaluationService
    {
        private IShopDataDao _shopDataDao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="shopDataDao"></param>
        public APIPaipaiEvaluationService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }
        #region APIPaipaiEvaluationService成员

        /// <summary>
        /// 获取订单评价详细信息
        /// </summary>
        /// <param name="request">请求接口</param>
        /// <returns></returns>
        public EvaluateDealResponse GetDealDetail(EvaluateDealRequest request, int shopId)
        {
            // A null shop from GetShopById makes the next line throw before the remote call is
            // made.
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            request.SellerUin = shop.Username.ToLong();
            Open.Paipai.Business.Evaluation evaluation = new Open.Paipai.Business.Evaluation();

            return evaluation.GetDealDetail(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        #endregion
    }
}
