/*
 * Asks for payment information. It identifies the caller by login sequence and MAC address and
 * names the service code and the ordered leaf service. It also carries a client-computed sign and
 * the remark id used when tipping. Every field goes out under the name in its RequestStringField
 * attribute.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    public class GetPayInfoResquest : BaseRequestForPost
    {
        /// <summary>
        /// 序列号
        /// </summary>
        [RequestStringFieldAttribute("sequence", false)]
        public string LoginSequence { get; set; }

        
        /// <summary>
        /// 树形服务项目代码
        /// </summary>
        [RequestStringFieldAttribute("serviceCode", false)]
        public string ServiceCode { get; set; }

        /// <summary>
        ///  mac地址
        /// </summary>
        [RequestStringFieldAttribute("mac", false)]
        public string Mac { get; set; }

        /// <summary>
        /// 订购的某个叶子服务
        /// </summary>
        [RequestStringFieldAttribute("superServiceCode", false)]
        public string SuperServiceCode { get; set; }

        /// <summary>
        /// 客户端签名
        /// </summary>
        [RequestStringFieldAttribute("sign", false)]
        public string Sign { get; set; }

        /// <summary>
        /// 打赏时的留言Id
        /// </summary>
        [RequestStringFieldAttribute("remarkId", false)]
        public string RemarkId { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="domainName"></param>
        public GetPayInfoResquest(string domainName)
            : base(domainName)
        {
            // The endpoint path is fixed here; only the domain given to the constructor varies.
            RequestPath = "api/Pay/GetPayInfo.ashx";
        }
    }
}
