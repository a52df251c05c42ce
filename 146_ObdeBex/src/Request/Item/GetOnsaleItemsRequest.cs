using System.Xml.Serialization;
using System.Collections.Generic;
using ObdeBex.Response.Item;
using ObdeBex.Util;
namespace ObdeBex.Request.Item
{
    /// <summary>
    /// TOP API: kdt.items.onsale.get request
    /// </summary>
    public class GetOnsaleItemsRequest : BaseRequest<GetOnsaleItemsResponse>
    {		
		/// <summary>
		/// 商品:商品标签ID
		/// </summary>
		public int TagId
		{ 
			get; set; 
		}

        /// <summary>
        /// 商品:搜索商品标题
        /// </summary>
        public string Q
		{ 
			get; set; 
		}

        /// <summary>
        /// 商品:页大小
        /// </summary>
        public int PageSize
		{ 
			get; set; 
		}

        /// <summary>
        /// 商品:页码
        /// </summary>
        public int PageNo
		{ 
			get; set; 
		}

		/// <summary>
		/// 商品:排序规则【可选值：num_iid:asc,num_iid:desc,created_time:asc,created_time:desc】
		/// </summary>
		public string orderBy
		{ 
			get; set; 
		}

        /// <summary>
        /// 商品:默认会返回item_id、title、num、price，可通过Fields指定其他返回的字段
        /// </summary>
        public string Fields
        {
            get; set;
        }

        public override string GetApiName()
        {
            return "kdt.items.onsale.get";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }
        
	    /// <summary>
	    /// No checks run here, so paging and sort values reach the server as set.
	    /// </summary>
	    public override void Validate()
        {
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary paras = new MDictionary();

            // TagId, PageSize and PageNo are ints, so they are sent as 0 when never set. An int
            // goes to MDictionary's object overload of Add.
            paras.Add("tag_id", this.TagId);
            paras.Add("q", this.Q);
            paras.Add("page_size", this.PageSize);
            paras.Add("page_no", this.PageNo);
            // Must be one of the listed field:direction pairs, for example created_time:desc.
            paras.Add("order_by", this.orderBy);
            paras.Add("fields", this.Fields);

            if (this.BusinessParams != null)
            {
                // Extra parameters from the caller are added after the named ones.
                paras.AddAll(this.BusinessParams);
            }

            return paras;
        }
	}
}
