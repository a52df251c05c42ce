// Stand-in for the Paipai open-platform SDK (Open.Paipai.Business): the shop calls, answered from the local store.
using System.Collections.Generic;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Tool;
using Open.Paipai.Util;

namespace Open.Paipai.Business
{
    /// <summary>
    /// A seller's shop, its categories and its freight templates, read from
    /// shops/&lt;sellerUin&gt;.json. These are public: any token will do.
    /// </summary>
    public class Shop
    {
        /// <summary>
        /// 店铺信息
        /// </summary>
        public GetShopInfoResponse GetShopInfo(GetShopInfoRequest request, PaiPaiToken token)
        {
            GetShopInfoResponse response = new GetShopInfoResponse();
            lock (PaipaiStore.SyncRoot)
            {
                ShopRecord shop = Load(response, request == null ? 0 : request.SellerUin);
                if (shop == null)
                {
                    return response;
                }
                response.SellerUin = shop.SellerUin;
                response.ShopName = shop.ShopName;
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 店铺自定义分类
        /// </summary>
        public ShopCategoryListResponse GetShopCategoryList(ShopCategoryListRequest request, PaiPaiToken token)
        {
            ShopCategoryListResponse response = new ShopCategoryListResponse();
            lock (PaipaiStore.SyncRoot)
            {
                ShopRecord shop = Load(response, request == null ? 0 : request.SellerUin);
                if (shop == null)
                {
                    return response;
                }
                response.ShopCategoryList = shop.ShopCategoryList ?? new List<ShopCategory>();
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 运费模板
        /// </summary>
        public FreightListResponse GetFreightList(FreightListRequest request, PaiPaiToken token)
        {
            FreightListResponse response = new FreightListResponse();
            lock (PaipaiStore.SyncRoot)
            {
                ShopRecord shop = Load(response, request == null ? 0 : request.SellerUin);
                if (shop == null)
                {
                    return response;
                }
                response.FreightList = shop.FreightList ?? new List<Freight>();
                return ResponseTool.Done(response);
            }
        }

        private static ShopRecord Load(PaiPaiResponse response, long sellerUin)
        {
            ShopRecord shop = sellerUin <= 0 ? null : JsonFile.Read<ShopRecord>(PaipaiStore.PathOf("shops", sellerUin + ".json"));
            if (shop == null)
            {
                ResponseTool.Fail(response, ResponseTool.NotFound, "店铺不存在：" + sellerUin);
            }
            return shop;
        }
    }
}
