/*
 * Each property read calls AppConfig.GetConfig afresh with the AppConfig, QuaveZa and key names;
 * this class stores nothing, so a changed setting shows on the next read.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.Cache
{
    /// <summary>
    /// 有赞应用信息，取自程序设置（AppConfig/QuaveZa）
    /// </summary>
    internal static class QuaveZaAppInfo
    {
        /// <summary>
        /// 应用AppKey
        /// </summary>
        internal static string QuaveZaAppKey
        {
            get { return AppConfig.GetConfig("AppConfig", "QuaveZa", "AppKey"); }
        }

        /// <summary>
        /// 应用AppSecret
        /// </summary>
        internal static string QuaveZaAppSecret
        {
            get { return AppConfig.GetConfig("AppConfig", "QuaveZa", "AppSecret"); }
        }
    }
}
