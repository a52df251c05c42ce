/*
 * Nested shapes of a company.get sub-response, named for JSON through XmlElement. Result.Result
 * holds one Company object rather than a list.
 */
using System;
using System.Xml.Serialization;
using Alibaba.Api;

namespace AlibabaSdk.Domain.Company
{
    /// <summary>
    /// company.get 的一个子响应：Result.Result 为查到的公司
    /// </summary>
    [Serializable]
    public class CompanyResponse
    {
        [XmlElement("Status")]
        public AlibabaStatus Status { get; set; }

        [XmlElement("Result")]
        public CompanyResult Result { get; set; }
    }

    /// <summary>
    /// 查询结果
    /// </summary>
    [Serializable]
    public class CompanyResult
    {
        /// <summary>
        /// A single object, so no list conversion applies here.
        /// </summary>
        [XmlElement("Result")]
        public Company Result { get; set; }
    }

    /// <summary>
    /// 公司信息
    /// </summary>
    [Serializable]
    public class Company
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        [XmlElement("companyId")]
        public long CompanyId { get; set; }
    }
}
