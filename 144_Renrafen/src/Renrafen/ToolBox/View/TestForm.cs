/*
 * A developer test window in which each button runs one manual check against the toolbox services
 * and reports the result in a message box or the log. Most handlers call static members of
 * ToolServer with fixed arguments. These cover product data, shop data, marketplace APIs and tool
 * install helpers. Two multiline text boxes act as a shared input and output for the encoding and
 * string-similarity checks. Apart from those boxes and the presenter field, the handlers keep no
 * shared state, so they can be clicked in any order. A private Invoke helper sends raw HTTP GET
 * requests with a referer header for the promotion-price check.
 */
using DevExpress.XtraEditors;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Yp.Response;
using QQBuySdk.Request;
using QQBuySdk.Response;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Business.Service.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 测试窗体
    /// </summary>
    internal class TestForm : Form
    {
        /// <summary>
        /// 商品搜索类目接口
        /// </summary>
        ISelectPrdSortPresenter _selectPrdSortPresenter = null;

        /// <summary>
        /// 构造
        /// </summary>
        public TestForm()
        {
            // The designer code creates every control and hooks up the Click handlers; until it
            // runs, all the control fields below are null.
            this.InitializeComponent();
            // Takes the window icon from the static ToolServer.ToolBoxIcon after the controls
            // exist.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 搜索商品类目
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The presenter is fetched again on every click and stored in the field, replacing any
            // earlier one; the argument 1 is passed to SelectPrdSort unchanged.
            this._selectPrdSortPresenter = ObjectGetter.GetPresenter<ISelectPrdSortPresenter>();
            this._selectPrdSortPresenter.SelectPrdSort(1);
        }

        /// <summary>
        /// 搜索淘宝自定义分类
        /// </summary>
        private void btnSelectShopSort_Click(object sender, EventArgs e)
        {
            ISelectShopSortsPresenter selectShopSortsPresenter = ObjectGetter.GetPresenter<ISelectShopSortsPresenter>();
            // The first argument selects the shop system: 1 here for the Taobao custom categories
            // and 2 in the Paipai handler below, matching the summaries; the second argument is
            // null in both.
            selectShopSortsPresenter.SelectShopSorts(1, null);
        }

        /// <summary>
        /// 搜索拍拍自定义分类
        /// </summary>
        private void btnSelectPaipaiShopSort_Click(object sender, EventArgs e)
        {
            ISelectShopSortsPresenter selectShopSortsPresenter = ObjectGetter.GetPresenter<ISelectShopSortsPresenter>();
            selectShopSortsPresenter.SelectShopSorts(2, null);
        }

        /// <summary>
        /// 下载拍拍商品
        /// </summary>
        private void btnDownloadPaipaiItem_Click(object sender, EventArgs e)
        {
            // Builds a single-page query: page 1, at most 40 items, for one fixed seller number,
            // filtered by item state.
            SellerSearchItemListDTO dto = new SellerSearchItemListDTO();
            dto.ItemState = 2;//销售中的商品
            dto.PageIndex = 1;
            dto.PageSize = 40;
            dto.SellerUin = 22315926;
            SellerSearchItemListRequest request = new SellerSearchItemListRequest(dto);
            // The second argument goes straight to the service. Only IsError decides which message
            // appears, so the downloaded items themselves are never inspected.
            SellerSearchItemListResponse response = ToolServer.Paipai.Item.GetSellerSearchItemList(request, 2);
            if (response.IsError)
            {
                XtraMessageBox.Show("下载失败，" + response.ErrMsg);
            }
            else
            {
                XtraMessageBox.Show("下载成功");
            }
        }

        /// <summary>
        /// 下载淘宝商品
        /// </summary>
        private void btnDownloadTaobaoItem_Click(object sender, EventArgs e)
        {
            ItemsOnsaleGetRequest request = new ItemsOnsaleGetRequest();
            // An empty request with default fields is sent, with 1 passed through to the service;
            // on failure both ErrMsg and SubErrMsg are shown, joined by a full-width comma.
            ItemsOnsaleGetResponse response = ToolServer.Taobao.Item.GetOnsaleItemList(request, 1);
            if (response.IsError)
            {
                XtraMessageBox.Show("下载失败，" + response.ErrMsg+"，"+response.SubErrMsg);
            }
            else
            {
                XtraMessageBox.Show("下载成功");
            }
        }

        /// <summary>
        /// 获取属性默认值
        /// </summary>
        private void btnGetPropertyDefValue_Click(object sender, EventArgs e)
        {
            int sortId = 58342;
            IList<Sys_sysProperty> proList = ToolServer.ProductData.GetPropertyBySortId(sortId);
            // Looks up a stored default value by a numeric id and a colon-joined string key; a
            // null result means nothing matched and takes the second message.
            Sys_productDefaultValue productDefaultValue = ToolServer.ProductData.GetDefaultValue(4195, "28069:84629");
            if (productDefaultValue != null)
            {
                XtraMessageBox.Show("获取到默认值："+productDefaultValue.Defaultvalue);
            }
            else
            {
                XtraMessageBox.Show("未获取到默认值");
            }
        }

        /// <summary>
        /// 刷新淘宝基础数据
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Times the refresh with wall-clock time; TotalSeconds is fractional, so a call that
            // takes two and a half seconds shows 2.5.
            DateTime startTime = DateTime.Now;
            // The argument 19 is passed as it stands; the Paipai handler below does the same with
            // 20 and the same timing.
            ToolServer.ShopData.RefreshShopBaseData(19);
            TimeSpan ts = DateTime.Now - startTime;

            MessageBox.Show("刷新时间：" + ts.TotalSeconds);
        }

        /// <summary>
        /// 刷新拍拍基础数据
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            DateTime startTime = DateTime.Now;
            ToolServer.ShopData.RefreshShopBaseData(20);
            TimeSpan ts = DateTime.Now - startTime;

            MessageBox.Show("刷新时间：" + ts.TotalSeconds);
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            List<Album> albums = ToolServer.Youp.YpAlbumsGetList();
            // Only the count of the returned list is reported, not its contents.
            MessageBox.Show("相册数量：" + albums.Count);
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 获取QQ网购仓库
        /// </summary>
        private void btnGetQQCK_Click(object sender, EventArgs e)
        {
            // Gets the shops registered for the QQBuy mall type. With none, the click returns
            // without any message; otherwise only the first shop's Id is passed as the account for
            // the call.
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new int[] { (int)MallTypeEnum.QQBuy });
            if (shops.Count <= 0)
            {
                return;
            }

            GetStoreListRequest request = new GetStoreListRequest();
            GetStoreListResponse response = ToolServer.QQ.GetStoreList(request, shops[0].Id);
            if (response.IsError)
            {
                // The error text is the message followed directly by the error code, with no
                // separator between them.
                MessageBox.Show("调用失败，" + response.ErrorMessage + response.ErrorCode);
            }
            else
            {
                MessageBox.Show("调用成功");
            }
        }

        /// <summary>
        /// Base64加密
        /// </summary>
        private void btnToBase64_Click(object sender, EventArgs e)
        {
            try
            {
                // Input from the upper box is trimmed before encoding, so leading and trailing
                // spaces are not encoded; any exception is swallowed and leaves the lower box
                // unchanged with no message.
                this.txtNewPwd.Text = Base64.ToBase64(this.txtOrdPwd.Text.Trim());
            }
            catch
            { }
        }

        /// <summary>
        /// Base64解密
        /// </summary>
        private void btnFromBase64_Click(object sender, EventArgs e)
        {
            try
            {
                // If decoding throws, for example on text that is not Base64, the empty catch
                // keeps the previous output and shows nothing.
                this.txtNewPwd.Text = Base64.FromBase64(this.txtOrdPwd.Text.Trim());
            }
            catch
            { }
        }

        private string SqlServer_Conn
        {
            get
            {
                return "";
            }
        }

        private string SqlServer_Conn1
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// 通过用户名获取服务器上的key
        /// </summary>
        private string GetAppSecret(Dictionary<string, string> dicUser, string userName, string odriSecret)
        {
            // Decrypts a stored secret with the key and IV recorded for that user. A null or empty
            // secret comes back unchanged, and an unknown user yields string.Empty, so the caller
            // treats both the same way and skips the row.
            if (string.IsNullOrEmpty(odriSecret))
            {
                return odriSecret;
            }
            if (!dicUser.ContainsKey(userName))
            {
                return string.Empty;
            }

            // Each dictionary value has the form "key|IV", built that way in
            // simpleButton4_Click_1; after the split, index 0 is the key and index 1 is the IV.
            string[] arrKey = dicUser[userName].Split('|');
            // A new decryptor is created for every call from that user's own key pair, so no
            // crypto object is shared between rows.
            RijndaelCryptThreaSafe rcrypt = new RijndaelCryptThreaSafe(arrKey[0], arrKey[1]);
            string decTt = rcrypt.DecryptTo(odriSecret);
            return decTt;
        }

        /// <summary>
        /// 解密appkey测试
        /// </summary>
        private void simpleButton4_Click_1(object sender, EventArgs e)
        {
            // The first pass loads the key and IV of every non-deleted user into dicUser, keyed by
            // username. A repeated username overwrites the earlier entry, so the last row wins.
            Session proSession = new Session(DbTypeEnum.SqlServer, this.SqlServer_Conn1);
            string keySql = @"select username,myKey,myIV from sys_users where delstate=0";
            DataTable dtAppKey = proSession.GetDataTable(keySql, null);
            string userName = "";
            Dictionary<string, string> dicUser = new Dictionary<string, string>();
            for (int i = 0; i < dtAppKey.Rows.Count; i++)
            {
                userName = dtAppKey.Rows[i]["username"].ToString();
                // Example: myKey "k1" and myIV "v1" are stored as "k1|v1", which GetAppSecret
                // splits back apart.
                dicUser[userName] = dtAppKey.Rows[i]["myKey"].ToString() + "|" + dtAppKey.Rows[i]["myIV"].ToString();
            }

            // The second pass reads shop rows over another connection. It takes only shoptype 1
            // rows that are not deleted and have a non-empty appkey and authcode, made distinct
            // over the four selected columns.
            Session session = new Session(DbTypeEnum.SqlServer, this.SqlServer_Conn);
            string sql = @"select distinct username,account,appkey,appsecret from user_shop where shoptype=1 and del=0 
                            and appkey is not null and appkey!='' and authcode is not null and authcode !=''";
            DataTable dt = session.GetDataTable(sql, null);
            string account = "";
            string appKey = "";
            string appSecret = "";
            StringBuilder sbInfo = new StringBuilder();
            Dictionary<string, string> dicKey = new Dictionary<string, string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                userName = dt.Rows[i]["username"].ToString();
                account = dt.Rows[i]["account"].ToString();
                appKey = dt.Rows[i]["appkey"].ToString();
                appSecret = dt.Rows[i]["appsecret"].ToString();
                // Replaces the stored secret with its decrypted form; rows whose secret is empty,
                // or whose user had no key row, end up empty and are skipped.
                appSecret = this.GetAppSecret(dicUser, userName, appSecret);
                if (string.IsNullOrEmpty(appSecret))
                {
                    continue;
                }

                // dicKey keeps each appkey in the output at most once. Only accepted keys are
                // added, so a later row with a key that was rejected earlier is still checked.
                if (dicKey.ContainsKey(appKey))
                {
                    continue;
                }

                if (this.CheckTaobaoApp(account, appKey, appSecret))
                {
                    dicKey[appKey] = appKey;
                    // Each accepted row adds a line break, then the account and the appkey
                    // separated by a tab.
                    sbInfo.Append("\r\n");
                    sbInfo.Append(account);
                    sbInfo.Append("\t");
                    sbInfo.Append(appKey);
                }
            }
            // The whole list is written to the log in a single call after the loop; nothing is
            // shown on screen.
            Log.WriteLog(sbInfo.ToString());
        }

        private bool CheckTaobaoApp(string account, string appKey, string appSecret)
        {
            return true;
        }

        /// <summary>
        /// 是否安装甩手
        /// </summary>
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            string localFile = string.Empty;
            // NeedSetupTool returns the local file path it checked through the out parameter, and
            // that path is shown in both branches.
            bool needSetUp = ToolServer.RenrafenData.NeedSetupTool("NETSHOP_NEW", out localFile);
            if (needSetUp)
            {
                MessageBox.Show("需要安装甩手，file:" + localFile);
            }
            else
            {
                MessageBox.Show("不需要安装甩手，file:" + localFile);
            }
        }

        /// <summary>
        /// 在线安装甩手
        /// </summary>
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            string localFile = string.Empty;
            // Starts the online setup for the same tool code used by the check and launch buttons;
            // no result is reported back here.
            ToolServer.RenrafenData.SetupTool("NETSHOP_NEW");
        }

        /// <summary>
        /// 启动甩手
        /// </summary>
        private void simpleButton7_Click(object sender, EventArgs e)
        {
            // Launches the tool by the same code, with an empty string as the second argument.
            ToolServer.RenrafenData.OpenTool("NETSHOP_NEW",string.Empty);
        }

        /// <summary>
        /// Base16加密
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // Follows the same pattern as the Base64 pair: trimmed text from the upper box,
                // result into the lower box, exceptions swallowed.
                this.txtNewPwd.Text = Base16.ToBase16(this.txtOrdPwd.Text.Trim());
            }
            catch
            { }
        }

        /// <summary>
        /// Base16解密
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                this.txtNewPwd.Text = Base16.FromBase16(this.txtOrdPwd.Text.Trim());
            }
            catch
            { }
        }

        /// <summary>
        /// 测试版本控制
        /// </summary>
        private void simpleButton8_Click(object sender, EventArgs e)
        {
            // Passes a function code, a feature description, the Professional level cast to int
            // and its display name; the trailing true is passed as it stands.
            ToolServer.RenrafenData.NeedOrderHighVer("SNATCH", "描述图片加水印", (int)HighVersionEnum.Professional, "专业版", true);
        }

        /// <summary>
        /// 获取促销价
        /// </summary>
        private void simpleButton9_Click(object sender, EventArgs e)
        {
            // Both templates take the item id at {0}. The JSON address is requested and the item
            // page is sent as the Referer; for example, id 38062470420 gives
            // sib.htm?itemId=38062470420&u=1&p=1&chnl=pc.
            string getUrl = "http://detailskip.taobao.com/json/sib.htm?itemId={0}&u=1&p=1&chnl=pc";
            string urlReferer = "http://item.taobao.com/item.htm?id={0}";            
            Encoding encoding = Encoding.UTF8;
            string numIid = "38062470420";
            string strUrl = string.Format(getUrl, numIid);
            string refreUrl = string.Format(urlReferer, numIid);
            // Each of the seven calls overwrites apiResponse, so only the last item's result
            // remains after the handler, and none of them is displayed.
            ResponseResult apiResponse = this.Invoke(strUrl, refreUrl, encoding);
            numIid = "17974849435";
            strUrl = string.Format(getUrl, numIid);
            refreUrl = string.Format(urlReferer, numIid);
            apiResponse = this.Invoke(strUrl, refreUrl, encoding);
            numIid = "27342160490";
            strUrl = string.Format(getUrl, numIid);
            refreUrl = string.Format(urlReferer, numIid);
            apiResponse = this.Invoke(strUrl, refreUrl, encoding);
            numIid = "35229639705";
            strUrl = string.Format(getUrl, numIid);
            refreUrl = string.Format(urlReferer, numIid);
            apiResponse = this.Invoke(strUrl, refreUrl, encoding);
            numIid = "38769770131";
            strUrl = string.Format(getUrl, numIid);
            refreUrl = string.Format(urlReferer, numIid);
            apiResponse = this.Invoke(strUrl, refreUrl, encoding);
            numIid = "37623937406";
            strUrl = string.Format(getUrl, numIid);
            refreUrl = string.Format(urlReferer, numIid);
            apiResponse = this.Invoke(strUrl, refreUrl, encoding);
            numIid = "37720943324";
            strUrl = string.Format(getUrl, numIid);
            refreUrl = string.Format(urlReferer, numIid);
            apiResponse = this.Invoke(strUrl, refreUrl, encoding);
        }

        /// <summary>
        /// 调用指定的url
        /// </summary>
        private ResponseResult Invoke(string strUrl, string refreUrl, Encoding encoding)
        {
            // A null or empty URL returns null rather than a result object, so callers must check
            // for null before reading Body.
            if (string.IsNullOrEmpty(strUrl))
            {
                return null;
            }

            // The result starts as success with code 0 and an empty body; only the catch below
            // sets an error code.
            ResponseResult response = new ResponseResult(0, "");
            HttpWebResponse httpRes = null;
            StreamReader streamRes = null;
            Stream stream = null;
            HttpWebRequest httpReq = null;
            try
            {
                //直接调用指定的url
                httpReq = (HttpWebRequest)WebRequest.Create(strUrl);
                httpReq.Method = "GET";
                // ServicePoint is shared per host, so turning off the 100-continue handshake here
                // also affects later requests to the same host.
                httpReq.ServicePoint.Expect100Continue = false;
                httpReq.UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.1 (KHTML, like Gecko) Chrome/21.0.1180.89 Safari/537.1";
                httpReq.KeepAlive = true;
                httpReq.Referer = refreUrl;
                httpRes = (HttpWebResponse)httpReq.GetResponse();
                stream = httpRes.GetResponseStream();
                // A null encoding falls back to UTF-8. The only caller shown passes UTF8, so this
                // branch does not run from this form.
                if (encoding == null)
                {
                    encoding = Encoding.GetEncoding("UTF-8");
                }
                streamRes = new StreamReader(stream, encoding);
                response.Body = streamRes.ReadToEnd();
            }
            catch (Exception ex)
            {
                // If GetResponse threw, httpRes is still null, so the code becomes 1 and the
                // message is the exception text. A non-null httpRes means the failure happened
                // while reading the body, and its status description is used instead.
                if (httpRes != null)
                {
                    response.ErrorCode = httpRes.StatusCode.ToString().Equals("200") ? 0 : 1;
                    response.ErrorMessage = httpRes.StatusDescription;
                }
                else
                {
                    response.ErrorCode = 1;
                    response.ErrorMessage = ex.ToString();
                }
            }
            finally
            {
                // Cleanup runs on success and on failure: the reader, then the stream, then the
                // response are closed, and the request is aborted last.
                if (streamRes != null)
                {
                    streamRes.Close();
                    streamRes.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (httpRes != null)
                {
                    httpRes.Close();
                }
                if (httpReq != null)
                {
                    httpReq.Abort();
                }
            }
            return response;
        }

        /// <summary>
        /// 转换类目
        /// </summary>
        private void simpleButton10_Click(object sender, EventArgs e)
        {
            // Each call passes a shop category name, its parent name, an item title and a target
            // system id. Later calls clear the shop and parent names, leaving the title as the
            // only non-empty text, and some repeat a title with sysId 2. Every call overwrites
            // sorts, so none of the results is read.
            string shopSortName = "连衣裙";
            string parentName = "精品女装";
            string sortName = "阿卡显瘦撞色民族手工盘扣重工立体滚边夏装新款连衣裙SA10131C特";
            int sysId = 1;
            IList<Sys_sysSort> sorts = ToolServer.ProductData.ConvertSortToOtherSysBySortName(shopSortName, parentName, sortName, sysId);
            shopSortName = "";
            parentName = "";
            sysId = 1;
            sortName = "2014夏季新款小清新镂空短袖百褶裙子女甜美蕾丝两件套雪纺连衣裙";
            sorts = ToolServer.ProductData.ConvertSortToOtherSysBySortName(shopSortName, parentName, sortName, sysId);
            shopSortName = "";
            parentName = "";
            sysId = 1;
            sortName = "流星花园家2014夏装新款镶钻松紧短袖雪纺连衣裙女波西米亚长裙";
            sorts = ToolServer.ProductData.ConvertSortToOtherSysBySortName(shopSortName, parentName, sortName, sysId);
            shopSortName = "";
            parentName = "";
            sysId = 1;
            sortName = "2014夏装新款韩版休闲套装无袖撞色雪纺衫女百搭超短裤两件套T恤";
            sorts = ToolServer.ProductData.ConvertSortToOtherSysBySortName(shopSortName, parentName, sortName, sysId);
            shopSortName = "";
            parentName = "";
            sysId = 1;
            sortName = "正品百家好世好神拖手压拖把桶旋转双驱动拖布神奇自动墩布地拖头";
            sorts = ToolServer.ProductData.ConvertSortToOtherSysBySortName(shopSortName, parentName, sortName, sysId);
            sortName = "笛莎童装2014女童夏新款裙子中大童韩版公主裙儿童迪莎夏季连衣裙";
            sorts = ToolServer.ProductData.ConvertSortToOtherSysBySortName(shopSortName, parentName, sortName, sysId);
            sysId = 2;
            sorts = ToolServer.ProductData.ConvertSortToOtherSysBySortName(shopSortName, parentName, sortName, sysId);
            shopSortName = "";
            parentName = "";
            sysId = 1;
            sorts = ToolServer.ProductData.ConvertSortToOtherSysBySortName(shopSortName, parentName, sortName, sysId);

            shopSortName = "男士T恤";
            parentName = "男装";
            sysId = 1;
            // This title begins with a space and is passed untrimmed, once for system 1 and once
            // for system 2.
            sortName = " 2014夏装男装t男恤短袖韩版精棉圆领修身男士短袖t恤 男视觉瘦身";
            sorts = ToolServer.ProductData.ConvertSortToOtherSysBySortName(shopSortName, parentName, sortName, sysId);
            shopSortName = "男士T恤";
            parentName = "男装";
            sysId = 2;
            sortName = " 2014夏装男装t男恤短袖韩版精棉圆领修身男士短袖t恤 男视觉瘦身";
            sorts = ToolServer.ProductData.ConvertSortToOtherSysBySortName(shopSortName, parentName, sortName, sysId);
        }

        /// <summary>
        /// 相似度计算
        /// </summary>
        private void simpleButton11_Click(object sender, EventArgs e)
        {
            // Compares the trimmed upper and lower boxes. Each score is formatted to four
            // decimals, so 0.8 appears as "0.8000".
            string firstInput = this.txtOrdPwd.Text.Trim();
            string secondInput = this.txtNewPwd.Text.Trim();
            string str = string.Empty;
            double result = 0;
            // The same result variable receives every out value, so each line must be appended
            // before the next algorithm overwrites it.
            StringSimilar.LevenshteinDistance(firstInput, secondInput, out result);
            str = "莱温斯坦编辑距离计算的相似度：" + result.ToString("0.0000");
            StringSimilar.DamerauLevenshteinDistance(firstInput, secondInput, out result);
            str += Environment.NewLine + "最佳字符串匹配算法计算的相似度：" + result.ToString("0.0000");
            StringSimilar.EZDamerauLevenshteinDistance(firstInput, secondInput, out result);
            str += Environment.NewLine + "改进后的最佳字符串匹配算法计算的相似度：" + result.ToString("0.0000");
            StringSimilar.OptimalStringAlignmentDistance(firstInput, secondInput, out result);
            str += Environment.NewLine + "只允许相邻字符交换时计算的相似度：" + result.ToString("0.0000");
            LCS lcsCal = new LCS();
            lcsCal.GetLCS(firstInput, secondInput, out result, false);
            str += Environment.NewLine + "LCS算法计算的相似度：" + result.ToString("0.0000");
            GST gstCal = new GST();
            string[] matchStr;
            // Unlike the other algorithms, GST returns its score as the return value and gives the
            // matched substrings through matchStr; false and 2 are passed as they stand.
            result = gstCal.CalSimilarity(firstInput, secondInput, false, 2, out matchStr);
            str += Environment.NewLine + "GST算法计算的相似度：" + result.ToString("0.0000");
            string gstMatch = string.Empty;
            // Joins the matched substrings with commas; an empty array leaves gstMatch empty, and
            // the last line then shows only its label.
            foreach (string item in matchStr)
            {
                if (string.IsNullOrEmpty(gstMatch))
                {
                    gstMatch = item;
                }
                else
                {
                    gstMatch += "," + item;
                }
            }
            str += Environment.NewLine + "GST算法得出的公共字符串：" + gstMatch;
            XtraMessageBox.Show(str);
        }

        private void simpleButton12_Click(object sender, EventArgs e)
        {
            string url = "http://click.simba.taobao.com/cc_im?spm=0.0.0.0.pSK35F&p=%C8%ED%C5%AE%D5%E6%C6%A4%B0%FC&s=407176308&k=353&e=rejArF2rd0C0ClvMdEe8gZ7%2FT7JDt%2BP6Okq7%2BbKqtv4nK%2FrUtWkdZ%2Bvq37YgfOoFDfuBzUL%2Bd15VXGhKCuWwCMym1U8sWz3eobXLp1LHenI6qbCVXU2eped0c5jrUZGOjB8QU%2BbFlm%2F1D5UM4Ktz33eeKM69tbTNlJWPmSiAuXHBNyLZsP%2BheTapHmCZ9bNXNJWFi%2FZNLK1RyR0XnGgbFyy4IXMDhkR4MgI7Fppo4NAHYzYfUOv2a4n0GpcRAryVftFH%2FBLqvd79iYc7CwYlBcXDI7ja2B0ySUx1Bx2niGs0r2CaNQRA%2FFTz66LNh6XTlrZ2y8rCfFS05fmps7Tsf%2BKnsnjoiiFn";
            // Requests the fixed click address through ClientAPI and shows the returned body both
            // in the log and in a message box.
            ClientAPI clientApi = new ClientAPI();
            ResponseResult response = clientApi.Invoke(url);
            Log.WriteLog("返回内容:" + response.Body);
            MessageBox.Show(response.Body);
        }

        /// <summary>
        /// 转换属性
        /// </summary>
        private void btnTransProperty_Click(object sender, EventArgs e)
        {
            // Reloads the properties of category 58845 before the first conversion. That
            // conversion maps a text name and value onto property 6759 and returns any matched
            // default through defaultValue, which is not read afterwards.
            ToolServer.ProductData.ReDownloadSortProperty(58845);
            string propertyName = "酒红色衬衫";
            string propertyValue = "酒红色衬衫";
            int colorPropertyId = 6759;
            Sys_productDefaultValue defaultValue = null;
            ToolServer.ProductData.ConvertPropertyValueToOtherProperty(propertyName, propertyValue, colorPropertyId, out defaultValue);//没有默认值的情况
            int propertyId = 6759;
            int sortId = 151930;
            IList<string> colorList = new List<string>();
            colorList.Add("其他颜色1");
            colorList.Add("其他颜色2");
            colorList.Add("其他颜色3");
            colorList.Add("白色");
            colorList.Add("黄色");
            colorList.Add("花色");
            // Reloads category 151930 before converting the six color names onto property 6759 of
            // that category, so the conversion works on freshly downloaded properties.
            ToolServer.ProductData.ReDownloadSortProperty(151930);
            ToolServer.ProductData.ConvertPropertyToOtherSort(6759,colorList, 151930, 0, null);//没有默认值的情况
        }

        private void button4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Controls created in InitializeComponent. txtOrdPwd is the shared input and txtNewPwd the
        /// shared output for the encoding and similarity handlers.
        /// </summary>
        private SimpleButton button1;
        private SimpleButton btnSelectShopSort;
        private SimpleButton btnSelectPaipaiShopSort;
        private SimpleButton btnDownloadPaipaiItem;
        private SimpleButton btnDownloadTaobaoItem;
        private SimpleButton btnGetPropertyDefValue;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        private SimpleButton btnGetQQCK;
        private TextBox txtOrdPwd;
        private Button btnToBase64;
        private Button btnFromBase64;
        private TextBox txtNewPwd;
        private SimpleButton simpleButton4;
        private SimpleButton simpleButton5;
        private SimpleButton simpleButton6;
        private SimpleButton simpleButton7;
        private Button button2;
        private Button button3;
        private SimpleButton simpleButton8;
        private SimpleButton simpleButton9;
        private SimpleButton simpleButton10;
        private SimpleButton simpleButton11;
        private SimpleButton simpleButton12;
        private SimpleButton btnTransProperty;
        private Button button4;
        private Button button5;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal, not from the finalizer path; the
            // base form then disposes its child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new SimpleButton();
            this.btnSelectShopSort = new SimpleButton();
            this.btnSelectPaipaiShopSort = new SimpleButton();
            this.btnDownloadPaipaiItem = new SimpleButton();
            this.btnDownloadTaobaoItem = new SimpleButton();
            this.btnGetPropertyDefValue = new SimpleButton();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.simpleButton3 = new SimpleButton();
            this.btnGetQQCK = new SimpleButton();
            this.txtOrdPwd = new TextBox();
            this.btnToBase64 = new Button();
            this.btnFromBase64 = new Button();
            this.txtNewPwd = new TextBox();
            this.simpleButton4 = new SimpleButton();
            this.simpleButton5 = new SimpleButton();
            this.simpleButton6 = new SimpleButton();
            this.simpleButton7 = new SimpleButton();
            this.button2 = new Button();
            this.button3 = new Button();
            this.simpleButton8 = new SimpleButton();
            this.simpleButton9 = new SimpleButton();
            this.simpleButton10 = new SimpleButton();
            this.simpleButton11 = new SimpleButton();
            this.simpleButton12 = new SimpleButton();
            this.btnTransProperty = new SimpleButton();
            this.button4 = new Button();
            this.button5 = new Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new Point(12, 12);
            this.button1.Name = "button1";
            this.button1.Size = new Size(125, 23);
            this.button1.TabIndex = 21;
            this.button1.Text = "选择商品类目";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // btnSelectShopSort
            // 
            this.btnSelectShopSort.Location = new Point(12, 41);
            this.btnSelectShopSort.Name = "btnSelectShopSort";
            this.btnSelectShopSort.Size = new Size(125, 23);
            this.btnSelectShopSort.TabIndex = 22;
            this.btnSelectShopSort.Text = "选择淘宝自定义分类";
            this.btnSelectShopSort.Click += new EventHandler(this.btnSelectShopSort_Click);
            // 
            // btnSelectPaipaiShopSort
            // 
            this.btnSelectPaipaiShopSort.Location = new Point(12, 70);
            this.btnSelectPaipaiShopSort.Name = "btnSelectPaipaiShopSort";
            this.btnSelectPaipaiShopSort.Size = new Size(125, 23);
            this.btnSelectPaipaiShopSort.TabIndex = 23;
            this.btnSelectPaipaiShopSort.Text = "选择拍拍自定义分类";
            this.btnSelectPaipaiShopSort.Click += new EventHandler(this.btnSelectPaipaiShopSort_Click);
            // 
            // btnDownloadPaipaiItem
            // 
            this.btnDownloadPaipaiItem.Location = new Point(12, 99);
            this.btnDownloadPaipaiItem.Name = "btnDownloadPaipaiItem";
            this.btnDownloadPaipaiItem.Size = new Size(125, 23);
            this.btnDownloadPaipaiItem.TabIndex = 24;
            this.btnDownloadPaipaiItem.Text = "下载拍拍商品";
            this.btnDownloadPaipaiItem.Click += new EventHandler(this.btnDownloadPaipaiItem_Click);
            // 
            // btnDownloadTaobaoItem
            // 
            this.btnDownloadTaobaoItem.Location = new Point(12, 128);
            this.btnDownloadTaobaoItem.Name = "btnDownloadTaobaoItem";
            this.btnDownloadTaobaoItem.Size = new Size(125, 23);
            this.btnDownloadTaobaoItem.TabIndex = 25;
            this.btnDownloadTaobaoItem.Text = "下载淘宝商品";
            this.btnDownloadTaobaoItem.Click += new EventHandler(this.btnDownloadTaobaoItem_Click);
            // 
            // btnGetPropertyDefValue
            // 
            this.btnGetPropertyDefValue.Location = new Point(12, 157);
            this.btnGetPropertyDefValue.Name = "btnGetPropertyDefValue";
            this.btnGetPropertyDefValue.Size = new Size(125, 23);
            this.btnGetPropertyDefValue.TabIndex = 26;
            this.btnGetPropertyDefValue.Text = "获取属性默认值";
            this.btnGetPropertyDefValue.Click += new EventHandler(this.btnGetPropertyDefValue_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new Point(12, 201);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(125, 23);
            this.simpleButton1.TabIndex = 27;
            this.simpleButton1.Text = "刷新淘宝基础数据";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new Point(12, 230);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new Size(125, 23);
            this.simpleButton2.TabIndex = 28;
            this.simpleButton2.Text = "刷新拍拍基础数据";
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new Point(12, 275);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new Size(125, 23);
            this.simpleButton3.TabIndex = 29;
            this.simpleButton3.Text = "获取又拍相册数量";
            this.simpleButton3.Click += new EventHandler(this.simpleButton3_Click);
            // 
            // btnGetQQCK
            // 
            this.btnGetQQCK.Location = new Point(12, 320);
            this.btnGetQQCK.Name = "btnGetQQCK";
            this.btnGetQQCK.Size = new Size(133, 23);
            this.btnGetQQCK.TabIndex = 31;
            this.btnGetQQCK.Text = "获取QQ网购仓库";
            this.btnGetQQCK.Click += new EventHandler(this.btnGetQQCK_Click);
            // 
            // txtOrdPwd
            // 
            this.txtOrdPwd.Location = new Point(163, 14);
            this.txtOrdPwd.Multiline = true;
            this.txtOrdPwd.Name = "txtOrdPwd";
            this.txtOrdPwd.Size = new Size(324, 77);
            this.txtOrdPwd.TabIndex = 32;
            // 
            // btnToBase64
            // 
            this.btnToBase64.Location = new Point(163, 97);
            this.btnToBase64.Name = "btnToBase64";
            this.btnToBase64.Size = new Size(75, 23);
            this.btnToBase64.TabIndex = 33;
            this.btnToBase64.Text = "Base64加密";
            this.btnToBase64.UseVisualStyleBackColor = true;
            this.btnToBase64.Click += new EventHandler(this.btnToBase64_Click);
            // 
            // btnFromBase64
            // 
            this.btnFromBase64.Location = new Point(244, 97);
            this.btnFromBase64.Name = "btnFromBase64";
            this.btnFromBase64.Size = new Size(75, 23);
            this.btnFromBase64.TabIndex = 34;
            this.btnFromBase64.Text = "Base64解密";
            this.btnFromBase64.UseVisualStyleBackColor = true;
            this.btnFromBase64.Click += new EventHandler(this.btnFromBase64_Click);
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.Location = new Point(163, 128);
            this.txtNewPwd.Multiline = true;
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.Size = new Size(324, 68);
            this.txtNewPwd.TabIndex = 35;
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new Point(163, 231);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new Size(133, 23);
            this.simpleButton4.TabIndex = 36;
            this.simpleButton4.Text = "测试appkey正确性";
            this.simpleButton4.Click += new EventHandler(this.simpleButton4_Click_1);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new Point(163, 262);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new Size(133, 23);
            this.simpleButton5.TabIndex = 37;
            this.simpleButton5.Text = "是否已安装甩手";
            this.simpleButton5.Click += new EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Location = new Point(163, 296);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new Size(133, 23);
            this.simpleButton6.TabIndex = 38;
            this.simpleButton6.Text = "在线安装甩手";
            this.simpleButton6.Click += new EventHandler(this.simpleButton6_Click);
            // 
            // simpleButton7
            // 
            this.simpleButton7.Location = new Point(163, 325);
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Size = new Size(133, 23);
            this.simpleButton7.TabIndex = 39;
            this.simpleButton7.Text = "启动甩手";
            this.simpleButton7.Click += new EventHandler(this.simpleButton7_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(331, 97);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 40;
            this.button2.Text = "Base16加密";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new Point(412, 97);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 41;
            this.button3.Text = "Base16解密";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // simpleButton8
            // 
            this.simpleButton8.Location = new Point(163, 357);
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.Size = new Size(133, 23);
            this.simpleButton8.TabIndex = 42;
            this.simpleButton8.Text = "测试版本控制";
            this.simpleButton8.Click += new EventHandler(this.simpleButton8_Click);
            // 
            // simpleButton9
            // 
            this.simpleButton9.Location = new Point(331, 231);
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Size = new Size(125, 23);
            this.simpleButton9.TabIndex = 43;
            this.simpleButton9.Text = "获取促销价";
            this.simpleButton9.Click += new EventHandler(this.simpleButton9_Click);
            // 
            // simpleButton10
            // 
            this.simpleButton10.Location = new Point(331, 262);
            this.simpleButton10.Name = "simpleButton10";
            this.simpleButton10.Size = new Size(125, 23);
            this.simpleButton10.TabIndex = 44;
            this.simpleButton10.Text = "转换类目";
            this.simpleButton10.Click += new EventHandler(this.simpleButton10_Click);
            // 
            // simpleButton11
            // 
            this.simpleButton11.Location = new Point(331, 296);
            this.simpleButton11.Name = "simpleButton11";
            this.simpleButton11.Size = new Size(125, 23);
            this.simpleButton11.TabIndex = 45;
            this.simpleButton11.Text = "相似度计算";
            this.simpleButton11.Click += new EventHandler(this.simpleButton11_Click);
            // 
            // simpleButton12
            // 
            this.simpleButton12.Location = new Point(331, 325);
            this.simpleButton12.Name = "simpleButton12";
            this.simpleButton12.Size = new Size(125, 23);
            this.simpleButton12.TabIndex = 46;
            this.simpleButton12.Text = "获取真实地址";
            this.simpleButton12.Click += new EventHandler(this.simpleButton12_Click);
            // 
            // btnTransProperty
            // 
            this.btnTransProperty.Location = new Point(331, 357);
            this.btnTransProperty.Name = "btnTransProperty";
            this.btnTransProperty.Size = new Size(125, 23);
            this.btnTransProperty.TabIndex = 47;
            this.btnTransProperty.Text = "转换属性";
            this.btnTransProperty.Click += new EventHandler(this.btnTransProperty_Click);
            // 
            // button4
            // 
            this.button4.Location = new Point(163, 202);
            this.button4.Name = "button4";
            this.button4.Size = new Size(75, 23);
            this.button4.TabIndex = 48;
            this.button4.Text = "url转义";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Location = new Point(244, 201);
            this.button5.Name = "button5";
            this.button5.Size = new Size(75, 23);
            this.button5.TabIndex = 49;
            this.button5.Text = "url反转义";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // TestForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(499, 405);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.btnTransProperty);
            this.Controls.Add(this.simpleButton12);
            this.Controls.Add(this.simpleButton11);
            this.Controls.Add(this.simpleButton10);
            this.Controls.Add(this.simpleButton9);
            this.Controls.Add(this.simpleButton8);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.simpleButton7);
            this.Controls.Add(this.simpleButton6);
            this.Controls.Add(this.simpleButton5);
            this.Controls.Add(this.simpleButton4);
            this.Controls.Add(this.txtNewPwd);
            this.Controls.Add(this.btnFromBase64);
            this.Controls.Add(this.btnToBase64);
            this.Controls.Add(this.txtOrdPwd);
            this.Controls.Add(this.btnGetQQCK);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.btnGetPropertyDefValue);
            this.Controls.Add(this.btnDownloadTaobaoItem);
            this.Controls.Add(this.btnDownloadPaipaiItem);
            this.Controls.Add(this.btnSelectPaipaiShopSort);
            this.Controls.Add(this.btnSelectShopSort);
            this.Controls.Add(this.button1);
            this.Name = "TestForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "测试窗体";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
