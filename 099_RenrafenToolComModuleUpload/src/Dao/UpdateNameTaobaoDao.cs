/*
 * Renames an item through the Taobao item update call, forwarding the request and shop id and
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
    class UpdateNameTaobaoDao : IUpdateNameTaobaoDao
    {
        /// <summary>
        /// 修改商品标题
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemUpdateResponse UpdateItemName(ItemUpdateRequest request, int shopId)
        {
            // A null or empty Title, or a missing NumIid, throws a plain Exception before any API
            // call is made.
            if (string.IsNullOrEmpty(request.Title) || !request.NumIid.HasValue)
            {
                throw new Exception("参数request不能为空");
            }

            return Taobao.Item.Update(request, shopId);
        }
    }
}
