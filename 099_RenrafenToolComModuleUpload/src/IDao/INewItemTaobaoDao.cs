/*
 * Groups the Top.Api calls used to create and fill in a Taobao item. Each call is made for the
 * shop given by shopId and returns the raw API response.
 */
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface INewItemTaobaoDao:IDaoBase
    {
        ItemAddResponse AddItem(ItemAddRequest request,int shopId);
        ItemImgUploadResponse AddPicture(ItemImgUploadRequest request, int shopId);
        ItemPropimgUploadResponse AddPropImg(ItemPropimgUploadRequest request, int shopId);
        ItemUpdateResponse UpdateItem(ItemUpdateRequest request, int shopId);
    }
}
