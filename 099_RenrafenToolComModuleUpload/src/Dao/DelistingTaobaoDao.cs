/*
 * Takes an item off sale through the Taobao item API. The request and shop id are passed straight
 * through, and the API response is returned unchanged.
 */
using System;
using Top.Api.Request;
using Top.Api.Response;

using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class DelistingTaobaoDao : IDelistingTaobaoDao
    {
        /// <summary>
        /// 商品下架
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId)
        {
            // Only NumIid, which names the item, is checked. If it has no value, a plain Exception
            // is thrown before any API call is made.
            if (!request.NumIid.HasValue)
            {
                throw new Exception("参数request不能为空");
            }

            return Taobao.Item.Delisting(request, shopId);
        }
    }
}
