using Renrafen.ApiClient.Response.Engine;
using Renrafen.ApiClient.Request;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Engine
{
    /// <summary>
    /// Renrafen.Sop.Engine.ConditionMap.Get
    /// 获取状态映射
    /// </summary>
    public class ConditionMapGetRequest : BaseGetRequest< GetConditionMapListResponse>
    {
        /// <summary>
        /// This class is in Renrafen.ApiClient.Engine, not Request.Engine, so callers need that
        /// namespace.
        /// </summary>
        public ConditionMapGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Engine.ConditionMap.Get";
        }
    }
}
