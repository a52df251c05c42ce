// Stand-in for the Pinduoduo open-platform SDK (PDDZHULISDK.Request): the requests the code sends.
using PDDZHULISDK.Response;

namespace PDDZHULISDK.Request
{
    /// <summary>
    /// A request of the Pinduoduo open API; T is its response.
    /// </summary>
    public interface IPDDRequest<T> where T : PDDResponse
    {
        /// <summary>
        /// The API type name, e.g. "pdd.goods.cats.get".
        /// </summary>
        string GetApiName();
    }

    /// <summary>
    /// 商品关联 (pdd.goods.relation.add).
    /// </summary>
    public class GoodsRelationAddRequest : IPDDRequest<GoodsRelationAddResponse>
    {
        public string GetApiName() { return "pdd.goods.relation.add"; }
    }

    /// <summary>
    /// 发布商品 (pdd.goods.add).
    /// </summary>
    public class pddGoodsAddRequest : IPDDRequest<pddGoodsAddResponse>
    {
        public string GetApiName() { return "pdd.goods.add"; }
    }

    /// <summary>
    /// 授权类目 (pdd.goods.authorization.cats).
    /// </summary>
    public class pddGoodsAuthorizationCatsRequest : IPDDRequest<pddGoodsAuthorizationCatsResponse>
    {
        public string GetApiName() { return "pdd.goods.authorization.cats"; }
    }

    /// <summary>
    /// 商品类目 (pdd.goods.cats.get).
    /// </summary>
    public class pddGoodsCatsGetRequest : IPDDRequest<pddGoodsCatsGetResponse>
    {
        public string GetApiName() { return "pdd.goods.cats.get"; }
    }

    /// <summary>
    /// 国家地区 (pdd.goods.country.get).
    /// </summary>
    public class pddGoodsCountryGetRequest : IPDDRequest<pddGoodsCountryGetResponse>
    {
        public string GetApiName() { return "pdd.goods.country.get"; }
    }

    /// <summary>
    /// 店铺模板 (pdd.goods.mall.template.get).
    /// </summary>
    public class pddGoodsMallTemplateGetRequest : IPDDRequest<pddGoodsMallTemplateGetResponse>
    {
        public string GetApiName() { return "pdd.goods.mall.template.get"; }
    }

    /// <summary>
    /// 上传图片 (pdd.goods.image.upload).
    /// </summary>
    public class pddGoodsPictureUploadRequest : IPDDRequest<pddGoodsPictureUploadResponse>
    {
        public string GetApiName() { return "pdd.goods.image.upload"; }
    }

    /// <summary>
    /// 类目规格 (pdd.goods.spec.get).
    /// </summary>
    public class pddGoodsSpecGetRequest : IPDDRequest<pddGoodsSpecGetResponse>
    {
        public string GetApiName() { return "pdd.goods.spec.get"; }
    }

    /// <summary>
    /// 规格ID (pdd.goods.spec.id.get).
    /// </summary>
    public class pddGoodsSpecIdGetRequest : IPDDRequest<pddGoodsSpecIdGetResponse>
    {
        public string GetApiName() { return "pdd.goods.spec.id.get"; }
    }

    /// <summary>
    /// 运费模板 (pdd.goods.logistics.template.get).
    /// </summary>
    public class pddLogisticsTemplateGetRequest : IPDDRequest<pddLogisticsTemplateGetResponse>
    {
        /// <summary>
        /// The page to fetch, from 1.
        /// </summary>
        public int page { get; set; }

        public int page_size { get; set; }

        public string GetApiName() { return "pdd.goods.logistics.template.get"; }
    }

}
