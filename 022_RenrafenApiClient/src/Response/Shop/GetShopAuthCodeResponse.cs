using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Shop
{
    /// <summary>
    /// 获取店铺授权码响应类
    /// </summary>
    public class GetShopAuthCodeResponse : BaseResponseForSop
    {
        /// <summary>
        /// 授权码
        /// </summary>
        [XmlElement("AuthCode")]
        public string AuthCode;

        /// <summary>
        /// 版本ID
        /// </summary>
        [XmlElement("sysId")]
        public string SysId;
    }
}
