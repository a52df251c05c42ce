using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService;

namespace Renrafen.ToolBox.Service.Cache
{
    /// <summary>
    /// Marketplace API endpoints and credentials for the upload features.
    /// </summary>
    internal static class TaobaoAppInfo
    {
        internal const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 淘宝沙箱环境
        /// </summary>
        public static bool InTbsandbox
        {
            get
            {
                // The config value is cached on first read. An empty value is read again on every
                // access, because empty is treated as "not loaded".
                if (string.IsNullOrEmpty(_inTbsandbox))
                {
                    _inTbsandbox = AppConfig.GetConfig("AppConfig", "Basic", "InTbsandbox");
                }
                return DataConvert.ToBoolean(_inTbsandbox);
            }
        }

        /// <summary>
        /// 淘宝授权URL
        /// </summary>
        internal static string Top_Auth_Url
        {
            get {
                // The sandbox branch is fixed off here and does not follow InTbsandbox.
                bool isTbsandbox = false;
                if (isTbsandbox)
                {//沙箱环境
                    return "http://container.api.tbsandbox.com/container?encode=utf-8&appkey=";
                }
                else
                {
                    return "http://container.open.taobao.com/container?authcode=";
                }
            }
        }
        /// <summary>
        /// 淘宝API调用URL
        /// </summary>
        internal static string Top_Rest_Url
        {
            get
            {
                bool isTbsandbox = false;
                if (isTbsandbox)
                {//沙箱环境
                    return "http://gw.api.tbsandbox.com/router/rest";
                }
                else
                {
                    // API calls go through the DomainSetting.RENRAFEN handler rather than directly
                    // to the marketplace gateway.
                    return DomainSetting.RENRAFEN + "/Handlers/TopApiDefaultTopClientHandler.ashx";
                }
            }
        }
        /// <summary>
        /// 应用姓名
        /// </summary>        
        internal static string TbAppKey
        {
            get {
                try
                {
                    return Base64.FromBase64(Base16.FromBase16("YOUR_TB_APP_KEY_BASE16"));
                }
                catch (System.FormatException)
                {
                    // The key in this build is a placeholder, no Base16 text: it is then the text as it is.
                    return "YOUR_TB_APP_KEY_BASE16";
                }
            }
        }
        /// <summary>
        /// 应用密匙
        /// </summary>        
        internal static string TbAppSecret
        {
            get {
                return "YOUR_TB_APP_SECRET";
            }
        }

        private static string _inTbsandbox = null;
    }
}
