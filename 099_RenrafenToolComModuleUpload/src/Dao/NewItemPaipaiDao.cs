/*
 * Wraps four Paipai item calls on ToolServer.Paipai.Item: adding an item, editing its pictures,
 * editing the item and uploading stock images. Each one passes the request and shop id through
 * unchanged. Every method throws a plain Exception when the request is null and checks nothing
 * else.
 */
using System;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Tool;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class NewItemPaipaiDao : INewItemPaipaiDao
    {
        public UploadAddItemResponse AddItem(UploadAddItemRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            // Returns the platform response as it comes back, with no inspection of its fields.
            return ToolServer.Paipai.Item.UploadAddItem(request, shopId);
        }

        public UploadEditItemPicResponse AddPicture(UploadEditItemPicRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            return ToolServer.Paipai.Item.UploadEditItemPic(request, shopId);
        }

        /// <summary>
        /// Goes to UploadEditItem, the same general edit call the name DAO uses, not a
        /// category-specific call.
        /// </summary>
        public UploadEditItemResponse AddItemCategory(UploadEditItemRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            return ToolServer.Paipai.Item.UploadEditItem(request, shopId);
        }

        public UploadItemStockImageResponse AddItemStockImage(UploadItemStockImageRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            // Stock images go through their own UploadItemStockImage call, separate from the item
            // pictures sent by AddPicture.
            return ToolServer.Paipai.Item.UploadItemStockImage(request, shopId);
        }
    }
}
