/*
 * Requests default property values for one category-system category. The int SortId goes out as
 * the field SortId, and the reply fills a GetProdcutDefaultValueListBySysSortIdResponse that holds
 * a ProductDefaultValueList.
 */
using Renrafen.ApiClient.Response.Sort.Property;

namespace Renrafen.ApiClient.Request.Sort.Property
{
    /// <summary>
    /// 按分类系统类目ID取得属性默认值
    /// </summary>
    public class ProductDefaultValueGetBySysSortIdRequest : BaseGetRequest<GetProdcutDefaultValueListBySysSortIdResponse>
    {
        /// <summary>
        /// 分类系统类目ID
        /// </summary>
        [RequestStringField("SortId", true)]
        public int SortId { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName"></param>
        public ProductDefaultValueGetBySysSortIdRequest(string domainName)
            : base(domainName)
        {
            // The field name here is SortId, unlike the sysSortId field sent by the handler-based
            // default-value download.
            Op = "Renrafen.Sop.Sort.Property.ProductDefaultValue.GetBySysSortId";
        }
    }
}
