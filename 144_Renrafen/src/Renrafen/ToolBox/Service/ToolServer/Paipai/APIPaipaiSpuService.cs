/*
 * Looks up SPU data through the Open.Paipai library. Each method creates a new Spu client and
 * passes the caller's request with the token from PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth, so
 * the call takes no shop id and uses no shop record.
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
    ///拍拍Spu管理服务
    /// </summary>
   internal class APIPaipaiSpuService : IAPIPaipaiSpuService, IServiceBase
   {


        private IShopDataDao _shopDataDao = null;
        public APIPaipaiSpuService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }

        public GetSpuResponse GetSpu(GetSpuRequest request)
        {
            Open.Paipai.Business.Spu spu = new Open.Paipai.Business.Spu();
            return spu.GetSpu(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }

        /// <summary>
        /// Follows the same path as GetSpu and differs only in the client method called and in the
        /// request and response types.
        /// </summary>
        public FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(FindSpuListBySpuInfoRequest request)
        {
            Open.Paipai.Business.Spu spu = new Open.Paipai.Business.Spu();
            return spu.FindSpuListBySpuInfo(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());

        }
   }
}
