/*
 * Turns a product page URL into a ProductInfo by matching it against a regular expression. The
 * URL-only overload assumes system id 1. For that id, the pattern comes from the
 * AppConfig/Taobao/SnatchUrl setting, or from PublicParameter.taobaoPattern when that setting is
 * empty, and the match result is stamped with the id. Any other id, or a URL that does not match,
 * yields null.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ItemFission.Common
{
    public class CommonService
    {
        public static ProductInfo GetPrdInfo(string url)
        {
            int sysId = 1;
            return GetPrdInfo(url, sysId);
        }

        public static ProductInfo GetPrdInfo(string url, int sysId)
        {
            ProductInfo itemInfo = null;
            string pattern = string.Empty;
            if (sysId == 1)//淘宝
            {
                pattern = ConfigData.GetSysConfig("AppConfig", "Taobao", "SnatchUrl", "");
                if (string.IsNullOrEmpty(pattern) == true)
                {
                    pattern = PublicParameter.taobaoPattern;
                }
                itemInfo = GetPrdInfo(url, pattern);
                if (itemInfo != null)
                {
                    itemInfo.SysId = sysId;
                    return itemInfo;
                }
            }
            return null;
        }

        public static ProductInfo GetPrdInfo(string url, string pattern)
        {
            // The pattern is compiled on every call and matched without regard to case; a null or
            // malformed pattern makes the Regex constructor throw.
            Regex re = new Regex(pattern, RegexOptions.IgnoreCase);
            Match ma = re.Match(url);
            if (ma.Success)
            {
                ProductInfo itemInfo = new ProductInfo();
                itemInfo.Url = url;
                // ItemCode stays unset when the pattern has no itemCode group or that group
                // captured nothing.
                if (ma.Groups["itemCode"].Success)
                {
                    itemInfo.ItemCode = ma.Groups["itemCode"].Value;
                }
                return itemInfo;
            }
            return null;
        }

    }
}
