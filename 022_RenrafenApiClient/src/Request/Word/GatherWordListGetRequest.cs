/*
 * Fetches the gather word list through BaseGetRequest with no extra fields and reads the reply as
 * GetGatherWordListResponse.
 */
using Renrafen.ApiClient.Response.Word;

namespace Renrafen.ApiClient.Request.Word
{
    /// <summary>
    /// 获取有效性列表
    /// </summary>
    public class GatherWordListGetRequest : BaseGetRequest<GetGatherWordListResponse>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName"></param>
        public GatherWordListGetRequest(string domainName)
            : base(domainName)
        {
            // The operation is Word.GetValidList, so it is reached by that name rather than by the
            // class name.
            Op = "Renrafen.Sop.Word.GetValidList";
        }
    }
}
