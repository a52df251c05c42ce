namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 当前登录的用户，登录成功后设置
    /// </summary>
    public static class CurrentLoginUser
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public static string UserName { get; set; }

        /// <summary>
        /// 登录序列号，调用服务器接口时传入
        /// </summary>
        public static string Sequence { get; set; }
    }
}
