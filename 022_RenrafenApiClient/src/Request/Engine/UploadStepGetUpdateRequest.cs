/*
 * Derives from BaseGetUpdateRequest with results typed as GetSysUploadStepListResponse; the
 * constructor forwards the domain name and sets Op to the UploadStep GetUpdate operation.
 */
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Response.Engine;

namespace Renrafen.ApiClient.Request.Engine
{
    /// <summary>
    /// Renrafen.Sop.Engine.UploadStep.GetUpdate
    /// 获取上传步骤
    /// </summary>
    public class UploadStepGetUpdateRequest : BaseGetUpdateRequest<GetSysUploadStepListResponse>
    {
        public UploadStepGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Engine.UploadStep.GetUpdate";
        }
    }
}
