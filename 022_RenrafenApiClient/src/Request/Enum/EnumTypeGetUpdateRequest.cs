/*
 * Fetches enum-type updates through BaseGetUpdateRequest, adding no fields and reading the reply
 * as GetSysEnumTypeListResponse.
 */
using Renrafen.ApiClient.Response.Enum;

namespace Renrafen.ApiClient.Request.Enum
{
    /// <summary>
    /// 获取更新
    /// </summary>
    public class EnumTypeGetUpdateRequest : BaseGetUpdateRequest<GetSysEnumTypeListResponse>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName"></param>
        public EnumTypeGetUpdateRequest(string domainName)
            : base(domainName)
        {
            // Apart from the response type, this Op string is the class's only addition to its
            // base.
            Op = "Renrafen.Sop.Enum.EnumType.GetUpdate";
        }
    }
}
