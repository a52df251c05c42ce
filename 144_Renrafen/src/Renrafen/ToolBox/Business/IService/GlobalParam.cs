namespace Renrafen.ToolBox.Business.IService
{
    /// <summary>
    /// 程序配置文件中工具箱设置的位置与缺省值
    /// </summary>
    internal static class GlobalParam
    {
        /// <summary>
        /// 配置节：程序设置
        /// </summary>
        public const string CONFIGNODE_APPSETTINGS = "AppConfig";

        /// <summary>
        /// 配置组：工具箱设置
        /// </summary>
        public const string CONFIGNODE_TOOLBOXSETTING = "Url";

        /// <summary>
        /// 用户服务订购页面地址的配置键
        /// </summary>
        public const string CONFIG_USERSERVICEORDERPAGEURL = "OrderService";

        /// <summary>
        /// 官网链接的配置键
        /// </summary>
        public const string CONFIG_LINKTOSSZG = "LinkToRenrafen";

        /// <summary>
        /// 官网链接没有配置时使用的地址
        /// </summary>
        public static string CONFIG_DEF_LINKTOSSZG
        {
            get { return DomainSetting.WebUrl; }
        }

        /// <summary>
        /// 查询付费及试用信息时传给用户服务的系统名称（与ServicePayment查询零售服务时相同）
        /// </summary>
        public const string SP_IS_TRY = "零售系统";
    }
}
