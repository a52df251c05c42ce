/*
 * Renames a Paipai item. After checking that the request carries both an ItemName and an ItemCode,
 * it forwards the request unchanged to ToolServer.Paipai.Item.UploadEditItem for the shop.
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
    class UpdateNamePaipaiDao : IUpdateNamePaipaiDao
    {
        /// <summary>
        /// 修改商品名称
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Open.Paipai.Response.UploadEditItemResponse UpdateItemName(Open.Paipai.Request.UploadEditItemRequest request, int shopId)
        {
            // If either field is null or empty, a plain Exception is thrown before any call is
            // made.
            if (string.IsNullOrEmpty(request.DTO.ItemName) || string.IsNullOrEmpty(request.DTO.ItemCode))
            {
                throw new Exception("参数request不能为空");
            }

            return ToolServer.Paipai.Item.UploadEditItem(request, shopId);
        }
    }
}
