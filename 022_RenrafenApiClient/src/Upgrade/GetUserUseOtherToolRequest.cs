/*
 * Post request, keyed by toolCode, to the GetUserUseOtherTool handler. The constructor passes
 * domainName to the base and then sets RequestPath.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 获取用户是否使用过其他工具（容错）
    /// </summary>
    public class GetUserUseOtherToolRequest : BaseRequestForPost
    {

        /// <summary>
        /// 目标产品工具code
        /// </summary>
        [RequestStringField("toolCode")]
        public string ToolCode { set; get; }

        public GetUserUseOtherToolRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "api/GetUserUseOtherTool.ashx";
        }
    }
}
