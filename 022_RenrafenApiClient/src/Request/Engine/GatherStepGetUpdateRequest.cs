/*
 * Fetches gather-step updates. It shares GetSysGatherStepListResponse with GatherStepGetRequest
 * but derives from BaseGetUpdateRequest.
 */
using Renrafen.ApiClient.Response.Engine;

namespace Renrafen.ApiClient.Request.Engine
{
    /// <summary>
    /// 获取更新
    /// </summary>
    public class GatherStepGetUpdateRequest : BaseGetUpdateRequest<GetSysGatherStepListResponse>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName"></param>
        public GatherStepGetUpdateRequest(string domainName)
            : base(domainName)
        {
            // The Op differs from the Get variant only by its GetUpdate suffix.
            Op = "Renrafen.Sop.Engine.GatherStep.GetUpdate";
        }
    }
}
