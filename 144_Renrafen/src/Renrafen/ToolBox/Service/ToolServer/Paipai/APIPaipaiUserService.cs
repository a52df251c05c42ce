/*
 * Fetches user data (receiver address list, user detail info) for a given shop through the
 * Open.Paipai library. Each method loads the shop by id through the DAO, creates a new User
 * client, and forwards the request with the shop-specific token from
 * PaiPaiTokenGetter.GetPaiPaiToken.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service.ToolServer.Paipai;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Service.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍用户API服务
    /// </summary>
   internal class APIPaipaiUserService : IAPIPaipaiUserService, IServiceBase
   {

        private IShopDataDao _shopDataDao = null;
        public APIPaipaiUserService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }

        public ReceiverAddressListResponse GetReceiverAddressList(ReceiverAddressListRequest request,int shopId)
        {
            // Unlike the no-auth SPU and shop lookups, these calls need the shop record, because
            // the token is built from it.
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            Open.Paipai.Business.User user = new Open.Paipai.Business.User();
            return user.GetReceiverAddressList(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }


        public GetUserDetailInfoResponse GetUserDetailInfo(GetUserDetailInfoRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            Open.Paipai.Business.User user = new Open.Paipai.Business.User();
            return user.GetUserDetailInfo(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }
   }
}
