/*
 * Fixes Op in the constructor and adds SysSortId to the inherited Sequence and StartTime
 * parameters. Being an int, SysSortId is sent as "0" when never set.
 */
using Renrafen.ApiClient.Response.SortMapping.Property;
using Renrafen.ApiClient.Attributes;

namespace Renrafen.ApiClient.Request.SortMapping.Property
{
    /// <summary>
    /// 获取sop分类属性id缺省值
    /// </summary>
    public class PrdPropertyRelDelGetUpdateBySysSortIdRequest : BaseGetUpdateRequest<GetSysPrdPropertyRelDelListResponse>
    {
        public PrdPropertyRelDelGetUpdateBySysSortIdRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.SortMapping.Property.PrdPropertyRelDel.GetUpdateBySysSortId";
        }

        /// <summary>
        /// Sop采集前端类目ID 大于 0时更新更新时间只更新该 SOP类目信息
        /// </summary>
        [RequestStringField("SysSortId", true)]
        public int SysSortId { get; set; }
    }
}
