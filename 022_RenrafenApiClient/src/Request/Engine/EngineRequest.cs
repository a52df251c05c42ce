/*
 * Three engine request types, each differing only in the operation name its constructor sets and
 * in the response type given to its base. The two DataOpeType requests share
 * GetSysDataOpeTypeListResponse, one deriving from BaseGetRequest with a Get operation and the
 * other from BaseGetUpdateRequest with a GetUpdate operation.
 */
using System;
using Renrafen.ApiClient.Response.Engine;

namespace Renrafen.ApiClient.Request.Engine
{
    public class UploadStepGetRequest : BaseGetRequest<GetSysUploadStepListResponse> {

        public UploadStepGetRequest(String domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Engine.UploadStep.Get";
        }
    }

    public class DataOpeTypeGetRequest : BaseGetRequest<GetSysDataOpeTypeListResponse>
    {
        public DataOpeTypeGetRequest(String domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Engine.DataOpeType.Get";
        }
    }

    public class DataOpeTypeGetUpdateRequest : BaseGetUpdateRequest<GetSysDataOpeTypeListResponse>
    {
        public DataOpeTypeGetUpdateRequest(String domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Engine.DataOpeType.GetUpdate";
        }
    }
}
