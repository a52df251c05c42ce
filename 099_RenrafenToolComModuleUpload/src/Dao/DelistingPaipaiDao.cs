/*
 * Takes a Paipai item off sale. It checks the request for a seller and an item code, forces the
 * item state to IS_IN_STORE and sends the request through
 * ToolServer.Paipai.Item.UploadEditItemState for the given shop.
 */
using System;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class DelistingPaipaiDao : IDelistingPaipaiDao
    {
        public Open.Paipai.Response.UploadEditItemStateResponse Delisting(Open.Paipai.Request.UploadEditItemStateRequest request, int shopId)
        {
            // SellerUin must be non-null and ItemCode non-empty, or a plain Exception is thrown
            // before any call.
            if (request.DTO.SellerUin == null || string.IsNullOrEmpty(request.DTO.ItemCode))
            {
                throw new Exception("参数request不能为空");
            }

            // Overwrites whatever state the caller set, changing the passed request object itself.
            request.DTO.ItemState = "IS_IN_STORE";

            return ToolServer.Paipai.Item.UploadEditItemState(request, shopId);
        }
    }
}
