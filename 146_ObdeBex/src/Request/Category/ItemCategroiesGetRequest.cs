/*
 * Describes the kdt.itemcategories.get call: a fixed API name, version 1.0, and parameters taken
 * only from BusinessParams. Validate accepts every instance, so a request needs no setup before
 * sending.
 */
using System.Collections.Generic;
using ObdeBex.Response.Category;

namespace ObdeBex.Request.Category
{
    /// <summary>
    /// kdt.itemcategories.get：获取商品类目树
    /// </summary>
    public class ItemCategroiesGetRequest : BaseRequest<ItemCategroiesGetResponse>
    {
        public override string GetApiName()
        {
            return "kdt.itemcategories.get";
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
