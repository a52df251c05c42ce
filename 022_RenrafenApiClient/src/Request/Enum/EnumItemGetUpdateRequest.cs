/*
 * Sets Op to Renrafen.Sop.Enum.EnumItem.GetUpdate; the generic argument types the reply as
 * GetSysEnumItemListResponse.
 */
using Renrafen.ApiClient.Response.Enum;

namespace Renrafen.ApiClient.Request.Enum
{
    /// <summary>
    /// 获取更新
    /// </summary>
    public class EnumItemGetUpdateRequest : BaseGetUpdateRequest<GetSysEnumItemListResponse>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName"></param>
        public EnumItemGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Enum.EnumItem.GetUpdate";
        }
    }
}
