/*
 * Binds the Op name for the engine OperateContent Get call to GetSysOperateContentListResponse
 * through BaseGetRequest, given only a server domain name.
 */
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response.Engine;
namespace Renrafen.ApiClient.Request.Engine
{
    public class OperateContentGetRequest : BaseGetRequest<GetSysOperateContentListResponse>
    {
        public OperateContentGetRequest(string domainName)
            : base(domainName)
        {

            this.Op = "Renrafen.Sop.Engine.OperateContent.Get";
        }
    }

}
