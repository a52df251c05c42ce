using Renrafen.ToolBox.Common;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
   /// <summary>
   /// Paipai calls for publishing a new item: the item itself, then its picture, category and the
   /// pictures of its spec attributes, each sent as a separate request.
   /// </summary>
   interface INewItemPaipaiDao: IDaoBase
    {
       /// <summary>
       /// 添加商品
       /// </summary>
       /// <param name="request"></param>
       /// <param name="shopId"></param>
       /// <returns></returns>
       UploadAddItemResponse AddItem(UploadAddItemRequest request, int shopId);
       /// <summary>
       /// 更换商品图片
       /// </summary>
       /// <param name="request"></param>
       /// <param name="shopId"></param>
       /// <returns></returns>
       UploadEditItemPicResponse AddPicture( UploadEditItemPicRequest request, int shopId);
       /// <summary>
       /// 商品分类
       /// </summary>
       /// <param name="request"></param>
       /// <param name="shopId"></param>
       /// <returns></returns>
       UploadEditItemResponse AddItemCategory(UploadEditItemRequest request, int shopId);
       /// <summary>
       /// 上传规格属性图片
       /// </summary>
       /// <param name="request"></param>
       /// <param name="shopId"></param>
       /// <returns></returns>
       UploadItemStockImageResponse AddItemStockImage(UploadItemStockImageRequest request, int shopId);
    }
}
