/*
 * Sends a Paipai stock edit request for one shop through
 * ToolServer.Paipai.Item.UploadEditItemStock.
 */
using System;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class UpdatePricePaipaiDao : IUpdatePricePaipaiDao
    {

        /// <summary>
        /// 修改商品价格
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Open.Paipai.Response.UploadEditItemStockResponse UpdateItemPrice(Open.Paipai.Request.UploadEditItemStockRequest request, int shopId)
        {
            // Only the shop id is checked: zero or negative throws, and the request's contents are
            // passed on as given.
            if (shopId <= 0)
            {
                throw new Exception("参数request不能为空");
            }

            return ToolServer.Paipai.Item.UploadEditItemStock(request, shopId);
        }
    }
}
