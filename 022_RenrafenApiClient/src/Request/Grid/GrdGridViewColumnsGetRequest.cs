/*
 * Request for the columns shown in grid views. It hands the domain to BaseGetRequest, typed to
 * GetGrdGridViewColumnsListResponse, and sets only Op, which names a Get operation rather than
 * GetUpdate.
 */
using Renrafen.ApiClient.Tools;

namespace Renrafen.ApiClient.Request.Grid
{
    /// <summary>
    /// Gird格式页面显示列数据读接口
    /// </summary>
    public class GrdGridViewColumnsGetRequest : BaseGetRequest<Response.Grid.GetGrdGridViewColumnsListResponse>
    {
        #region 构造方法

        /// <summary>
        /// 初始类基类
        /// </summary>
        /// <param name="domainName">请求域名</param>
        public GrdGridViewColumnsGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Grid.GrdGridViewColumns.Get";
        }

        #endregion
    }
}
