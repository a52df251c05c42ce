/*
 * Deletes a Taobao item for the given shop through the tool server. It throws before any remote
 * call when the request's NumIid is null.
 */
using System;
using Renrafen.Tool.ComModule.Upload.IDao;
using Top.Api.Response;
using Top.Api.Request;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class DeleteItemTaobaoDao : IDeleteItemTaobaoDao
    {

        public ItemDeleteResponse DeleteItem(ItemDeleteRequest request, int shopId)
        {
            if (request.NumIid == null)
            {
                throw new Exception("参数request不能为空");
            }

            return ToolServer.Taobao.Item.Delete(request,shopId);
        }

    }
}
