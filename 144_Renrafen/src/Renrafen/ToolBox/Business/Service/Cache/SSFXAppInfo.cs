/*
 * Reads four SSFX settings from one AppConfig section on every access: the key, the secret, the
 * REST address and the login address. None of them is cached.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 分销平台应用信息，取自程序设置（AppConfig/SSFX）
    /// </summary>
    internal static class SSFXAppInfo
    {
        /// <summary>
        /// 应用AppKey
        /// </summary>
        internal static string SSFXAppKey
        {
            get { return AppConfig.GetConfig("AppConfig", "SSFX", "AppKey"); }
        }

        /// <summary>
        /// 应用AppSecret
        /// </summary>
        internal static string SSFXAppSecret
        {
            get { return AppConfig.GetConfig("AppConfig", "SSFX", "AppSecret"); }
        }

        /// <summary>
        /// 接口调用地址
        /// </summary>
        internal static string SSFX_REST_URL
        {
            // RestUrl and LoginUrl are separate keys, so the two addresses can be set
            // independently of each other.
            get { return AppConfig.GetConfig("AppConfig", "SSFX", "RestUrl"); }
        }

        /// <summary>
        /// 登录接口地址
        /// </summary>
        internal static string SSFX_Login_URL
        {
            get { return AppConfig.GetConfig("AppConfig", "SSFX", "LoginUrl"); }
        }
    }
}
