/*
 * Reads the HuiMai app key and secret from the program settings on every access. Nothing is
 * cached, so a changed setting shows on the next read.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 惠买应用信息，取自程序设置（AppConfig/HuiMai）
    /// </summary>
    internal static class HuiMaiAppInfo
    {
        /// <summary>
        /// 应用AppKey
        /// </summary>
        internal static string AppKey
        {
            get { return AppConfig.GetConfig("AppConfig", "HuiMai", "AppKey"); }
        }

        /// <summary>
        /// 应用AppSecret
        /// </summary>
        internal static string AppSecret
        {
            get { return AppConfig.GetConfig("AppConfig", "HuiMai", "AppSecret"); }
        }
    }
}
