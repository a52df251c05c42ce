/*
 * GetUpdate request for operate content. Op is fixed in the constructor, and the reply is typed as
 * GetSysOperateContentListResponse.
 */
using Renrafen.ApiClient.Response.Engine;

namespace Renrafen.ApiClient.Request.Engine
{
    public class OperateContentGetUpdateRequest : BaseGetUpdateRequest<GetSysOperateContentListResponse>
    {
        public OperateContentGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Engine.OperateContent.GetUpdate";
        }
    }
}
