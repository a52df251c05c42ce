/*
 * Builds Hui Mai clients: a null or empty partner yields null, otherwise a new client with the
 * AppKey and AppSecret read from HuiMaiAppInfo at call time.
 */
namespace Renrafen.ToolBox.Business.Service.ToolServer.HuiMai
{
    static class DefaultHuiMaiClientExtendFactory
    {
        public static DefaultHuiMaiClientExtend GetHuiMaiClient(string partner)
        {
            DefaultHuiMaiClientExtend huiMaiClient = null;
            if (!string.IsNullOrEmpty(partner))
                huiMaiClient = new DefaultHuiMaiClientExtend("http://203.0.113.10/mall_huimai/api/",
                    Renrafen.ToolBox.Business.Service.Cache.HuiMaiAppInfo.AppKey,
                    Renrafen.ToolBox.Business.Service.Cache.HuiMaiAppInfo.AppSecret, partner);
            return huiMaiClient;
        }
    }
}
