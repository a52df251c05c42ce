/*
 * Request for element property type data. It hands the domain to BaseGetUpdateRequest, typed to
 * GetSysElementPropertyTypeListResponse, and sets only Op; all other request behaviour comes from
 * that base class.
 */
using Renrafen.ApiClient.Tools;

namespace Renrafen.ApiClient.Request.Engine
{
    /// <summary>
    /// 元素属性数据读接口
    /// </summary>
    public class ElementPropertyTypeGetUpdateRequest : BaseGetUpdateRequest<Response.Engine.GetSysElementPropertyTypeListResponse>
    {
        #region 构造方法

        /// <summary>
        /// 初始类基类
        /// </summary>
        /// <param name="domainName">请求域名</param>
        public ElementPropertyTypeGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Engine.ElementPropertyType.GetUpdate";
        }

        #endregion
    }
}
