/*
 * Carries the company.get result: each repeated Responses XML element becomes one CompanyResponse.
 */
using Alibaba.Api;
using AlibabaSdk.Domain.Company;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AlibabaSdk.Response
{
    public class CompanyGetResponse : AlibabaResponse
    {

        [XmlElement("Responses")]
        public List<CompanyResponse> Responses { get; set; }
    }
}
