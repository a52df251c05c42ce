using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    //taobao api
    interface ITaobaoApiDao : IDaoBase
    {
        /// <summary>
        /// 宝贝上架
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId);

        /// <summary>
        /// 宝贝下架
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId);

        /// <summary>
        /// 修改宝贝标题
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemUpdateResponse UpdateItemName(ItemUpdateRequest request, int shopId);
        /// <summary>
        /// 修改宝贝价格
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemUpdateResponse UpdateItemPrice( ItemUpdateRequest request, int shopId);
    }
}
