/*
 * Asks the net-shop service for the property definitions of one system category. It sends the
 * caller's login sequence and the category id, and the constructor fixes the service endpoint.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.NetShop
{
    /// <summary>
    /// 根据电商类别获取属性信息
    /// </summary>
    public class DownloadPropertyInfoBySysSortIdRequest : BaseRequestForNetShopService
    {

        /// <summary>
        /// 序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 系统分类Id
        /// </summary>
        [RequestStringField("sysSortId")]
        public string SysSortId { get; set; }

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName"></param>
        public DownloadPropertyInfoBySysSortIdRequest(string domainName)
            : base(domainName)
        {
            // The path sits under API/Service, like the other net-shop service requests.
            RequestPath = "API/Service/DownloadPropertyInfoBySysSortId.ashx";
        }

        #endregion
    }
}
