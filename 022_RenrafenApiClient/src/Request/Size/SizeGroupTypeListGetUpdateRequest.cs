/*
 * Request for size group relation data. It hands the domain to BaseGetUpdateRequest, typed to
 * SizeGroupTypeListGetResponse, and sets only Op; all other request behaviour comes from that base
 * class.
 */
using Renrafen.ApiClient.Tools;

namespace Renrafen.ApiClient.Request.Size
{
    /// <summary>
    /// 尺码组关联表数据读接口
    /// </summary>
    public class SizeGroupTypeListGetUpdateRequest : BaseGetUpdateRequest<Response.Size.SizeGroupTypeListGetResponse>
    {
        #region 构造方法

        /// <summary>
        /// 初始类基类
        /// </summary>
        /// <param name="domainName">请求域名</param>
        public SizeGroupTypeListGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Size.SizeGroupType.GetUpdate";
        }

        #endregion
    }
}
