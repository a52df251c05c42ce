/*
 * Builds the parameters for a company.get call. The caller sets MemberId and optionally
 * ReturnFields, and GetParameters turns them into a name-value dictionary. CompanyGetResponse is
 * the typed result this request is bound to.
 */
using Alibaba.Api.Request;
using System.Collections.Generic;
using AlibabaSdk.Response;
using Alibaba.Api;

namespace AlibabaSdk.Request
{
    /// <summary>
    /// 公司信息接收接口
    /// </summary>
    public class CompanyGetRequest : IAlibabaRequest<CompanyGetResponse>
    {
        /// <summary>
        /// 获取公司信息的api名称
        /// </summary>
        public string GetApiName()
        {
            // Operation name that these parameters are sent to.
            return "company.get";
        }
        #region 集合

        private string _memberId;

        public string MemberId { get { return _memberId; } set { _memberId = value; } }

        private string _returnFields;

        public string ReturnFields { get { return _returnFields; } set { _returnFields = value; } }
        #endregion
        public IDictionary<string, string> GetParameters()
        {
            AlibabaDictionary parameters = new AlibabaDictionary();
            parameters.Add("memberId", MemberId);
            // A null or empty ReturnFields falls back to the built-in default field list; any
            // other value is passed through unchanged, with no check.
            if (string.IsNullOrEmpty(ReturnFields)) {
                parameters.Add("returnFields", "companyId,companyName,companyNameEN,bizModel,bizPlace,productionService,companyCategoryInfo,profile,homepageUrl");
            }
            else {
                parameters.Add("returnFields", ReturnFields);
            }
            
            return parameters;
        }
    }
}
