using Alibaba.Api;

namespace AlibabaSdk.Response
{
    /// <summary>
    /// category.getSelfCatlist 的响应
    /// </summary>
    public class CategoryGetSelfCatlistResponse : AlibabaResponse
    {
    }
}
