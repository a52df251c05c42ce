/*
 * Asks for updated size details through the get-update base; the constructor sets the operation
 * name, and the reply arrives as a list of size detail rows.
 */
using Renrafen.ApiClient.Response.Size;

namespace Renrafen.ApiClient.Request.Size
{
    public class SizeDetailListGetUpdateRequest : BaseGetUpdateRequest<SizeDetailListGetResponse>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public SizeDetailListGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Size.SizeDetail.GetUpdate";
        }

    }
}
