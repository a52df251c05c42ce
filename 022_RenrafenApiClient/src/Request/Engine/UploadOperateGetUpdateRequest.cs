/*
 * GetUpdate request for upload operations. Op is fixed in the constructor, and the reply is typed
 * as GetSysUploadOperateListResponse.
 */
using Renrafen.ApiClient.Response.Engine;

namespace Renrafen.ApiClient.Request.Engine
{
    public class UploadOperateGetUpdateRequest : BaseGetUpdateRequest<GetSysUploadOperateListResponse>
    {
        public UploadOperateGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Engine.UploadOperate.GetUpdate";
        }
    }
}
