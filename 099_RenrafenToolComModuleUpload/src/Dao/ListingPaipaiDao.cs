/*
 * Puts a Paipai item on sale. After the same seller and item code check as the delisting DAO, it
 * forces ItemState to IS_FOR_SALE and sends the request through UploadEditItemState for the given
 * shop.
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
    public class ListingPaipaiDao : IListingPaipaiDao
    {
        public UploadEditItemStateResponse Listing(UploadEditItemStateRequest request, int shopId)
        {
            if (request.DTO.SellerUin == null || string.IsNullOrEmpty(request.DTO.ItemCode))
            {
                throw new Exception("参数request不能为空");
            }

            // Any caller-set state is replaced, and the change stays on the caller's request.
            request.DTO.ItemState = "IS_FOR_SALE";

            return ToolServer.Paipai.Item.UploadEditItemState(request, shopId);
        }
    }
}
