/*
 * Each property reads the settings again on every access, with no caching, so edits to the MGJ
 * section take effect on the next read of MGJAppKey or MGJAppSecret.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 蘑菇街应用信息（蘑菇街与蘑菇街小店共用），取自程序设置（AppConfig/MGJ）
    /// </summary>
    internal static class MGJAppInfo
    {
        /// <summary>
        /// 应用AppKey
        /// </summary>
        internal static string MGJAppKey
        {
            get { return AppConfig.GetConfig("AppConfig", "MGJ", "AppKey"); }
        }

        /// <summary>
        /// 应用AppSecret
        /// </summary>
        internal static string MGJAppSecret
        {
            get { return AppConfig.GetConfig("AppConfig", "MGJ", "AppSecret"); }
        }
    }
}
