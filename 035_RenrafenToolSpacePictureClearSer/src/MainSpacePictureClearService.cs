/*
 * Works out an online item's state by fetching its page and matching a notice text, and passes
 * clear-record and clear-setting reads and writes straight to the injected dao.
 * GetItemStateInfoByOnlinekey fetches the page through GetItemResponseContent and retries when the
 * response is empty. It then maps the matched notice to "仓库宝贝", "宝贝已删除" or the default "禁止删除". The
 * other public methods add no logic of their own and return the dao's results unchanged.
 */
using System;
using System.Linq;
using System.Text;
using Renrafen.Tool.SpacePictureClear.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SpacePictureClear.IService;
using Renrafen.Tool.ComModule.Commom;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.SpacePictureClear.Service
{
    /// <summary>
    /// 清理图片
    /// </summary>
    public class MainSpacePictureClearService : BaseService, IMainSpacePictureClearService
    {
        private IMainSpacePictureClearDao _dao;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="dao"></param>
        public MainSpacePictureClearService(IMainSpacePictureClearDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 根据宝贝onlinekey获取宝贝状态信息
        /// </summary>
        /// <param name="onlinekey"></param>
        /// <returns></returns>
        public string GetItemStateInfoByOnlinekey(string onlinekey)
        {
            string itemStateInfo = string.Empty;

            //参数验证
            if (string.IsNullOrEmpty(onlinekey))
            {
                // A null or empty key yields "禁止删除" without sending any request.
                return itemStateInfo = "禁止删除";
            }

            int count = 0;
            string itemResponseContent = GetItemResponseContent(onlinekey);
            if (string.IsNullOrEmpty(itemResponseContent))
            {
                // The first fetch plus up to two retries gives at most three requests, because
                // count starts at 0 and the loop runs only for count 0 and 1.
                for (; count < 2; count++)
                {
                    itemResponseContent = GetItemResponseContent(onlinekey);
                    if (!string.IsNullOrEmpty(itemResponseContent))
                    {
                        break;
                    }
                }
                // If the response is still empty after all three attempts, the item is treated as
                // "禁止删除".
                if (string.IsNullOrEmpty(itemResponseContent))
                {
                    return itemStateInfo = "禁止删除";
                }
            }
            try
            {
                // Both alternatives capture into the same named group itemStateInfo, taken from
                // either an error-notice-hd div or a tb-hint paragraph; (?is) lets the lazy .*?
                // span line breaks and ignore case.
                Regex reg = new Regex(@"(?is)<div\sclass=(""error-notice-hd""|error-notice-hd)>(?<itemStateInfo>.*?)</div>|<p[^<>]class=(""tb-hint""|tb-hint)>(?<itemStateInfo>.*?)</p>", RegexOptions.IgnoreCase);
                Match match = reg.Match(itemResponseContent);
                if (match != null && match.Success)
                {
                    string stateInfo = DataConvert.ToString(match.Groups["itemStateInfo"].Value);
                    // Order matters: a notice containing "此宝贝已下架" maps to "仓库宝贝" before the
                    // deletion texts are checked, and any other notice falls back to "禁止删除".
                    if (stateInfo.Contains("此宝贝已下架"))
                    {
                        itemStateInfo = "仓库宝贝";
                    }
                    else if (stateInfo.Contains("该商品已删除") || stateInfo.Contains("宝贝不存在"))
                    {
                        itemStateInfo = "宝贝已删除";
                    }
                    else
                    {
                        itemStateInfo = "禁止删除";
                    }
                }
                else
                {
                    return itemStateInfo = "禁止删除";
                }
            }
            catch (Exception ex)
            {
                // If an exception is thrown before a value is assigned, it is only logged and the
                // method returns the empty string.
                Log.WriteLog("获取商品id为：" + onlinekey + " 详情、出现异常信息!" + ex);
            }
            return itemStateInfo;
        }

        /// <summary>
        /// 获取图片清理记录
        /// </summary>
        /// <returns></returns>
        public Sp_itemContent GetClearRecord() {         
            // The dao's history record is returned as is, with no check on the result here.
            return _dao.GetHistoryRecord();
        }

        /// <summary>
        /// 保存清理记录
        /// </summary>
        /// <param name="hRInfo"></param>
        /// <param name="shopName"></param>
        /// <param name="lastTimeExeH"></param>
        public void SaveHistoryRecord(string hRInfo, string shopName, string lastTimeExeH)
        {
            _dao.SaveHistoryRecord(hRInfo, shopName, lastTimeExeH);
        }
        /// <summary>
        /// 清空清理记录
        /// </summary>
        public void ClearHRecord()
        {
            _dao.ClearHistoryRecord();
        }
        /// <summary>
        /// 保存操作设置
        /// </summary>
        /// <param name="conditionsInfo">保存操作设置的json串</param>
        /// <returns>返回true</returns>
        public bool SaveClearSet(string conditionsInfo)
        {
            return _dao.SaveClearSet(conditionsInfo);
        }
        /// <summary>
        /// 获取保存过的操作设置
        /// </summary>
        /// <returns>返回Historydata对象</returns>
        public Historydata GetSetConditionsInfo()
        {
            return _dao.GetConditionsInfo();
        }

        /// <summary>
        /// 根据商品url获取商品响应内容
        /// </summary>
        /// <param name="itemUrl">获取到商品的url</param>
        /// <returns></returns>
        private string GetItemResponseContent(string itemUrl)
        {
            string itemResponseContent = string.Empty;
            CommonApiClient commonApi = new CommonApiClient();
            // The page is requested with GET and decoded as gb2312, and the same string is passed
            // as both the first and the last argument.
            itemResponseContent = commonApi.Invoke(itemUrl, Encoding.GetEncoding("gb2312"), "GET", false, itemUrl);
            return itemResponseContent;
        }
    }
}
