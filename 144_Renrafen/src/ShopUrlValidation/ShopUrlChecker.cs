/*
 * Validates a shop account that may be given as a shop page URL. CheckShop runs the inherited
 * ValidateShop, and when the account looks like a URL it is replaced by a link scraped from that
 * page in ParseShopFromUrl. CapturShopByUrl fetches the page text, first with a plain HTTP GET. If
 * that yields nothing or a login prompt, it opens a modal browser dialog for the user and then
 * runs a gather engine, whose finish event fills m_MyResult. m_SetCookies and m_GatherEngine
 * persist on the instance, so once a login was needed, later captures on this instance also go
 * through the engine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Text.RegularExpressions;
using App.ShopChecking;
using ShopAccountContracts;
using DevExpress.XtraEditors;
using Gathering;
using ShopConfiguration;
using ShopSync;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Engine.DataOperate;
using ShopValidation;

namespace ShopUrlValidation
{
    /// <summary>
    /// 抓取微铺店铺数据
    /// </summary>
    internal class ShopUrlChecker : ShopSyncService, IShopValidator, IAccountCheck, IServiceBase
    {
        private ShopConfig m_Shop = null;
        /// <summary>
        /// Receives the token value that ParseShopFromUrl pulls out of the page, if one is found.
        /// </summary>
        private string m_ErrHtmlStr = string.Empty;
        /// <summary>
        /// Set true once a GET came back empty or with the login prompt. It is never reset, and
        /// while true every capture also goes through the gather engine.
        /// </summary>
        private bool m_SetCookies = false;

        /// <summary>
        /// Created lazily by MyBrowserWPExecScript and reused for later captures by this instance.
        /// </summary>
        private GatherEngine m_GatherEngine;
        /// <summary>
        /// Static, so the double-checked setup in MyBrowserWPExecScript is serialized across all
        /// instances.
        /// </summary>
        private static object lockObj = new object();
        /// <summary>
        /// Written by myGatherEngineExcFinish. Null means the engine has not reported yet; empty
        /// means it finished with no text.
        /// </summary>
        private string m_MyResult;

        public ShopUrlChecker(IShopDao o)
            : base(o)
        {
            m_Shop = null;
            m_ErrHtmlStr = string.Empty;
            m_SetCookies = false;

            m_GatherEngine = null;
            m_MyResult = null;
        }

        public string CheckShop(ShopConfig o)
        {
            string err = ValidateShop(o);
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }

            // Only an account containing a scheme or one of the two shop hosts is treated as a
            // URL. Plain account names skip parsing.
            if (o.Acount.Contains("http://") ||
                o.Acount.Contains("weipu88.com") ||
                o.Acount.Contains("weipu168.com"))
            {
                if (o.Acount.Contains("weipu168.com") && !(o.Acount.StartsWith("http://")))
                {
                    o.Acount = "http://" + o.Acount;
                }

                // The account is overwritten with the parse result, which is empty when the URL is
                // rejected or no link is found on the page.
                o.Acount = ParseShopFromUrl(o.Acount, out m_ErrHtmlStr);
            }

            err = ResolveShopUrl(o.Acount);
            
            object errInfo = null;
            // Keeps any field-specific error already recorded. Only otherwise is the message
            // stored without a field name.
            if (!string.IsNullOrEmpty(err) &&
                string.IsNullOrEmpty(o.GetError(out errInfo)))
            {
                o.SetErrInfo(err, null);
            }

            return err;
        }

        public string ParseShopFromUrl(string url, out string outStr)
        {
            outStr = string.Empty;
            string result = string.Empty;

            if (string.IsNullOrEmpty(url))
            {
                return result;
            }

            if (!UrlUtil.IsValidUrl(url))
            {
                return result;
            }

            Regex r = new Regex(@"(\w+://)?([^/:]+)(:\d*)?");
            Match m = r.Match(url);

            if (m != null && !string.IsNullOrEmpty(m.Groups[3].Value))
            {
                url = url.Replace(m.Groups[3].Value, "");
            }

            string shopWTitle = "复制文本";
            ExcuteDelegate deletate = new ExcuteDelegate(myShopHtmlCopyVerify);
            // The fetch runs through ExcuteUseProgessBar with the title and the url packed in an
            // object array. myShopHtmlCopyVerify unpacks the array, and a non-string result
            // becomes null through the as cast.
            string shopStr = ExcuteUseProgessBar.Excute(shopWTitle, deletate, new object[] { url }) as string;

            if (!string.IsNullOrEmpty(shopStr))
            {
                // First pattern: group 1 is the href of the anchor carrying that label text. The
                // first match in which the group succeeded wins.
                string pattern31 = "<p><a target=\"_blank\"\\s+href=\"(.+)\">设置淘宝URL代码</a></p>(.|\n)+:\\s*([^<]+)</";
                Regex reg31 = new Regex(pattern31, RegexOptions.IgnoreCase);
                MatchCollection mc = reg31.Matches(shopStr);
                foreach (Match m2 in mc)
                {
                    if (m2.Groups[1].Success)
                    {
                        result = m2.Groups[1].Value;
                        break;
                    }
                }

                // This fallback runs only when the first pattern gave nothing. Group 1 is then the
                // text after the colon inside the first paragraph.
                if (string.IsNullOrEmpty(result))
                {
                    string pattern5 = @"<p>设置发布内容:(.+)</p>(.|\n)+url=(.*)""";
                    Regex reg5 = new Regex(pattern5, RegexOptions.IgnoreCase);
                    MatchCollection mc2 = reg5.Matches(shopStr);
                    foreach (Match m3 in mc2)
                    {
                        if (m3.Groups[1].Success)
                        {
                            result = m3.Groups[1].Value;
                            break;
                        }
                    }
                }

                // Independently of the link search, the token value (group 2, with or without the
                // top_ prefix) is returned through outStr.
                Regex reg2 = new Regex(@"app_cookie_key='(top_)?token',\s+val='(.*)'");
                Match m1 = reg2.Match(shopStr);
                if (m1.Success)
                {
                    outStr = m1.Groups[2].Value;
                }
            }

            return result;
        }

        private object myShopHtmlCopyVerify(params object[] parms)
        {
            string url = string.Empty;

            if (parms != null && parms.Length > 0)
            {
                // Only the first argument is used. A missing one leaves url empty, which
                // CapturShopByUrl turns into an empty result.
                url = DataConvert.ToString(parms[0]);
            }

            return CapturShopByUrl(url);
        }

        private string CapturShopByUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            // Stays null, so doHttpGetRequest attaches no cookie container.
            CookieCollection myCookies = null;
            //1. 第一次请求 “复制文本”
            string htmlStr = string.Empty;
            // The plain GET is skipped only after a browser login has happened and the URL is on
            // the host named in this test.
            if (!m_SetCookies || url.IndexOf("fasong.weipu.net") < 0)
            {
                htmlStr = doHttpGetRequest(url, System.Text.Encoding.GetEncoding("gb2312"), "GET", false, "", myCookies);
                // An empty body switches to the browser path, and so does the login prompt text.
                // Any request failure counts as empty, because doHttpGetRequest logs it and
                // returns an empty string.
                if (string.IsNullOrEmpty(htmlStr) || (!string.IsNullOrEmpty(htmlStr) && htmlStr.IndexOf("请先登录会员") >= 0))
                {
                    //2. 浏览器“复制文本”
                    m_SetCookies = true;
                    // Blocks until the user closes the modal browser dialog and any follow-up
                    // question.
                    MyBrowserWPDoSafe(url);
                }
            }

            //3. 第二次请求 “复制文本”
            if (m_SetCookies)
            {
                // After a login, the engine result replaces the GET body. If the login prompt
                // still shows, the dialog is shown once more and the engine runs once more, with
                // no further retries.
                htmlStr = MyBrowserWPExecScript(url);
                if (!string.IsNullOrEmpty(htmlStr) && htmlStr.IndexOf("请先登录会员") >= 0)
                {
                    MyBrowserWPDoSafe(url);
                    htmlStr = MyBrowserWPExecScript(url);
                }
            }

            // Can be null when the engine does not report within the wait in
            // MyBrowserWPExecScript.
            return htmlStr;
        }

        private string MyBrowserWPExecScript(string url)
        {
            // Double-checked: the outer test avoids taking the lock on later calls, and the inner
            // test stops two threads from both registering the product operator.
            if (!DataOperateFactory.HasOperater(ContentTypeEnum.Product))
            {
                bool isOperateLock = false;
                System.Threading.Monitor.Enter(lockObj, ref isOperateLock);
                try {
                    if (!DataOperateFactory.HasOperater(ContentTypeEnum.Product))
                    {
                        DataOperateFactory.SetDataOperate(ContentTypeEnum.Product, new Renrafen.ToolBox.Business.Service.Shop.ProductOperate());
                    }
                }
                finally 
                {
                    if (isOperateLock) System.Threading.Monitor.Exit(lockObj);
                }
            }

            // The same double-checked pattern creates the engine, under the same static lock.
            if (m_GatherEngine == null)
            {
                bool isLock = false;
                System.Threading.Monitor.Enter(lockObj, ref isLock);
                try
                {
                    if (m_GatherEngine == null)
                    {
                        m_GatherEngine = new GatherEngine(new TimedGatherer());
                    }
                }
                finally
                {
                    if (isLock) System.Threading.Monitor.Exit(lockObj);
                }
            }

            // A handler is attached on each call, and myGatherEngineExcFinish detaches it after
            // one event. m_MyResult is cleared so that only this run's result ends the wait below.
            m_GatherEngine.ExcFinish += new ExcFinishEventHandler(myGatherEngineExcFinish);
            m_MyResult = null;

            // The gather starts on the thread that owns ToolServer.InvokeLabel. Invoke blocks
            // until MyBrowserLetItDoExec returns there.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                GatherHandler cbFn = new GatherHandler(MyBrowserLetItDoExec);
                ToolServer.InvokeLabel.Invoke(cbFn, url);
            }
            else
            {
                MyBrowserLetItDoExec(url);
            }

            // First polls once per second while the engine reports it is running.
            while(m_GatherEngine.InExc)
            {
                System.Threading.Thread.Sleep(1000);
            }
            
            // Then waits for the finish event for up to 300 polls of 1 s, about five minutes. On
            // timeout, null is returned.
            int maxTime = 300;
            int i = 0;
            while (i < maxTime && m_MyResult == null)
            {
                System.Threading.Thread.Sleep(1000);
                i++;
            }

            return m_MyResult;
        }

        private void MyBrowserLetItDoExec(string url)
        {
            ContentTypeEnum contentType = ContentTypeEnum.Product;
            // Builds reader settings for product content and an empty condition set, then starts
            // GatherBySys with the url and the fixed arguments shown.
            DataOpeType dataOpeType = DataOpeTypeGetter.GetDataOpeType(contentType, OpeTypeEnum.Reader, 1);
            GatherConditionDictionary conditions = new GatherConditionDictionary();

            m_GatherEngine.GatherBySys(7, "微铺复制文本", contentType, dataOpeType, conditions, url, true);
        }

        private void myGatherEngineExcFinish(BaseEngine engine, ExcFinishEventArgs arg)
        {
            try
            {
                // An empty result is stored as string.Empty rather than null, so the wait loop in
                // MyBrowserWPExecScript still stops.
                if (string.IsNullOrEmpty(arg.ExcRs))
                {
                    m_MyResult = string.Empty;
                }
                else
                {
                    m_MyResult = arg.ExcRs;
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("捕捉网页返回值错误：", exc);
            }
            finally
            {
                try
                {
                    // Removing a new delegate for the same method and target detaches the one
                    // added in MyBrowserWPExecScript. Failures here are ignored.
                    m_GatherEngine.ExcFinish -= new ExcFinishEventHandler(myGatherEngineExcFinish);
                }
                catch { }
            }
        }

        private static void MyBrowserWPDo(string url)
        {
            // Marshals the call so the dialog form is created and shown on the thread that owns
            // WebBrowserDisposer.CommonLabel.
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                ShowBrowserHandler cbFn = new ShowBrowserHandler(MyBrowserWPDoCallBackImp);
                WebBrowserDisposer.CommonLabel.Invoke(cbFn, url);
            }
            else
            {
                MyBrowserWPDoCallBackImp(url);
            }
        }

        private static void MyBrowserWPDoCallBackImp(string url)
        {
            try
            {
                System.Collections.Generic.IList<string> nvder = new System.Collections.Generic.List<string>();
                if (string.IsNullOrEmpty(url))
                {
                    // An empty url falls back to the fixed default page.
                    nvder.Add("http://fasong.weipu.net/web/fasong/xfw");
                }
                else
                {
                    nvder.Add(url);
                }

                System.Collections.Generic.IList<string> key = new System.Collections.Generic.List<string>();
                key.Add("webb-*");
                key.Add("*log_a-*");
                key.Add("*webC-*");
                key.Add("*count_l-*");
                key.Add("*s_html*");
                key.Add("*s_base_css*");
                key.Add("*cf_a_pic*");

                if (!string.IsNullOrEmpty(url))
                {
                    try
                    {
                        // The Uri constructor throws on a malformed url, which only skips adding
                        // the host pattern.
                        Uri uri = new Uri(url);
                        key.Add("http://" + uri.Authority + "/*");
                    }
                    catch { }
                }

                string title = "微铺";
                string navigateUrl = nvder[0];
                CusWebBrowserForm cusWeb = new CusWebBrowserForm(null, navigateUrl, title, true, key);
                
                bool result = false;
                cusWeb.TopMost = true;
                // The dialog is modal and topmost. OK counts as done; otherwise the user is asked
                // whether to continue, and Yes also counts as done.
                DialogResult dlgResult = cusWeb.ShowDialog();
                if (dlgResult == DialogResult.OK)
                {
                    result = true;
                }
                else
                {
                    dlgResult = XtraMessageBox.Show("复制文本未完成，是否继续？", "操作提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dlgResult == DialogResult.Yes)
                    {
                        result = true;
                    }
                }

                // The outcome is only logged. CapturShopByUrl goes on to the engine run either
                // way.
                if (!result)
                {
                    Log.WriteLog("浏览器捕获结果：false");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("MyBrowserWPDoCallBackImp" + ex.Message);
            }
        }

        private static void MyBrowserWPDoSafe(string url)
        {
            try
            {
                // Logs failures, including those from Invoke, instead of letting them escape into
                // CapturShopByUrl.
                MyBrowserWPDo(url);
            }
            catch (Exception ex)
            {
                Log.WriteLog("MyBrowserWPDo" + ex.Message);
            }
        }

        private string doHttpGetRequest(string url, System.Text.Encoding encode, string Method, bool isMobileUserAgent, string Referer, CookieCollection cookies)
        {
            string htmlStr = string.Empty;
            HttpWebResponse httpWResponse = null;
            StreamReader reader = null;
            System.IO.Stream streamReceive = null;
            HttpWebRequest httpWRequest = null;
            try
            {
                if (string.IsNullOrEmpty(url)) { return string.Empty; }
                if (url.StartsWith("www.")) { url = "http://" + url; }
                httpWRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWRequest.Method = Method.ToString();
                // Every request disables 100-continue and keep-alive, and chooses a mobile or
                // desktop user agent by isMobileUserAgent.
                httpWRequest.ServicePoint.Expect100Continue = false;
                if (isMobileUserAgent) { httpWRequest.UserAgent = "Mozilla/5.0 (iPhone; CPU iPhone OS 9_1 like Mac OS X) AppleWebKit/601.1.46 (KHTML, like Gecko) Mobile/13B143"; }
                else { httpWRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko"; }
                httpWRequest.KeepAlive = false;

                if (!string.IsNullOrEmpty(Referer)) { httpWRequest.Referer = Referer; }
                if (cookies != null)
                {
                    httpWRequest.CookieContainer = new CookieContainer();
                    httpWRequest.CookieContainer.Add(cookies);
                }

                httpWResponse = (HttpWebResponse)httpWRequest.GetResponse();
                streamReceive = httpWResponse.GetResponseStream();
                reader = new StreamReader(streamReceive, encode);
                htmlStr = reader.ReadToEnd();
            }
            catch (Exception ex) { Log.WriteLog("获取店铺页HTML数据出错！" + url + "；Exception:", ex); }
            finally
            {
                // The reader, stream and response are closed and the request is aborted, whether
                // or not reading succeeded.
                if (reader != null) { reader.Close(); reader.Dispose(); }
                if (streamReceive != null) { streamReceive.Close(); streamReceive.Dispose(); }
                if (httpWResponse != null) { httpWResponse.Close(); }
                if (httpWRequest != null) { httpWRequest.Abort(); }
            }

            return htmlStr;
        }

        public string ResolveShopUrl(string authCode)
        {
            string err = string.Empty;
            return err;
        }

        public delegate void ShowBrowserHandler(string shopUrl);

        private delegate void GatherHandler(string shopUrl);
    }
}
