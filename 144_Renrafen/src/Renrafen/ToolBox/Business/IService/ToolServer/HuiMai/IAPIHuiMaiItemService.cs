using Renrafen.ApiClient.Response.WangYi;
using Renrafen.ToolBox.Common;

using HmSdk.Request.Product;
using HmSdk.Response.Product;

using HmSdk;

namespace Renrafen.ToolBox.Business.IService.ToolServer.HuiMai
{
    /// <summary>
    /// Each call takes the partner and builds a client for it. A null response means the partner
    /// was empty.
    /// </summary>
    interface IAPIHuiMaiItemService : IServiceBase
    {
        /// <summary>
        /// 上传商品，根据商品编码判断是否修改，已经存在为修改，返回商品编码
        /// </summary>
        /// <param name="partner">合作方</param>
        /// <param name="request">AddItemRequest</param>
        /// <returns>返回错误码 0：修改成功；1：新增成功；-1：修改失败；-2：新增失败；-3：参数错误；-4：拒绝访问</returns>
        AddItemResponse UploadAddItem(AddItemRequest request, string partner);

        /// <summary>
        /// 下载商品
        /// </summary>
        /// <param name="partner">合作方</param>
        /// <param name="request">GetAllItemRequest</param>
        /// <returns>GetAllItemResponse</returns>
        GetAllItemResponse GetAllItemResponse(GetAllItemRequest request, string partner);

        /// <summary>
        /// 下载商品分类
        /// </summary>
        /// <param name="partner">合作方</param>
        /// <param name="request">GetCategoryRequest</param>
        /// <returns>CategoryResponse</returns>
        CategoryResponse GetCatagorys(GetCategoryRequest request, string partner);

        /// <summary>
        /// 获取会买物流模板
        /// </summary>
        /// <param name="partner">合作方</param>
        /// <param name="request">GetFreightRequest</param>
        /// <returns>GetFreightResponse</returns>
        GetFreightResponse GetFreignts(GetFreightRequest request, string partner);

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="partner">合作方</param>
        /// <param name="request">ImageUploadRequest</param>
        /// <returns></returns>
        ImageUploadResponse AddUploadImage(ImageUploadRequest request, string partner);

    }
}
