namespace Renrafen.ToolBox.Business.ViewEntity
{
    /// <summary>
    /// 用户行为统计（user.Analysis）的登录信息；LoginId 不大于 0 时不上传
    /// </summary>
    public static class GatherBaseInfo
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public static string AdminName { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public static string AdminPwd { get; set; }

        /// <summary>
        /// 登录编号
        /// </summary>
        public static int LoginId { get; set; }
    }
}
