using Renrafen.ToolBox.Common;
using HmSdk.Response.Product;
using HmSdk.Request.Product;
namespace Renrafen.ToolBox.Business.IService.ToolServer.HuiMai
{
    /// <summary>
    /// Calls to the HuiMai platform API. Unlike most sibling services, each call is keyed by a
    /// partner string instead of an int shop id.
    /// </summary>
    interface IAPIHuiMaiItemService:IServiceBase
    {
        /// <summary>
        /// 上传宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="partner"></param>
        /// <returns></returns>
        AddItemResponse UploadAddItem(AddItemRequest request, string partner);

        /// <summary>
        /// 获取所有的宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="partner"></param>
        /// <returns></returns>
        GetAllItemResponse GetAllItemResponse(GetAllItemRequest request, string partner);

        /// <summary>
        /// 获取慧买类目列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="partner"></param>
        /// <returns></returns>
        CategoryResponse GetCatagorys(GetCategoryRequest request, string partner);

        /// <summary>
        /// 获取慧买运费模板
        /// </summary>
        /// <param name="request"></param>
        /// <param name="partner"></param>
        /// <returns></returns>
        GetFreightResponse GetFreignts(GetFreightRequest request, string partner);

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="partner"></param>
        /// <returns></returns>
        ImageUploadResponse AddUploadImage(ImageUploadRequest request, string partner);
    }
}
