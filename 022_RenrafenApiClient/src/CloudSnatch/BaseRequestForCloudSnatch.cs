namespace Renrafen.ApiClient.CloudSnatch
{
    /// <summary>
    /// 云抓取http请求基类：与网店数据服务的请求相同，按RequestStringField收集参数post到域名+请求路径，返回响应文本
    /// </summary>
    public class BaseRequestForCloudSnatch : BaseRequestForNetShopService
    {
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="domainName">云抓取服务域名</param>
        public BaseRequestForCloudSnatch(string domainName)
            : base(domainName)
        {
        }
    }
}
