using Resources2;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService;

namespace ServiceCredentials
{
    /// <summary>
    /// 域名配置静态类
    /// </summary>
    internal static class ServiceConfig
    {
        private static string _inTbsandbox = null;

        /// <summary>
        /// 是否在沙箱环境中
        /// </summary>
        public static bool InTbsandbox
        {
            get
            {
                // The config value is read once and cached; an empty setting is read again on
                // every access.
                if (string.IsNullOrEmpty(_inTbsandbox))
                {
                    _inTbsandbox = AppConfig.GetConfig(StringTable.GetText2(1728), StringTable.GetText2(1750), StringTable.GetText2(32008));
                }
                // The cached text is converted each time, so the result follows DataConvert's
                // handling of unrecognised text.
                return DataConvert.ToBoolean(_inTbsandbox);
            }
        }

        internal static string GetBasePath()
        {
            return StringTable.GetText2(32168);
        }

        internal static string GetDomainUrl()
        {
            return DomainSetting.MainSiteUrl + StringTable.GetText2(32358);
        }

        /// <summary>
        /// The stored text is Base16-decoded first and then Base64-decoded; the order must match
        /// how it was encoded.
        /// </summary>
        internal static string GetDecodedKey()
        {
            string key = StringTable.GetText2(32450);
            try
            {
                return Base64.FromBase64(Base16.FromBase16(key));
            }
            catch (System.FormatException)
            {
                // Hidden strings stay undecoded in this build (the id's own text), which is no
                // Base16 text: the key is then that text as it is.
                return key;
            }
        }

        internal static string GetDefaultValue()
        {
            return StringTable.GetText2(32502);
        }
    }
}
