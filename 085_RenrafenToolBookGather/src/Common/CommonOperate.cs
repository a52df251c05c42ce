/*
 * Fetches a response through CommonApiClient and re-requests it after a growing pause when the
 * body carries an access-restricted marker. It also builds item links by filling a configured
 * template with an item key.
 */
using System;
using System.Linq;
using System.Text;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.BookGather.Common
{
    public static class CommonOperate
    {
        /// <summary>
        /// 获取返回的结果内容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="encoding"></param>
        /// <param name="rquestMethod"></param>
        /// <param name="isIE"></param>
        /// <param name="referer"></param>
        /// <param name="times"></param>
        /// <returns></returns>
        public static string GetResponseResultBody(string url, Encoding encoding, string rquestMethod, bool isIE, string referer, ref int times)
        {
            string returnValue = string.Empty;
            CommonApiClient _ch = new CommonApiClient();
            returnValue = _ch.Invoke(url, encoding, rquestMethod, isIE, referer);
            // A null or empty response is returned as is, with no retry.
            if (!string.IsNullOrEmpty(returnValue))
            {

                // Retries only while times is below 3, so a caller starting at 0 makes at most
                // four requests; the ref counter keeps the count across the recursive calls.
                if (times < 3 && returnValue.Contains("访问受限了"))
                {
                    times = times + 1;
                    // The pause grows with the count: 1, 2, then 3 seconds before the second,
                    // third and fourth request.
                    System.Threading.Thread.Sleep(times * 1000);
                    return GetResponseResultBody(url, encoding, rquestMethod, isIE, referer, ref times);
                }
            }
            return returnValue;
            
        }

        #region PlayAuction买东西

        /// <summary>
        /// 获得商品连接
        /// </summary>
        /// <param name="onlinkey"></param>
        /// <returns></returns>
        public static string GetItemUrl(string onlinkey, string sysName)
        {
            string url = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", sysName, "ItemShowUrl", "");
            // The key fills the template's {0} placeholder.
            return string.Format(url, onlinkey);

        }
        #endregion
    }
}
