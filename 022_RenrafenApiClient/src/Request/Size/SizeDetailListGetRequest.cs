/*
 * Get request for size detail rows, typed to SizeDetailListGetResponse, whose constructor forwards
 * the domain and sets Op to Size.SizeDetail.Get.
 */
using Renrafen.ApiClient.Response.Size;

namespace Renrafen.ApiClient.Request.Size
{
    /// <summary>
    ///  系统尺码明细表
    /// </summary>
    public class SizeDetailListGetRequest : BaseGetRequest< SizeDetailListGetResponse>
    {
        public SizeDetailListGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Size.SizeDetail.Get";
        }
    }
}
