/*
 * Exposes HuiMaiAppInfo's AppKey and AppSecret to this assembly as read-only properties. They read
 * the source on every access.
 */
using Renrafen.ToolBox.Business.Service.Cache;

namespace App.HmFactories
{
    /// <summary>
    /// 惠买应用的 AppKey/AppSecret（HuiMaiAppInfo）。
    /// </summary>
    internal static class HmAppCredentials
    {
        internal static string AppKey
        {
            get { return HuiMaiAppInfo.AppKey; }
        }

        internal static string AppSecret
        {
            get { return HuiMaiAppInfo.AppSecret; }
        }
    }
}
