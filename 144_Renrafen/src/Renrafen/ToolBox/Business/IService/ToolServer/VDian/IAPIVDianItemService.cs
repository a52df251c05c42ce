using Renrafen.ToolBox.Common;
using VdianSdk.Response.Product;
using VdianSdk.Request.Product;
using VdianSdk.Response.Category;
using VdianSdk.Request.Category;
using VdianSdk.Response.Image;
using VdianSdk.Request.Image;
using VdianSdk.Response.Sku;
using VdianSdk.Request.Sku;
namespace Renrafen.ToolBox.Business.IService.ToolServer.VDian
{
    /// <summary>
    /// Calls to the VDian platform API, each keyed by the local shop id. Old-style and new-style
    /// shops have separate add and update calls, so the caller must pick the pair that fits the
    /// shop.
    /// </summary>
    interface IAPIVDianItemService : IServiceBase
    {
        /// <summary>
        /// 上传宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VWareAddResponse UploadAddItem(VWareAddRequest request, int shopId);

        /// <summary>
        /// 获取单个商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VGetProductItemResponse GetProductItem(VGetProductItemRequest request, int shopId);

        /// <summary>
        /// 获取微店可创建的商品类目
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VGetCategorysResponse GetCatagorys(VGetCategorysRequest request, int shopId);

        /// <summary>
        /// 商品图片添加
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VImageAddResponse UploadAddImage(VImageAddRequest request, int shopId);

        /// <summary>
        /// 添加sku信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VSkuAddResponse UploadAddSku(VSkuAddRequest request, int shopId);

        /// <summary>
        /// 图床图片添加
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VImageUploadResponse AddUploadImage(VImageUploadRequest request, int shopId);

        /// <summary>
        /// 获取全部微店的宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VGetProductItemListResponse GetProductAllItem(VGetProductItemListRequest request, int shopId);

        /// <summary>
        /// 更新微店已存在的宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VUpdateProductItemResponse UpdateProductItem(VUpdateProductItemRequest request, int shopId);

        /// <summary>
        /// 新微店上传宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VWareNewAddResponse UploadNewAddItem(VWareNewAddRequest request, int shopId);

        /// <summary>
        /// 新微店更新宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VUpdateNewProductItemResponse UpdateNewProductItem(VUpdateNewProductItemRequest request, int shopId);

        /// <summary>
        /// 增加sku属性
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VSkuAttrAddResponse AddSkuAttr(VSkuAttrAddRequest request, int shopId);

        /// <summary>
        /// 获取订购信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VdianSdk.Response.WDServer.WUserDingGouInfoGetResponse GetUserDGInfoItem(VdianSdk.Request.WDServer.WUserDingGouInfoGetRequest request, int shopId);
    }
}
