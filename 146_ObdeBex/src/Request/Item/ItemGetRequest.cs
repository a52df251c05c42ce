/*
 * Describes the kdt.item.get call. ItemId and Alias are sent under item_id and alias, followed by
 * any BusinessParams. The reply maps to ItemGetResponse, where the item's images and SKUs are
 * read.
 */
using System.Collections.Generic;
using ObdeBex.Response.Item;

namespace ObdeBex.Request.Item
{
    /// <summary>
    /// kdt.item.get：按商品ID（或别名）获取单个商品，含图片和SKU
    /// </summary>
    public class ItemGetRequest : BaseRequest<ItemGetResponse>
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 商品别名
        /// </summary>
        public string Alias { get; set; }

        public override string GetApiName()
        {
            return "kdt.item.get";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary paras = new MDictionary();
            // Both keys are always passed to MDictionary, even when null. If the parameters go
            // through WebUtils.BuildQuery, a null or empty value is left out of the query, so only
            // the identifier that was set reaches the server.
            paras.Add("item_id", this.ItemId);
            paras.Add("alias", this.Alias);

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
