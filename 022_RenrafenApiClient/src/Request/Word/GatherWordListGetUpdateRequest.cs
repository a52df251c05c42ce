/*
 * A get-update request whose only setup is naming its operation in the constructor. The base class
 * does the rest, and the reply deserializes into GetGatherWordListResponse.
 */
using Renrafen.ApiClient.Response.Word;

namespace Renrafen.ApiClient.Request.Word
{
    /// <summary>
    /// 获取更新
    /// </summary>
    public class GatherWordListGetUpdateRequest : BaseGetUpdateRequest<GetGatherWordListResponse>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName"></param>
        public GatherWordListGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Word.GetUpdate";
        }
    }
}
