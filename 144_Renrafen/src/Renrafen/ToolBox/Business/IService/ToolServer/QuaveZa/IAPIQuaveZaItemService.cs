using Renrafen.ToolBox.Common;
using ObdeBex.Request.Product;
using ObdeBex.Response.Product;
using ObdeBex.Response.Category;
using ObdeBex.Request.Category;
using ObdeBex.Response.Item;
using ObdeBex.Request.Item;
using ObdeBex.Response.Image;
using ObdeBex.Request.Image;
namespace Renrafen.ToolBox.Business.IService.ToolServer.QuaveZa
{
    /// <summary>
    /// Calls to the QuaveZa platform API, each keyed by the local shop id. Note that the overload
    /// taking ItemGetRequest fetches a single item despite its promotions name.
    /// </summary>
    interface IAPIQuaveZaItemService : IServiceBase
    {
        /// <summary>
        /// 上传有赞宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemAddResponse UploadAddItem(ItemAddRequest request, int shopId);

        /// <summary>
        /// 获取类目
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemCategroiesGetResponse GetItemCategroies(ItemCategroiesGetRequest request, int shopId);

        /// <summary>
        /// 获取有赞类目营销属性模板
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemCategoriesPromoionsGetResponse GetItemCategoriesPromoions(ItemCategoriesPromoionsGetRequest request, int shopId);

        /// <summary>
        /// 有赞获取类目运输属性模板
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemCategoriesTagsResponse GetItemCategoriesTags(ItemCategoriesTagsRequest request, int shopId);

        /// <summary>
        /// 有赞获取单个宝贝信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemGetResponse GetItemCategoriesPromoions(ItemGetRequest request, int shopId);

        /// <summary>
        /// 有赞更新宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemUpdateResponse UpdateItem(ItemUpdateRequest request, int shopId);

        /// <summary>
        /// 有赞上传图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ImageUploadResponse UploadImage(ImageUploadRequest request, int shopId);

        /// <summary>
        /// 获取仓库中的宝贝
        /// </summary>
        /// <param name="requeset"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetInventoryItemsResponse GetInventoryItems(GetInventoryItemsRequest requeset, int shopId);

        /// <summary>
        /// 获取在售中的宝贝
        /// </summary>
        /// <param name="requeset"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetOnsaleItemsResponse GetOnsaleItems(GetOnsaleItemsRequest requeset, int shopId);
    }
}
