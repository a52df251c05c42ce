/*
 * Fetches Taobao item data through the Top API client and turns each failure into a null result
 * plus a readable message. The constructor builds one DefaultTopClient that both query methods
 * share. Each method builds a request listing the fields to return and runs it. A null response,
 * an API error, or a missing or empty result each get logged and returned as null, with the reason
 * in the out parameter. Callers must check for null before using the result and read error to
 * learn why it failed.
 */
using Renrafen.Tool.ItemQuery.IDao;
using Renrafen.CommonUtil;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using System.Collections.Generic;
namespace Renrafen.Tool.ItemQuery.Dao
{
    public class CommonDao : ICommonDao
    {
        private const string REQUSET_URL = "http://gw.api.taobao.com/router/rest";
        private const string APP_KEY = "YOUR_APP_KEY";
        private const string APP_SECRET = "YOUR_APP_SECRET";
        /// <summary>
        /// One client is created per DAO instance and reused by both query methods.
        /// </summary>
        private DefaultTopClient _client;
        public CommonDao()
        {
            _client = new DefaultTopClient(REQUSET_URL, APP_KEY, APP_SECRET);
        }
        /// <summary>
        /// 调用淘宝Api获取宝贝信息
        /// </summary>
        /// <param name="onlineKey">宝贝ID（线上）</param>
        /// <param name="error">错误消息</param>
        /// <returns>宝贝对象实体，调用出错时返回null</returns>
        public Item GetTaoBaoItem(string onlineKey, out string error)
        {
            // error is cleared first so that a successful call always leaves it empty.
            error = string.Empty;
            ItemGetRequest request = new ItemGetRequest();
            // Only these fields are requested, so other Item properties on the result stay unset.
            request.Fields = "title,pic_url,delist_time,sold_quantity,price,is_xinpin";
            request.NumIid = DataConvert.ToLong(onlineKey);
            ItemGetResponse response = _client.Execute(request);
            if (response == null)
            {
                error = "查询遇到异常情况，请稍后重试";
                Log.WriteLog( "调用淘宝API（ItemGetRequest）获取宝贝信息返回response为null！");
                return null;
            }
            if (response.IsError)
            {
                // The raw response body is logged together with the requested key so a failure can
                // be traced later, while the caller only sees the short message.
                Log.WriteLog(onlineKey+"||"+response.Body);
                if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    error = "查询遇到异常情况：" + response.SubErrMsg;
                }
                else
                {
                    error = "查询遇到异常情况：" + response.ErrMsg;
                }
                return null;
            }
            if (response.Item == null)
            {
                Log.WriteLog("调用淘宝API（ItemGetRequest）获取宝贝信息为null！");
                error = "查询遇到异常情况，请稍后重试";
                return null;
            }
            return response.Item;
        }
        /// <summary>
        /// 调用淘宝Api获取宝贝信息
        /// </summary>
        /// <param name="onlineKeys">宝贝ID（线上）</param>
        /// <param name="error">错误消息</param>
        /// <returns>宝贝对象实体列表，调用出错时返回null</returns>
        public List<Top.Api.Domain.Item> GetTaoBaoItems(string onlineKeys, out string error)
        {
            error = string.Empty;
            ItemsListGetRequest request = new ItemsListGetRequest();
            // This is a narrower field set than the single-item query uses, so title, price and
            // picture are not filled in here.
            request.Fields = "num_iid,delist_time,sold_quantity";
            // The ID string is passed through exactly as the caller formatted it; nothing here
            // splits or checks it.
            request.NumIids = onlineKeys;
            ItemsListGetResponse response = _client.Execute(request);
            if (response == null)
            {
                error = "查询遇到异常情况，请稍后重试";
                Log.WriteLog("调用淘宝API（ItemGetRequest）获取宝贝信息返回response为null！");
                return null;
            }
            if (response.IsError)
            {
                Log.WriteLog(onlineKeys + "||" + response.Body);
                if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    error = "查询遇到异常情况：" + response.SubErrMsg;
                }
                else
                {
                    error = "查询遇到异常情况：" + response.ErrMsg;
                }
                return null;
            }
            // An empty list is handled the same way as a missing one, so a caller gets either null
            // or at least one item.
            if (response.Items == null||response.Items.Count==0)
            {
                Log.WriteLog("调用淘宝API（ItemGetRequest）获取宝贝信息为null！");
                error = "查询遇到异常情况，请稍后重试";
                return null;
            }
            return response.Items;
        }
    }
}
