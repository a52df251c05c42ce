/*
 * Asks for updated system enum items through the get-update base; after the base stores the
 * domain, the constructor sets the operation name, and the generic argument gives the reply list
 * type.
 */
using Renrafen.ApiClient.Response.Enum;

namespace Renrafen.ApiClient.Request.Enum
{
    public class SysEnumItemGetUpdateRequest : BaseGetUpdateRequest<GetSysSysEnumItemListResponse>
    {
        #region 通用方法集

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public SysEnumItemGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Enum.SysEnumItem.GetUpdate";
        }
        #endregion
    }
}
