/*
 * Describes a category.getSelfCatlist call that has no business parameters.
 */
using System.Collections.Generic;
using Alibaba.Api;
using AlibabaSdk.Response;

namespace AlibabaSdk.Request
{
    /// <summary>
    /// category.getSelfCatlist：获取卖家的自定义类目列表
    /// </summary>
    public class CategoryGetSelfCatlistRequest : IAlibabaRequest<CategoryGetSelfCatlistResponse>
    {
        public string GetApiName()
        {
            return "category.getSelfCatlist";
        }

        public IDictionary<string, string> GetParameters()
        {
            // The table is empty, so only the timestamp and the access token are signed and sent.
            return new AlibabaDictionary();
        }
    }
}
