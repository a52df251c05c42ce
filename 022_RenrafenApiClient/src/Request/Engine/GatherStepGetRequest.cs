/*
 * Fetches gather-step details through BaseGetRequest with no extra fields and reads the reply as
 * GetSysGatherStepListResponse.
 */
using Renrafen.ApiClient.Response.Engine;

namespace Renrafen.ApiClient.Request.Engine
{
    /// <summary>
    /// 获取详细
    /// </summary>
    public class GatherStepGetRequest : BaseGetRequest<GetSysGatherStepListResponse>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName"></param>
        public GatherStepGetRequest(string domainName) : base(domainName)
        {
            // Shares its response type with GatherStepGetUpdateRequest; only this Op and the base
            // class differ.
            Op = "Renrafen.Sop.Engine.GatherStep.Get";
        }

    }
}
