/*
 * Post request to the UpdateProductUseCount handler with a login sequence and a tool code. The
 * constructor passes domainName to the base and then sets RequestPath.
 */
using System.Xml.Serialization;
using Renrafen.CommonUtil;


namespace Renrafen.ApiClient.Upgrade
{
    public class UpdateProductUseCountRequest : BaseRequestForPost
    {

        /// <summary>
        /// 当前帐号与密码组合
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 目标产品工具code
        /// </summary>
        [RequestStringField("toolCode")]
        public string ToolCode { set; get; }

        public UpdateProductUseCountRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "api/UpdateProductUseCount.ashx";
        }
    }
}
