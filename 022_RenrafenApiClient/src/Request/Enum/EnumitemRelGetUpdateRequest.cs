/*
 * Requests changed enum item relations through the get-update base; the constructor sets the
 * operation name once the base has taken the domain, and the generic argument names the reply
 * type.
 */
using Renrafen.ApiClient.Response.Enum;

namespace Renrafen.ApiClient.Request.Enum
{
    public class EnumitemRelGetUpdateRequest : BaseGetUpdateRequest<GetSysEnumitemRelListResponse>
    {
        #region 通用方法集

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public EnumitemRelGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Enum.EnumitemRel.GetUpdate";
        }
        #endregion
    }
}
