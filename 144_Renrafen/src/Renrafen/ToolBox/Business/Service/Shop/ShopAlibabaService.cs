/*
 * Validates Alibaba (1688) shop entries before they are saved. After the shared base checks, an
 * account typed as a shop URL is resolved to a member id by downloading the shop page, and the id
 * is then looked up through the Alibaba SDK. Pages are first fetched with a plain HttpWebRequest.
 * If that returns nothing or the member login page, the user gets a login browser, and the fetch
 * moves to a GatherEngine started on the UI thread while the calling thread polls until the
 * engine's finish event stores the content. _useEngine and the engine instance live on the
 * service, so once a login was needed, later fetches also use the engine, after a plain attempt
 * unless the URL is an offer-list page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.Service;
using System.Net;
using Renrafen.CommonUtil.Crawler;
using Renrafen.ToolBox.ViewEntity;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Engine.Operater;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Engine.Operater;
using Renrafen.ToolBox.Tool.Engine.DataOperate;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

    class ShopAlibabaService : ShopService, IShopAlibabaService
    {
        private ShopViewEntity _viewEntity = null;
        /// <summary>
        /// Receives the company home page URL that GetShopName finds when CheckShop resolves a URL.
        /// CheckShop itself does not return it.
        /// </summary>
        private string _homePageUrl = string.Empty;

        #region 采集网页来确定网店
        /// <summary>
        /// 防止异步线程访问冲突
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// 临时存储返回的内容
        /// </summary>
        private string _tmpContentResponse = null;
        /// <summary>
        /// 是否使用引擎进行下载
        /// </summary>
        private bool _useEngine = false;
        /// <summary>
        /// 获取店铺请求响应的下载引擎
        /// </summary>
        private GatherEngine _engine = null;
        #endregion
                public ShopAlibabaService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
        }

        /// <summary>
        /// 检查网店信息是否有效
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string CheckShop(ShopViewEntity shop)
        {
            // The base checks (required fields, name length, duplicate account or name) run on the
            // account as typed, before any URL is turned into a member id. If one fails, the URL
            // resolution and the SDK lookup are skipped.
            string rs = CheckDefault(shop);
            if (!string.IsNullOrEmpty(rs))
            {
                return rs;
            }
            if (shop.Acount.Contains("http://") || shop.Acount.Contains("https://") || shop.Acount.Contains(".1688.com"))
            {
                if (shop.Acount.Contains(".1688.com") && !shop.Acount.StartsWith("http"))
                {
                    shop.Acount = "http://" + shop.Acount;
                }
                // If the page cannot be read or holds no id, GetShopName returns an empty string,
                // so Acount becomes empty before the SDK lookup.
                shop.Acount = GetShopName(shop.Acount,out _homePageUrl);
            }
            rs = AlibabaUserValidator(shop.Acount);
            object err = null;
            // The SDK message is stored as a general error only when GetError reports nothing yet,
            // so a field-specific error set earlier is not overwritten.
            if (!string.IsNullOrEmpty(rs) && string.IsNullOrEmpty(shop.GetError(out err)))
            {
                shop.SetErrInfo(rs, null);
            }
            return rs;
        }

        /// <summary>
        /// 通过阿里链接获取店铺账号和和首页地址
        /// </summary>
        /// <param name="shopUrl"></param>
        /// <param name="homePageUrl"></param>
        /// <returns></returns>
        public string GetShopName(string shopUrl, out string homePageUrl)
        {
            // homePageUrl is an out parameter, so it is assigned first. It stays empty unless a
            // company link is found in the downloaded page.
            homePageUrl = string.Empty;
            string rs = string.Empty;
            // An empty or invalid URL returns an empty id without any network request.
            if (string.IsNullOrEmpty(shopUrl))
            {
                return rs;
            }
            if (!UrlUtil.IsValidUrl(shopUrl))
            {
                return rs;
            }
            // The 'domain' group captures either the extra host part between a numbered shop host
            // and 1688.com, or the query text before brandId in the brand-items URL.
            string regStr = "(?is)http://shop\\d+\\.(?<domain>[^\\.]*?\\.*?)1688.com/|http://huopin.1688.com/group/brand_items.htm\\?(?<domain>.*?)brandId=7368";

            Regex reg = new Regex(regStr);
            Match match = reg.Match(shopUrl);
            if (match != null && !string.IsNullOrEmpty(match.Groups["domain"].Value))
            {
                shopUrl = shopUrl.Replace(match.Groups["domain"].Value, "");
            }
            // The download runs under a progress bar, with the URL passed through the object-array
            // delegate. The result is read with 'as string', so any non-string result counts as no
            // page and the id stays empty.
            string html = ExcuteUseProgessBar.Excute("获取阿里巴巴店铺帐号", new ExcuteDelegate(GetResponseContentDel), shopUrl) as string;
            if (!string.IsNullOrEmpty(html))
            {
               // First source of the id is an adminMemberId field in the page script, quoted or
               // not, ending at a comma. For example, adminMemberId: "abc123", yields abc123. The
               // first successful match wins.
               string regAdminMemberIdStr = "adminMemberId: \"?(?<nick>[^\"]*)\"?,";
                Regex regAdminMemberId = new Regex(regAdminMemberIdStr, RegexOptions.IgnoreCase);
                MatchCollection adminMemberIdMatchs = regAdminMemberId.Matches(html);
                foreach (Match m in adminMemberIdMatchs)
                {
                    if (m.Groups["nick"].Success)
                    {
                        rs = m.Groups["nick"].Value;
                        break;
                    }
                }
                //带会员id的阿里旺旺聊天,如果有多个会取第一个
                if (string.IsNullOrEmpty(rs))
                {
                    regAdminMemberIdStr = "data-alitalk=\"{id:'(?<nick>[^']*?)',";
                    regAdminMemberId = new Regex(regAdminMemberIdStr, RegexOptions.IgnoreCase);
                    adminMemberIdMatchs = regAdminMemberId.Matches(html);
                    foreach (Match m in adminMemberIdMatchs)
                    {
                        if (m.Groups["nick"].Success)
                        {
                            rs = m.Groups["nick"].Value;
                            break;
                        }
                    }
                }

                Regex regCompanyUrl = new Regex("(?is)<a\\s*?href=\"(?<companyUrl>http://[^\\.]*?\\.1688\\.com)/page/companyinfo.htm\"\\s*?data-tracelog=\"wp_widget_supplierinfo_compname\"" +
                    "|(?is)<a\\s*?href=\"(?<companyUrl>http://[^\\.]*?\\.1688\\.com)/page/creditdetail.htm" +
                    "|(?is)<a[^>]*?href=\"?(?<companyUrl>http://\\w+.1688.com):\\d+/page/creditdetail.htm\"?");
                Match hasUser = regCompanyUrl.Match(html);
                if (hasUser.Success)
                {
                    homePageUrl=hasUser.Groups["companyUrl"].Value;
                }
            }
            return rs;
        }
        /// <summary>
        /// Adapter for ExcuteDelegate that takes the URL from the first argument. With no argument
        /// the path stays empty, and GetResponseContent answers an empty path with an empty string.
        /// </summary>
        private object GetResponseContentDel(params object[] parms)
        {
            string path = string.Empty;
            if (parms != null && parms.Length > 0)
            {
                path = DataConvert.ToString(parms[0]);
            }
            return GetResponseContent(path);
        }
        private string GetResponseContent(string shopUrl)
        {
            if (string.IsNullOrEmpty(shopUrl))
            {
                return string.Empty;
            }
            CookieCollection cookieCollection = null;
            string htmlContent = string.Empty;
            // The plain request is skipped only when the engine is already in use and the URL is
            // an offer-list page. Otherwise it is tried first, decoded as GB2312 with the 1688
            // home page as referer. cookieCollection is null, so no cookies are sent.
            if (!_useEngine || shopUrl.IndexOf("page/offerlist") < 0)
            {
                htmlContent = Invoke(shopUrl, Encoding.GetEncoding("gb2312"), "GET", false, "http://www.1688.com", cookieCollection);
                //未登录是返回错误提示
                if (string.IsNullOrEmpty(htmlContent) || (!string.IsNullOrEmpty(htmlContent) && htmlContent.IndexOf("1688/淘宝会员登录") >= 0))
                {
                    // Reached when the body is empty or is the member login page; Invoke also
                    // returns an empty string after a logged failure. The user is asked to log in
                    // before the engine fetch below, and the modal form makes ManualLogin return
                    // only after it closes.
                    _useEngine = true;
                    ManualLogin(shopUrl);
                }
            }
            // If the engine result is still the login page, the user is prompted once more and the
            // engine fetch is repeated once. A second login page is returned as it is.
            if (_useEngine)
            {
                htmlContent = GetResponseContentByEngine(shopUrl);
                if (!string.IsNullOrEmpty(htmlContent) && htmlContent.IndexOf("1688/淘宝会员登录") >= 0)
                {
                    ManualLogin(shopUrl);
                    htmlContent = GetResponseContentByEngine(shopUrl);
                }
            }
            return htmlContent;
        }

        /// <summary>
        /// 使用下载引擎对请求进行响应
        /// </summary>
        /// <param name="shopUrl"></param>
        /// <returns></returns>
        private string GetResponseContentByEngine(string shopUrl)
        {
            // Double-checked registration. The outer test skips the lock in the common case, and
            // the inner test under _lockObj stops two threads from both registering a
            // ProductOperate for the Alibaba content type.
            if (!DataOperateFactory.HasOperater(ContentTypeEnum.Alibaba))
            {
                lock (_lockObj)
                {
                    if (!DataOperateFactory.HasOperater(ContentTypeEnum.Alibaba))
                    {
                        DataOperateFactory.SetDataOperate(ContentTypeEnum.Alibaba, new ProductOperate());
                    }
                }
            }
            // The same double-checked pattern creates the shared engine around a new GatherAlibaba
            // gatherer.
            if (_engine == null)
            {
                lock (_lockObj)
                {
                    if (_engine == null)
                    {
                        _engine = new GatherEngine(new GatherAlibaba());
                    }
                }
            }
            // The handler is attached on every call, and _engine_ExcFinish detaches it again when
            // the run finishes.
            _engine.ExcFinish += new ExcFinishEventHandler(_engine_ExcFinish);
            // Cleared before the start so that the polling below waits for this run's result, not
            // an earlier one.
            _tmpContentResponse = null;
            // The engine run is started on the thread that owns ToolServer.InvokeLabel.
            // Control.Invoke waits until StartDownloadFact has returned on that thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                StartDownloadFactDelagate method = StartDownloadFact;
                ToolServer.InvokeLabel.Invoke(method, shopUrl);
            }
            else
            {
                StartDownloadFact(shopUrl);
            }
            
            // First waits while the engine reports that it is executing, polling once a second
            // with no time limit.
            while(_engine.InExc)
            {
                System.Threading.Thread.Sleep(1000);
            }
            // Then waits up to 300 one-second polls, about five minutes, for the finish handler.
            // If it never fires, null is returned, and callers treat that like an empty page.
            int forceTime = 300;//强制等待时长，单位秒
            int forceIndex = 0;
            while (forceIndex < forceTime && _tmpContentResponse == null)
            {
                System.Threading.Thread.Sleep(1000);
                forceIndex++;
            }
            return _tmpContentResponse;
        }
        private delegate void StartDownloadFactDelagate(string shopUrl);
        /// <summary>
        /// Builds a product-snatch gather request for the Alibaba content type with an empty
        /// condition dictionary and passes the shop URL to the engine. It must run on the
        /// InvokeLabel thread, which GetResponseContentByEngine arranges.
        /// </summary>
        private void StartDownloadFact(string shopUrl)
        {
            ContentTypeEnum contentType = ContentTypeEnum.Alibaba;
            DataOpeType dataOpeType = DataOpeTypeGetter.GetDataOpeType(contentType, OpeTypeEnum.Snatch, (int)LCYSnatchTypeEnum.SnatchProduct);
            GatherConditionDictionary cdDicGather = new GatherConditionDictionary();

            // 其它线程中要执行的方法
            _engine.GatherBySys((int)SysEnum.Alibaba, "demo_account", contentType, dataOpeType, cdDicGather, shopUrl, true);
        }

        /// <summary>
        /// 引擎执行完成时记录返回的内容
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="e"></param>
        private void _engine_ExcFinish(BaseEngine engine, ExcFinishEventArgs e)
        {
            try
            {
                // An empty ExcRs is replaced by a fixed non-empty completion text, so the polling
                // loop, which waits for a non-null value, stops either way. Otherwise ExcRs itself
                // becomes the response content.
                if (string.IsNullOrEmpty(e.ExcRs))
                {
                    //完成
                    _tmpContentResponse = "已完成";
                }
                else
                {
                    _tmpContentResponse = e.ExcRs;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("引擎下载阿里巴巴店铺分类商品时出现异常", ex);
            }
            finally
            {
                try
                {
                    // Detaching inside the handler matches each attach in
                    // GetResponseContentByEngine with one detach. A new delegate instance compares
                    // equal to the attached one because both have the same target object and
                    // method.
                    _engine.ExcFinish -= new ExcFinishEventHandler(_engine_ExcFinish);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 用户手动登录网店
        /// </summary>
        /// <param name="shopUrl"></param>
        public delegate void ShowLoginFormDel(string shopUrl);
        /// <summary>
        /// 用户手动登录网店
        /// </summary>
        /// <param name="shopUrl"></param>
        private static void ShowLoginFormSafe(string shopUrl)
        {
            // Runs the login form on the thread that owns WebBrowserDisposer.CommonLabel, even
            // when validation runs on a worker thread. Control.Invoke blocks the caller until the
            // form has been handled.
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                
                ShowLoginFormDel showLoginForm = new ShowLoginFormDel(ShowLoginForm);
                WebBrowserDisposer.CommonLabel.Invoke(showLoginForm, shopUrl);
            }
            else
            {
                ShowLoginForm(shopUrl);
            }
        }

        /// <summary>
        /// 用户手动登录网店
        /// </summary>
        /// <param name="shopUrl"></param>
        private static void ShowLoginForm(string shopUrl)
        {
            try
            {
                IList<string> urlList = new List<string>();
                // With no shop URL, the form opens the 1688 sign-in page; otherwise it opens the
                // shop page itself.
                if (string.IsNullOrEmpty(shopUrl))
                {
                    urlList.Add("http://login.1688.com/member/signin.htm?Done=http%3A%2F%2Fwww.1688.com%2F");
                }
                else
                {
                    urlList.Add(shopUrl);
                }

                IList<string> domainUrlList = new List<string>();
                domainUrlList.Add("https://vip.1688.com/");
                domainUrlList.Add("http://www.1688.com/");
                domainUrlList.Add("https://shop.1688.com/");
                domainUrlList.Add("http://gys.1688.com/");
                domainUrlList.Add("http://me.1688.com/");
                domainUrlList.Add("http://shili.1688.com/");
                domainUrlList.Add("http://work.1688.com/");
                if (!string.IsNullOrEmpty(shopUrl))
                {
                    try
                    {
                        Uri uri = new Uri(shopUrl);
                        domainUrlList.Add("http://" + uri.Authority + "/page/offerlist.htm");
                    }
                    catch
                    {
                    }
                }

                string message = "请登录您的“阿里巴巴 或 淘宝”网店。登录完成后窗口将自动关闭，若没有关闭，请手动关闭";
                string purl = urlList[0];
                CusWebBrowserForm frmHtmlView = new CusWebBrowserForm(null,purl, message, true, domainUrlList);
                var result = false;
                frmHtmlView.TopMost = true;
                // Any result other than OK asks the user whether they logged in by hand. A No is
                // only logged, and the caller goes on to fetch the page either way.
                DialogResult dr = frmHtmlView.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    result = true;
                }
                else
                {
                    dr = XtraMessageBox.Show("您是否已经手动登录了“阿里巴巴/淘宝”网店？", "登录提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dr == DialogResult.Yes)
                    {
                        result = true;
                    }
                }

                if (!result)
                {
                    Log.WriteLog("用户取消登录“阿里巴巴/淘宝”网店");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged instead of rethrown, so validation carries on after a broken
                // login form.
                Log.WriteLog("手动登陆“阿里巴巴/淘宝”网店时出现异常，" + ex.Message);
            }
        }

        /// <summary>
        /// 手动验证阿里巴巴登录
        /// </summary>
        private static void ManualLogin(string shopUrl)
        {
            try
            {
                // This outer catch also covers exceptions raised by the marshalling call itself,
                // not just the form.
                ShowLoginFormSafe(shopUrl);
            }
            catch(Exception ex)
            {
                Log.WriteLog("登陆“阿里巴巴或淘宝”网店时出现异常，" + ex.Message);
            }
        }
        #region 下载网页
        private string Invoke(string strUrl, Encoding encoding, string method, bool isIE, string referer, CookieCollection cookieCollection)
        {

            string rs = string.Empty;
            HttpWebResponse getResponse = null;
            StreamReader sr = null;
            Stream sm = null;
            HttpWebRequest webRequest = null;
            try
            {
                if (string.IsNullOrEmpty(strUrl))
                {
                    return string.Empty;
                }
                // Protocol-relative links such as '//shop123.1688.com/' get an http: scheme before
                // the request is created.
                if (strUrl.StartsWith("//"))
                {
                    strUrl = "http:" + strUrl;
                }
                webRequest = (HttpWebRequest)WebRequest.Create(strUrl);
                webRequest.Method = method.ToString();
                // Turning off 100-continue and keep-alive makes each call a single request on its
                // own connection.
                webRequest.ServicePoint.Expect100Continue = false;
                // isIE chooses between an old Internet Explorer and a Chrome user agent.
                // GetResponseContent passes false, so the Chrome string is sent.
                if (isIE)
                {
                    webRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022)";
                }
                else
                {
                    webRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.1 (KHTML, like Gecko) Chrome/21.0.1180.89 Safari/537.1";
                }
                webRequest.KeepAlive = false;
                if (!string.IsNullOrEmpty(referer))
                {
                    webRequest.Referer = referer;
                }
                // Cookies are attached only when a collection is given. Without one, no
                // CookieContainer is set and response cookies are not kept.
                if (cookieCollection != null)
                {
                    webRequest.CookieContainer = new CookieContainer();
                    webRequest.CookieContainer.Add(cookieCollection);
                }
                // GetResponse throws on HTTP error statuses and network failures. These are logged
                // with the URL, and the method returns the same empty string that an empty page
                // would give.
                getResponse = (HttpWebResponse)webRequest.GetResponse();
                sm = getResponse.GetResponseStream();
                sr = new StreamReader(sm, encoding);
                rs = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                Log.WriteLog("访问接口失败(" + strUrl + ")，", ex);
            }
            finally
            {
                // Reader, stream and response are closed in reverse order of creation, and the
                // request is aborted, even when reading failed partway.
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
                if (sm != null)
                {
                    sm.Close();
                    sm.Dispose();
                }
                if (getResponse != null)
                {
                    getResponse.Close();
                }
                if (webRequest != null)
                {
                    webRequest.Abort();
                }
            }
            return rs;
        }
        #endregion
               /// <summary>
        /// 阿里sdk校验
        /// </summary>
        /// <param name="nick"></param>
        /// <returns></returns>
        public string AlibabaUserValidator(string nick)
        {
            string msg = string.Empty;
            // The id is looked up with the SDK member-get request through the shared ToolServer
            // Alibaba client.
            AlibabaSdk.Request.MemberGetRequest request = new AlibabaSdk.Request.MemberGetRequest();
            request.MemberId = nick; 
            AlibabaSdk.Response.MemberGetResponse result = ToolBox.Tool.ToolServer.Alibaba.GetMember(request);
            if (result != null && !result.IsError && result.Responses!=null)
            {
                   // A non-error response with content is still rejected when its body contains
                   // the not-found marker text. The reason is logged and a generic input message
                   // is returned.
                   if(!string.IsNullOrEmpty(result.Body)&& result.Body.IndexOf("不存在")>=0)
                    {
                        Log.WriteLog("阿里巴巴帐号" + nick + ",无效原因为：" + result.Body);
                        msg = "阿里帐号/网址输入无效，请正确输入";
                    }
            }
            else
            {
                // An error or empty response is rejected only if it has a body. A null result, or
                // an error with no body, returns an empty message, so the account passes this
                // check.
                if (result != null && !string.IsNullOrEmpty(result.Body))
                {
                    Log.WriteLog("阿里巴巴帐号" + nick + "无效原因为：" + result.Body);
                    msg = "阿里帐号/网址输入无效，请正确输入";
                }
            } 
            return msg;

        }
    }
}
