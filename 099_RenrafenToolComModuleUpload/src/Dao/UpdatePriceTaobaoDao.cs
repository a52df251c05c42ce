/*
 * Sends an ItemUpdateRequest to the Taobao item update call for one shop; the fields the caller
 * set on the request are what get changed.
 */
using System;
using Top.Api.Request;
using Top.Api.Response;

using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class UpdatePriceTaobaoDao : IUpdatePriceTaobaoDao
    {
        /// <summary>
        /// 修改商品价格
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemUpdateResponse UpdateItemPrice(ItemUpdateRequest request, int shopId)
        {
            // Only shopId is checked: zero or a negative value throws, and the request itself is
            // not inspected.
            if (shopId <= 0)
            {
                throw new Exception("参数request不能为空");
            }

            return Taobao.Item.Update(request, shopId);
        }
    }
}
