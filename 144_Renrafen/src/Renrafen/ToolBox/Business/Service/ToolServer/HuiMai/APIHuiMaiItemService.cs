/*
 * Exposes the Hui Mai product calls (upload item, download items, categories, freight templates,
 * image upload) behind IAPIHuiMaiItemService. Each method follows the same pattern: it asks
 * DefaultHuiMaiClientExtendFactory for a client bound to the given partner, then passes the
 * request to that client's generic Execute, typed by the matching response class. No client is
 * cached, so every call builds a new one from the partner and the cached app key and secret. When
 * the factory returns no client, which happens when partner is null or empty, the method returns
 * null instead of throwing, so callers must check the result.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.HuiMai;

using HmSdk;

using HmSdk.Request.Product;

using HmSdk.Response.Product;

using Renrafen.ToolBox.Business.Service.Cache;
namespace Renrafen.ToolBox.Business.Service.ToolServer.HuiMai
{
    class APIHuiMaiItemService : IAPIHuiMaiItemService
    {

        #region 会买接口

        /// <summary>
        /// 上传商品，根据商品编码判断是否修改，已经存在为修改，返回商品编码
        /// </summary>
        /// <param name="partner">合作方</param>
        /// <param name="request">AddItemRequest</param>
        /// <returns>返回错误码 0：修改成功；1：新增成功；-1：修改失败；-2：新增失败；-3：参数错误；-4：拒绝访问</returns>
        public AddItemResponse UploadAddItem(AddItemRequest request, string partner)
        {
            // A new client is built on every call; the partner chosen here is the one the request
            // is sent as.
            DefaultHuiMaiClientExtend client = DefaultHuiMaiClientExtendFactory.GetHuiMaiClient(partner);
            // Null only when partner is null or empty; the request is then never sent and null is
            // returned.
            if (client != null)
                return client.Execute<AddItemResponse>(request);
            else
                return null;
        }

        /// <summary>
        /// 下载商品
        /// </summary>
        /// <param name="partner">合作方</param>
        /// <param name="request">GetAllItemRequest</param>
        /// <returns>GetAllItemResponse</returns>
        public GetAllItemResponse GetAllItemResponse(GetAllItemRequest request, string partner)
        {
            // Same pattern as UploadAddItem: fresh client per call, null result when partner is
            // empty.
            DefaultHuiMaiClientExtend client = DefaultHuiMaiClientExtendFactory.GetHuiMaiClient(partner);
            if (client != null)
                return client.Execute<GetAllItemResponse>(request);
            else
                return null;
        }

        /// <summary>
        /// 下载商品分类
        /// </summary>
        /// <param name="partner">合作方</param>
        /// <param name="request">GetCategoryRequest</param>
        /// <returns>CategoryResponse</returns>
        public CategoryResponse GetCatagorys(GetCategoryRequest request, string partner)
        {
            // Category download uses the same per-call client and the same null-on-empty-partner
            // rule.
            DefaultHuiMaiClientExtend client = DefaultHuiMaiClientExtendFactory.GetHuiMaiClient(partner);
            if (client != null)
                return client.Execute<CategoryResponse>(request);
            else
                return null;
        }

        /// <summary>
        /// 获取会买物流模板
        /// </summary>
        /// <param name="partner">合作方</param>
        /// <param name="request">GetFreightRequest</param>
        /// <returns>GetFreightResponse</returns>
        public GetFreightResponse GetFreignts(GetFreightRequest request, string partner)
        {
            // Freight templates use the same per-call client and the same null-on-empty-partner
            // rule.
            DefaultHuiMaiClientExtend client = DefaultHuiMaiClientExtendFactory.GetHuiMaiClient(partner);
            if (client != null)
                return client.Execute<GetFreightResponse>(request);
            else
                return null;
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="partner">合作方</param>
        /// <param name="request">ImageUploadRequest</param>
        /// <returns></returns>
        public ImageUploadResponse AddUploadImage(ImageUploadRequest request, string partner)
        {
            // Image upload goes through the plain Execute, not ExecuteWithRetryTime, like the
            // other calls here.
            DefaultHuiMaiClientExtend client = DefaultHuiMaiClientExtendFactory.GetHuiMaiClient(partner);
            if (client != null)
                return client.Execute<ImageUploadResponse>(request);
            else
                return null;
        }

        #endregion
    }
}
