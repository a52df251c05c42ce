using Renrafen.ToolBox.Common;
using QQBuySdk.Response;
using QQBuySdk.Request;
namespace Renrafen.ToolBox.Business.IService.ToolServer.QQ
{
    /// <summary>
    /// Calls to the QQ platform API covering SKUs, pictures, stock and shop categories. Every call
    /// needs the local shop id, including those whose doc comment leaves shopId out.
    /// </summary>
    interface IAPIQQService : IServiceBase
    {
        /// <summary>
        /// 合作商查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetCooperatorBaseInfoResponse GetCooperatorBaseInfo(GetCooperatorBaseInfoRequest request, int shopId);

        /// <summary>
        /// 获取商户商品ID
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetStoreListResponse GetStoreList(GetStoreListRequest request, int shopId);

        /// <summary>
        /// 商品优选权限查询接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetAllPrecedenceResponse GetAllPrecedence(GetAllPrecedenceRequest request, int shopId);

        /// <summary>
        /// 添加SKU信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        AddSKUResponse AddSKU(AddSKURequest request, int shopId);

        /// <summary>
        /// 修改sku
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ModifySKUResponse ModifySKU(ModifySKURequest request, int shopId);

        /// <summary>
        /// 写入SKU详细模块
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        AddSKUDetailResponse AddSKUDetail(AddSKUDetailRequest request, int shopId);

        /// <summary>
        /// 上传SKU图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        AddSKUPicResponse AddSKUPic(AddSKUPicRequest request, int shopId);

        /// <summary>
        /// SKU库存修改接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ModifySKUStockResponse ModifySKUStock(ModifySKUStockRequest request, int shopId);

        /// <summary>
        /// 获取SKU简单信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        GetSKUInfoResponse GetSKUInfo(GetSKUInfoRequest request, int shopId);

        /// <summary>
        /// 获取sku详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        GetSKUDetailResponse GetSKUDetail(GetSKUDetailRequest request, int shopId);

        /// <summary>
        /// 通过skuid获取商品ID
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        GetItemIdBySkuIdResponse GetItemIdBySkuId(GetItemIdBySkuIdRequest request, int shopId);

        /// <summary>
        /// 获取SKU对应的图片列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        GetSKUPicListResponse GetSKUPicList(GetSKUPicListRequest request, int shopId);

        /// <summary>
        /// 删除SKU图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        DeleteSKUPicByIndexResponse DeleteSKUPicByIndex(DeleteSKUPicByIndexRequest request, int shopId);

        /// <summary>
        /// 批量修改SKU
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        BatchModifySKUStockResponse BatchModifySKUStock(BatchModifySKUStockRequest request, int shopId);

        /// <summary>
        /// 获取合作商时间段内的SKU列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        GetSKUListByTimeResponse GetSKUListByTime(GetSKUListByTimeRequest request, int shopId);

        /// <summary>
        /// 获取图片参考建议
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        GetSkuPicReferResponse GetSkuPicRefer(GetSkuPicReferRequest request, int shopId);

        /// <summary>
        /// 获取性能参数
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        FetchSpuInfoResponse FetchSpuInfo(FetchSpuInfoRequest request, int shopId);

        /// <summary>
        /// 查询SKU列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetSkuListResponse GetSkuList(GetSkuListRequest request, int shopId);

        /// <summary>
        /// QQ商城添加类目
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        AddShopCategoryResponse AddShopCategory(AddShopCategoryRequest request, int shopId);

        /// <summary>
        /// 修改商品类目
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UpdateShopCategoryResponse UpdateShopCategory(UpdateShopCategoryRequest request, int shopId);

        /// <summary>
        /// 删除商品类目
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        DeleteShopCategoryResponse DeleteShopCategory(DeleteShopCategoryRequest request, int shopId);

        /// <summary>
        /// 验证指定节点下，能否新增子节点
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VerifyShopCategoryResponse VerifyShopCategory(VerifyShopCategoryRequest request, int shopId);
    }
}
