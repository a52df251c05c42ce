/*
 * Describes the kdt.itemcategories.tags.get call: a fixed API name, version 1.0, and no parameters
 * of its own apart from the caller's BusinessParams. Validate accepts every instance, so nothing
 * has to be set before sending.
 */
using System.Collections.Generic;
using ObdeBex.Response.Category;

namespace ObdeBex.Request.Category
{
    /// <summary>
    /// kdt.itemcategories.tags.get：获取店铺的商品分组
    /// </summary>
    public class ItemCategoriesTagsRequest : BaseRequest<ItemCategoriesTagsResponse>
    {
        public override string GetApiName()
        {
            return "kdt.itemcategories.tags.get";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        /// <summary>
        /// 没有自己的业务参数，只带调用者追加的 BusinessParams
        /// </summary>
        public override IDictionary<string, string> GetBusinessParams()
        {
            // A new MDictionary is built on each call, so the result is never the BusinessParams
            // object itself.
            MDictionary paras = new MDictionary();
            if (this.BusinessParams != null)
            {
                paras.AddAll(this.BusinessParams);
            }
            return paras;
        }

        public override void Validate()
        {
        }
    }
}
