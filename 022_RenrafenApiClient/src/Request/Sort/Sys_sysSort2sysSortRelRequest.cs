/*
 * Request for system sort relation data. It hands the domain to BaseGetRequest, typed to
 * Sys_sysSort2sysSortRelResponse, and sets only Op, which lies under SortMapping even though the
 * class is in the Sort namespace.
 */
using Renrafen.ApiClient.Tools;

namespace Renrafen.ApiClient.Request.Sort
{
    /// <summary>
    /// 系统分类关系数据读接口
    /// </summary>
    public class Sys_sysSort2sysSortRelRequest : BaseGetRequest<Response.Sort.Sys_sysSort2sysSortRelResponse>
    {
        #region 构造方法

        /// <summary>
        /// 初始类基类
        /// </summary>
        /// <param name="domainName">请求域名</param>
        public Sys_sysSort2sysSortRelRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.SortMapping.SysSort2SysSortRel.Get";
        }

        #endregion
    }
}
