/*
 * Describes the kdt.shop.basic.get call: a fixed API name, version 1.0, and parameters taken only
 * from BusinessParams. The reply maps to GetShopResponse. Validate accepts every instance.
 */
using System.Collections.Generic;
using ObdeBex.Response.Shop;

namespace ObdeBex.Request.Shop
{
    /// <summary>
    /// kdt.shop.basic.get：获取授权店铺的基本信息
    /// </summary>
    public class GetShopRequest : BaseRequest<GetShopResponse>
    {
        public override string GetApiName()
        {
            return "kdt.shop.basic.get";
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
            // A new MDictionary is built per call, so the result is never the BusinessParams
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
