/*
 * Request for the platform's gather-operate list, with the result read into
 * GetSysGatherOperateListResponse; it only sets the operation name.
 */
using Renrafen.ApiClient.Response.Engine;

namespace Renrafen.ApiClient.Request.Engine
{
    /// <summary>
    /// 获取平台合并操作请求
    /// </summary>
    public class GatherOperateGetRequest : BaseGetRequest<GetSysGatherOperateListResponse>
    {
        public GatherOperateGetRequest(string domainName) : base(domainName)
        {
            Op = "Renrafen.Sop.Engine.GatherOperate.Get";
        }
    }
}
