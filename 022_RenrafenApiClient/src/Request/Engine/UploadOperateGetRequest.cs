/*
 * Binds the Op name for the engine UploadOperate Get call to GetSysUploadOperateListResponse
 * through BaseGetRequest, given only a server domain name.
 */
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response.Engine;
namespace Renrafen.ApiClient.Request.Engine
{
    public class UploadOperateGetRequest : BaseGetRequest<GetSysUploadOperateListResponse>
    {
        public UploadOperateGetRequest(string domainName) : base(domainName)
        {
            this.Op = "Renrafen.Sop.Engine.UploadOperate.Get";
        }
    }
}
