/*
 * Holds the string constants that name cloud-snatch and price-control settings. These include the
 * group, section and keys for entries in the system configuration, the fallback value for each
 * cloud-snatch key, and one key in the program config file. All are const strings, so callers
 * compare or look up by these exact texts.
 */
namespace Renrafen.ToolBox.Business.Service.CloudSnatch
{
    /// <summary>
    /// 系统配置（sys_sysConfig）中云采集设置所在的配置组
    /// </summary>
    internal static class SysConstConfig
    {
        public const string BaseConfig = "BaseConfig";
    }

    /// <summary>
    /// 系统配置中云采集设置所在的配置节
    /// </summary>
    internal static class ConfigType
    {
        public const string Value = "Value";
    }

    /// <summary>
    /// 云采集设置的配置键
    /// </summary>
    internal static class SysConfigKey
    {
        /// <summary>
        /// Each key here has a same-named default in ConfigDefaultValue, so the fallback for a key
        /// can be found by the same member name.
        /// </summary>
        public const string CloudSnatchFailedDownloadLimit = "CloudSnatchFailedDownloadLimit";
        public const string CloudSnatchWaitItemLimit = "CloudSnatchWaitItemLimit";
        public const string CloudSnatchDownloadInterval = "CloudSnatchDownloadInterval";
        public const string LoopGetReadyCloudSnatchItemInterval = "LoopGetReadyCloudSnatchItemInterval";
    }

    /// <summary>
    /// 云采集设置没有配置时的缺省值（与采集线程自身的缺省值相同）
    /// </summary>
    internal static class ConfigDefaultValue
    {
        /// <summary>
        /// The defaults are strings, not numbers, so a caller that wants the value 4 must parse "4"
        /// itself.
        /// </summary>
        public const string CloudSnatchFailedDownloadLimit = "4";
        public const string CloudSnatchWaitItemLimit = "20";
        public const string CloudSnatchDownloadInterval = "20";
        public const string LoopGetReadyCloudSnatchItemInterval = "10";
    }

    /// <summary>
    /// 程序配置文件（AppConfig.xml）中云采集设置的键
    /// </summary>
    internal static class ConfigKey
    {
        public const string CloudSnatchSwitchReadyType = "CloudSnatchSwitchReadyType";
    }

    /// <summary>
    /// 系统配置中价格监控（自动刷新宝贝）的配置组、配置节和键
    /// </summary>
    internal static class SysConfigConstant
    {
        public const string PriceControlModule = "PriceControlModule";
        public const string AutoRefreshItemTime = "AutoRefreshItemTime";
        public const string RefreshTimeInterVal = "RefreshTimeInterVal";
    }
}
