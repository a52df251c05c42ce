/*
 * Forwards shop-level queries (category list, freight list, shop info) to a new
 * Open.Paipai.Business.Shop client on each call. Each call uses the token from
 * PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth, so no shop id is taken and no shop record is loaded.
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
   internal class APIPaipaiShopService : IAPIPaipaiShopService, IServiceBase
   {



       private IShopDataDao _shopDataDao = null;
       public APIPaipaiShopService(IShopDataDao shopDataDao)
       {
           _shopDataDao = shopDataDao;
       }


        public ShopCategoryListResponse GetShopCategoryList(ShopCategoryListRequest request)
        {
            Open.Paipai.Business.Shop shop = new Open.Paipai.Business.Shop();
            // The response is returned unchanged, and any error it reports is left to the caller
            // to handle.
            return  shop.GetShopCategoryList(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());

        }

        public FreightListResponse GetFreightList(FreightListRequest request)
        {
            Open.Paipai.Business.Shop shop = new Open.Paipai.Business.Shop();
            return shop.GetFreightList(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }

        public GetShopInfoResponse GetShopInfo(GetShopInfoRequest request)
        {
            Open.Paipai.Business.Shop shop = new Open.Paipai.Business.Shop();
            return shop.GetShopInfo(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }
   }
}
