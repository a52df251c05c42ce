/*
 * Requests updated property key names through the get-update base; the constructor sets an
 * operation name under the Sort namespace, and the generic argument selects the key name reply
 * type.
 */
using Renrafen.ApiClient.Response.Sort;

namespace Renrafen.ApiClient.Request.Sort
{
    public class Sys_propertyKeyNameGetUpdateRequest : BaseGetUpdateRequest<Sys_propertyKeyNameResponse>
    {

        #region 通用方法集

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public Sys_propertyKeyNameGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Sort.PropertyKeyName.GetUpdate";

        }
        #endregion

    }
}
