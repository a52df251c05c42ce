using Renrafen.ToolBox.Business.IService;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 淘宝（百川）应用信息。The key and secret are those of Renrafen.ToolBox.Service.Cache.TaobaoAppInfo;
    /// the two flags are set by the callers before each client or authorization.
    /// </summary>
    internal static class NewTaobaoAppInfo
    {
        /// <summary>
        /// 是否沙箱环境
        /// </summary>
        internal static bool _inTbsandbox;

        /// <summary>
        /// 是否来源于分销管家授权
        /// </summary>
        internal static bool _isFXGJ;

        /// <summary>
        /// 应用AppKey
        /// </summary>
        internal static string TbAppKey
        {
            get { return Renrafen.ToolBox.Service.Cache.TaobaoAppInfo.TbAppKey; }
        }

        /// <summary>
        /// 应用密匙
        /// </summary>
        internal static string TbAppSecret
        {
            get { return Renrafen.ToolBox.Service.Cache.TaobaoAppInfo.TbAppSecret; }
        }

        /// <summary>
        /// 淘宝授权URL，后接AppKey
        /// </summary>
        internal static string Top_Auth_Url
        {
            get { return "https://oauth.taobao.com/authorize?response_type=code&client_id="; }
        }

        /// <summary>
        /// 授权回调地址
        /// </summary>
        internal static string Tb_Redirect_Url
        {
            get { return DomainSetting.RENRAFEN + "/Handlers/TopAuthHandler.ashx"; }
        }
    }
}
