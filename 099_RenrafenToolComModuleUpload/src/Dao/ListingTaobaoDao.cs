/*
 * Puts an item on sale through the Taobao item API, forwarding the request and shop id and
 * returning the API response.
 */
using System;
using Top.Api.Request;
using Top.Api.Response;

using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class ListingTaobaoDao : IListingTaobaoDao
    {
        /// <summary>
        /// 商品上架
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId)
        {
            // Both Num and NumIid must be set. If either is missing, a plain Exception is thrown
            // and the API is not called.
            if (!request.Num.HasValue || !request.NumIid.HasValue)
            {
                throw new Exception("参数request不能为空");
            }

            return Taobao.Item.Listing(request, shopId);
        }
    }
}
