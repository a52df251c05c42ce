/*
 * Supplies the data for moving items from other sources into Weidian. Item, picture, content,
 * property and sale-property reads, saving, inserts and clearing are all forwarded to the injected
 * ITransOtherToWeidianDao. GetContentByOnlinekey is the public path to the web: it builds a
 * description URL from an item key and fetches it through GetResponseResultBody. That helper
 * retries empty replies and a query-failure error code, then returns the raw body or an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IDao;
using Renrafen.Tool.Weidian.IService;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.CommonUtil;
using System.Net;

namespace Renrafen.Tool.Weidian.Service
{
    public class TransOtherToWeidianServer : ITransOtherToWeidianServer, IServiceBase
    {
        #region 构造函数
        private ITransOtherToWeidianDao _transOtherToWeidianDao;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="transOtherToWeidianDao"></param>
        public TransOtherToWeidianServer(ITransOtherToWeidianDao transOtherToWeidianDao)
        {
            _transOtherToWeidianDao = transOtherToWeidianDao;
        }
        #endregion
        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            return _transOtherToWeidianDao.GetSpItemList();
        }

        /// <summary>
        /// 获取图片列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<VDSp_pictures> GetSpPicturesList(int itemId)
        {
            return _transOtherToWeidianDao.GetSpPicturesList(itemId);
        }
        /// <summary>
        /// 获取详情
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string GetContent(int itemId)
        {
            return _transOtherToWeidianDao.GetContent(itemId);
        }
        /// <summary>
        /// 获取销售属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSellPropertyList(int itemId)
        {
            return _transOtherToWeidianDao.GetSellPropertyList(itemId);
        }

        /// <summary>
        /// Passes the DAO's integer result back unchanged.
        /// </summary>
        public int Save(TransDetailViewInfo viewInfo)
        {
            return _transOtherToWeidianDao.Save(viewInfo);
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public void ClearTransData()
        {
            _transOtherToWeidianDao.ClearTransData();
        }


        /// <summary>
        /// 通过onlinekey获取描述内容
        /// </summary>
        /// <param name="onlinekey"></param>
        /// <returns></returns>
        public string GetContentByOnlinekey(string onlinekey)
        {
            // Starts empty and stays empty on a blank body or an exception, so callers get an
            // empty string rather than null or a thrown error.
            string result = string.Empty;
            try
            {
                // Retry counter shared by reference with GetResponseResultBody. Starting at 0
                // allows up to three spaced retries on the query-failure code.
                int timers = 0;
                // The onlinekey is inserted as given, without quotes, as the item_num_id value
                // inside the JSON data parameter.
                string url = "http://hws.m.taobao.com/cache/mtop.wdetail.getItemDescx/4.1/?data={\"item_num_id\":" + onlinekey + "}";
                // The same URL also serves as the referer, and isIE is passed as true.
                string body = GetResponseResultBody(url, Encoding.GetEncoding("utf-8"),
                                                     "GET", true, url, ref timers);
                if (string.IsNullOrEmpty(body))
                {
                    return result;
                }
                result = body;
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理通过地址请求页面返回数据源码出错!" + ex);
            }
            return result;
        }

        /// <summary>
        /// Combines two retry schemes. While the reply is empty, it repeats the request at most
        /// three times. When the body carries the query-failure code, it recurses with the ref
        /// counter for up to three more full fetches, spaced 1, 2 and 3 seconds apart.
        /// </summary>
        private string GetResponseResultBody(string url, Encoding encoding, string rquestMethod, bool isIE, string referer, ref int times)
        {
            string body = string.Empty;
            CommonApiClient client = new CommonApiClient();
            CookieCollection cookies = new CookieCollection();
            // The cookie domain is chosen from the URL: .taobao.com when the URL contains it,
            // otherwise .tmall.com. The same cookie goes with every call in this method.
            if (url.Contains(".taobao.com"))
            {
                Cookie cookie = new Cookie("tracknick", "demo_user") { Domain = ".taobao.com" };
                cookies.Add(cookie);
            }
            else
            {
                Cookie cookie = new Cookie("tracknick", "demo_user") { Domain = ".tmall.com" };
                cookies.Add(cookie);
            }
            body = client.Invoke(url, encoding, rquestMethod, isIE, referer, cookies);
            // Empty replies give at most four attempts in all. The one-second pause follows each
            // retry, so even a retry that succeeds waits a second before the checks below.
            int z = 0;
            while (string.IsNullOrEmpty(body) && z < 3)
            {
                z++;
                body = client.Invoke(url, encoding, rquestMethod, isIE, referer, cookies);
                System.Threading.Thread.Sleep(1000);
            }
            if (string.IsNullOrEmpty(body))
            {
                Log.WriteLog("请求失败:" + url);
            }
            // Body checks run only while times is under 3. Trace: 0 to 1 with a 1 s wait, 1 to 2
            // with 2 s, 2 to 3 with 3 s. After that, the last body is returned even if it still
            // holds the error code.
            if (!string.IsNullOrEmpty(body) && times < 3)
            {
                // A restricted-access marker in the body is logged and ends the request with an
                // empty string, with no retry.
                if (body.Contains("访问受限了"))
                {
                    Log.WriteLog("访问受限了:" + body);
                    return string.Empty;
                }
                else if (body.Contains("ERRCODE_QUERY_DETAIL_FAIL"))
                {
                    times++;
                    System.Threading.Thread.Sleep(times * 1000);
                    return GetResponseResultBody(url, encoding, rquestMethod, isIE, referer, ref times);
                }
            }
            return body;
        }

        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            return _transOtherToWeidianDao.GetSpPropertyList(itemId);
        }

        /// <summary>
        /// 获取商品属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetItemProperties(int itemId)
        {
            return _transOtherToWeidianDao.GetItemProperties(itemId);
        }

        public void InsertPicture(VDSp_pictures picture)
        {
            _transOtherToWeidianDao.InsertPicture(picture);
        }

        public void InsertPictureCache(Sp_picturesCache picCache)
        {
            _transOtherToWeidianDao.InsertPictureCache(picCache);
        }

        public void ClearPictureCache()
        {
            _transOtherToWeidianDao.ClearPictureCache();
        }
    }
}
