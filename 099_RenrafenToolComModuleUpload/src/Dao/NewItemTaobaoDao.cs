/*
 * Wraps four Taobao item API calls for one shop: adding an item, uploading an item image,
 * uploading a property image and updating an item. Each method forwards its request and shopId
 * unchanged and returns the API response. Three of them first reject a null request with a plain
 * Exception.
 */
using System;
using Top.Api.Request;
using Top.Api.Response;

using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class NewItemTaobaoDao : INewItemTaobaoDao
    {
        /// <summary>
        ///  添加宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemAddResponse AddItem(ItemAddRequest request, int shopId)
        {
            // Checking for null here turns a missing request into an Exception raised before any
            // call to Taobao.
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }

            return Taobao.Item.Add(request, shopId);
        }

        /// <summary>
        /// 添加宝贝图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemImgUploadResponse AddPicture(ItemImgUploadRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }

            return Taobao.Item.UploadImg(request, shopId);
        }

        /// <summary>
        /// 上传属性图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemPropimgUploadResponse AddPropImg(ItemPropimgUploadRequest request, int shopId)
        {
            // Unlike the other three methods, this one forwards the request with no null check in
            // front of it.
            return Taobao.Item.UploadPropImg(request, shopId);
        }

        /// <summary>
        /// 修改宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemUpdateResponse UpdateItem(ItemUpdateRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }

            return Taobao.Item.Update(request, shopId);
        }

    }
}
