namespace Renrafen.Tool.ComModule.TransRenrafenData.DbEntity
{
    /// <summary>
    /// 平台的SysId
    /// </summary>
    public enum EnumSysId
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        TaoBao = 1
    }

    /// <summary>
    /// 下载任务的状态(sys_downloadTask.downloadstate，默认为1)
    /// </summary>
    public enum EnumDownLoadState
    {
        /// <summary>
        /// 新建，尚未下载
        /// </summary>
        None = 1
    }

    /// <summary>
    /// 记录的删除状态(del列：默认为0，1是已删除)
    /// </summary>
    public enum EnumDataState
    {
        /// <summary>
        /// 正常(未删除)
        /// </summary>
        None = 0
    }

    /// <summary>
    /// 甩手掌柜数据库的密钥
    /// </summary>
    public static class Keys
    {
        /// <summary>
        /// 数据库密码(Base64)。数据库为SQLite，连接串中的Password不使用，所以为空。
        /// </summary>
        public static readonly string passwordKey = string.Empty;
    }
}
