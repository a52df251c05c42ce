namespace Renrafen.ToolBox.Business.Service.ToolServer.Taobao
{
    /// <summary>
    /// 淘宝会话身份：应用编号、会话码、签名以及授权用户的编号和昵称
    /// </summary>
    public class TopContext
    {
        /// <summary>
        /// 应用编号
        /// </summary>
        public string AppKey { get; set; }

        /// <summary>
        /// 会话码
        /// </summary>
        public string SessionKey { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string Signature { get; set; }

        /// <summary>
        /// 授权用户编号
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 授权用户昵称
        /// </summary>
        public string UserNick { get; set; }
    }
}
