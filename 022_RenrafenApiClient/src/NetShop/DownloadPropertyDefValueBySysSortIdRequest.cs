/*
 * Requests default property values for one category-system category. The login sequence goes out
 * as sequence and the category id as sysSortId. It targets a handler path instead of setting an Op
 * string.
 */
namespace Renrafen.ApiClient.NetShop
{
    /// <summary>
    /// 按分类系统id下载属性默认值数据
    /// </summary>
    public class DownloadPropertyDefValueBySysSortIdRequest : BaseRequestForNetShopService
    {
        /// <summary>
        /// 帐户的登陆序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 分类系统分类ID
        /// </summary>
        [RequestStringField("sysSortId")]
        public string SysSortId { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="domainName"></param>
        public DownloadPropertyDefValueBySysSortIdRequest(string domainName)
            : base(domainName)
        {
            // This is assigned after the base constructor runs, so it replaces any RequestPath the
            // base constructor may have set.
            RequestPath = "API/Service/DownloadPropertyDefValueBySysSortId.ashx";
        }
    }
}
