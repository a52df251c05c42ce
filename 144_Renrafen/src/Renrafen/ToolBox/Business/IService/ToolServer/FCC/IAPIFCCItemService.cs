using Renrafen.ToolBox.Common;
using FCCSDK;
namespace Renrafen.ToolBox.Business.IService.ToolServer.FCC
{
    /// <summary>
    /// Calls to the FCC platform API. Every call names the local shop by id so the matching shop's
    /// credentials are used.
    /// </summary>
    interface IAPIFCCItemService : IServiceBase
    {
        /// <summary>
        /// 虚拟店铺根据类目父亲ID获取商品类目
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemCateGetResponse GetItemCate(ItemCateGetRequest request, int shopId);

        /// <summary>
        /// 小店上传图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ImageAddResponse AddImage(ImageAddRequest request, int shopId);

        /// <summary>
        /// 小店上传宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GoodAddResponse AddGood(GoodAddRequest request, int shopId);
    }
}
