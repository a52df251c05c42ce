/*
 * Reads the VDian app key and secret again from the program settings on each access. They use the
 * keys AppKey and AppSecret under the VDian section, the same layout the other platforms use.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 微店应用信息，取自程序设置（AppConfig/VDian）
    /// </summary>
    internal static class VDianAppInfo
    {
        /// <summary>
        /// 应用AppKey
        /// </summary>
        internal static string VDAppKey
        {
            get { return AppConfig.GetConfig("AppConfig", "VDian", "AppKey"); }
        }

        /// <summary>
        /// 应用AppSecret
        /// </summary>
        internal static string VDAppSecret
        {
            get { return AppConfig.GetConfig("AppConfig", "VDian", "AppSecret"); }
        }
    }
}
