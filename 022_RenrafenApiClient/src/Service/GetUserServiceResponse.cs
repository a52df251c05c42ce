using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 获取用户自动服务信息响应类
    /// </summary>
    [Serializable]
    public class GetUserServiceResponse : BaseResponseForPost
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        [XmlElement("serviceName")]
        public string ServiceName;
        /// <summary>
        /// 服务编码
        /// </summary>
        [XmlElement("serviceCode")]
        public string ServiceCode;
        /// <summary>
        /// 服务是否为母服务
        /// </summary>
        [XmlElement("isSuperService")]
        public string IsSuperService;

        /// <summary>
        /// 服务指向的限额名称
        /// </summary>
        [XmlElement("itemName")]
        public string ItemName;

        /// <summary>
        /// 子服务中使用母服务
        /// </summary>
        [XmlElement("limitsName")]
        public string LimitsName;

        
        /// <summary>
        /// 母服务的限制数
        /// </summary>
        [XmlElement("limits")]
        public string Limits;

        /// <summary>
        /// 母服务限制数的单位，1表示个数, 2表示容量(M),3表示宝贝
        /// </summary>
        [XmlElement("limitsUnit")]
        public string LimitsUnit;
        /// <summary>
        /// 版本号
        /// </summary>
        [XmlElement("VersionNum")]
        public string VersionNum;

        /// <summary>
        /// 服务有效开始时间
        /// </summary>
        [XmlElement("effectiveDate")]
        public string EffectiveDate;
        /// <summary>
        /// 服务过期时间
        /// </summary>
        [XmlElement("expiryDate")]
        public string ExpiryDate;
        /// <summary>
        /// 免费服务自然天数
        /// </summary>
        [XmlElement("expiryDay")]
        public string ExpiryDay;

        /// <summary>
        /// 服务备注内容
        /// </summary>
        [XmlElement("remark")]
        public string Remark;

        /// <summary>
        /// 服务验证信息（被验证通过的结果）
        /// </summary>
        [XmlElement("verifyCode")]
        public string VerifyCode;

        /// <summary>
        /// 服务验证结果是否正确
        /// </summary>
        [XmlElement("verifyCodeIsRight")]
        public bool VerifyCodeIsRight;

        /// <summary>
        /// 需要的当日使用次数数据
        /// </summary>
        [XmlElement("todayUseCount")]
        public int TodayUseCount;

    }
}
