namespace Renrafen.Tool.SnatchPicture.DbEntity
{
    /// <summary>
    /// 主数据库（DB\nsdata.sdf）的连接参数
    /// </summary>
    public static class Conn
    {
        /// <summary>
        /// 数据库密码（Base64），与其它工具连接 nsdata.sdf 时用的相同
        /// </summary>
        public const string DB_PWD = "Nd2NT5Z+Dd8jynuvFlxqSJsyKYjXzqSXyt7hP+4rwaVwPVxHDOkNyZQtpFibpO6v";
    }
}
