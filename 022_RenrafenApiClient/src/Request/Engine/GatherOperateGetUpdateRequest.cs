/*
 * Requests updated gather-operation records. The Op name picks the server operation, and the reply
 * is read as GetSysGatherOperateListResponse.
 */
using Renrafen.ApiClient.Response.Engine;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Request.Engine
{
    public class GatherOperateGetUpdateRequest : BaseGetUpdateRequest<GetSysGatherOperateListResponse>
    {
        public GatherOperateGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Engine.GatherOperate.GetUpdate";
        }
    }
}
