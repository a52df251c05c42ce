namespace Renrafen.ToolBox.Business.Service.ToolServer.VDian
{
    /// <summary>
    /// 微店店铺的已解密授权令牌（VDTokenGetter 的缓存项）
    /// </summary>
    public class VDToken
    {
        /// <summary>
        /// 令牌
        /// </summary>
        public string Token { get; set; }
    }
}
