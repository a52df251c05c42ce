/*
 * Collects a platform and a shop account or URL for a scraping run, turns the input into a shop
 * identifier and checks it before handing it back. The constructor binds the platform list, and
 * the Load handler preselects the platform given by the caller; that selection runs the selection
 * handler, which relabels the input. On OK, btnOk_Click calls GetShopName to derive the
 * identifier, which is the plain text as typed or a value resolved from a fetched page or the
 * presenter when the text holds a URL, and then CheckShopNameOrUrl validates it per platform. Only
 * when validation returns an empty message are SysID, ShopNick and ShopIsTmall filled and the form
 * closed; otherwise the message stays in lblShowResult until the text changes.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.QuaveZa.IPresenter;

namespace Renrafen.Tool.QuaveZa.View
{
    /// <summary>
    ///  窗体=输入店铺账号名称或URL地址
    /// </summary>
    public partial class GetShopIDForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 选定系统ID
        /// </summary>
        public int SysID { get; set; }
        /// <summary>
        /// 店铺昵称
        /// </summary>
        public string ShopNick { get; set; }
        /// <summary>
        /// 淘宝网店类型：淘宝、天猫
        /// </summary>
        public bool ShopIsTmall { get; set; }

        /// <summary>
        /// 系统ID
        /// </summary>
        private int _sysId;
        /// <summary>
        /// 店铺首页URL
        /// </summary>
        private string _homePageUrl = string.Empty;

        /// <summary>
        /// 实体
        /// </summary>
        IChooseItemPresenter Presenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
        /// <summary>
        /// 构造函数
        /// </summary>
        public GetShopIDForm(int sysID, bool snatchWholeShop)
        {
            // Kept for the Load handler, which preselects this platform once the combo box has its
            // data source.
            _sysId = sysID;
            InitializeComponent();

            StartPosition = FormStartPosition.CenterScreen;
            Icon = ToolServer.ToolBoxIcon;  //绑定图标
            // This data source replaces the designer's item list. Each Value is the platform enum
            // number as a string, so SelectedValue must be set and read as a string; for example,
            // preselecting TaoBao means setting it to ((int)SysIDEnum.TaoBao).ToString().
            var source = new System.Collections.Generic.List<CommonUtil.Bean>();
            source.Add(new CommonUtil.Bean("淘宝", ((int)SysIDEnum.TaoBao).ToString()));
            source.Add(new CommonUtil.Bean("阿里巴巴", ((int)SysIDEnum.Alibaba).ToString()));
            source.Add(new CommonUtil.Bean("有赞", ((int)SysIDEnum.YouZan).ToString()));
            source.Add(new CommonUtil.Bean("口袋购物微店", ((int)SysIDEnum.KDWeidian).ToString()));
            cboSysID.DataSource = source;
            cboSysID.DisplayMember = "Name";
            cboSysID.ValueMember = "Value";
            // Only the button caption depends on snatchWholeShop: 确定 (OK) when the whole shop is
            // fetched, 下一步 (Next) otherwise. The click logic is the same in both cases.
            if (snatchWholeShop)
            {
                btnOk.Text = "确定";
            }
            else
            {
                btnOk.Text = "下一步";
            }
        }

        private void GetShopIDForm_Load(object sender, EventArgs e)
        {
            // The value is set as a string to match the string Values bound in the constructor.
            // When this changes the selection, comboBox1_SelectedIndexChanged runs and sets the
            // input label.
            cboSysID.SelectedValue = _sysId.ToString();
        }

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The platform is read first so that a missing one is rejected before any network call
            // is made.
            SysID = CommonUtil.DataConvert.ToInt(cboSysID.SelectedValue);

            // Focus moves to the text box even for this platform error.
            if (SysID <= 0)
            {
                lblShowResult.Text = "请选择所属平台!";
                lblShowResult.Visible = true;
                txtShopID.Focus();
                return;
            }

            // Whitespace-only input counts as empty, and only the trimmed text is used from here
            // on.
            if (string.IsNullOrEmpty(txtShopID.Text.Trim()))
            {
                lblShowResult.Text = "请输入正确的店铺账号或网址!";
                lblShowResult.Visible = true;
                txtShopID.Focus();
                return;
            }
            var isNick = false;
            bool isTmall = false;
            string shopNameOrUrl = txtShopID.Text.Trim();
            //获取账号
            string nick = GetShopName(SysID, shopNameOrUrl, out isNick, out isTmall);

            string error = CheckShopNameOrUrl(SysID, nick, isNick);
            // An empty string from CheckShopNameOrUrl means the identifier passed. The text box is
            // then overwritten with the resolved identifier.
            if (string.IsNullOrEmpty(error))
            {
                lblShowResult.Text = string.Empty;
                SysID = CommonUtil.DataConvert.ToInt(cboSysID.SelectedValue);

                txtShopID.Text = nick;
                // These properties are the form's only output and are assigned only on this path.
                // After Cancel, ShopNick and ShopIsTmall keep whatever value they held before.
                ShopNick = nick;
                ShopIsTmall = isTmall;
                this.Close();
            }
            else
            {
                // The message stays visible until the user edits the text, because
                // txtShopID_TextChanged hides it.
                lblShowResult.Text = error;
                lblShowResult.Visible = true;
                txtShopID.Focus();
            }
            return;
        }

        /// <summary>
        /// 获取店铺名称
        /// </summary>
        /// <param name="SysID">平台ID</param>
        /// <param name="shopNameOrUrl">店铺账号或网址</param>
        private string GetShopName(int SysID, string shopNameOrUrl,out bool isNick,out bool isTmall)
        {
            // Both flags start false, so every path returns defined values, including an exception
            // or a platform without a case.
            isTmall = false;
            isNick = false;
            var shopName = string.Empty;
            try
            {
                switch (SysID)
                {
                    case (int)SysIDEnum.TaoBao:
                        {
                            if (shopNameOrUrl.Contains("http://") || shopNameOrUrl.Contains("https://"))
                            {
                                // Only the Taobao case sets isTmall. The .taobao.com check comes
                                // first, so a URL containing both hosts gives false, and a URL
                                // containing neither also stays false.
                                if (shopNameOrUrl.Contains(".taobao.com"))
                                {
                                    isTmall = false;
                                }
                                else if (shopNameOrUrl.Contains(".tmall.com"))
                                {
                                    isTmall = true;
                                }
                                // The Taobao URL lookup goes through the presenter.
                                shopName = Presenter.GetTaobaoShopName(shopNameOrUrl);
                                isNick = false;
                            }
                            else
                            {
                                shopName = shopNameOrUrl;
                                isNick = true;
                            }
                        }
                        break;
                    case (int)SysIDEnum.PaiPai:
                        {
                            if (shopNameOrUrl.Contains("http://") || shopNameOrUrl.Contains("https://"))
                            {
                                shopName = GetPaipaiShopName(shopNameOrUrl);
                                isNick = false;
                            }
                            else
                            {
                                shopName = shopNameOrUrl;
                                isNick = true;
                            }
                        }
                        break;
                    case (int)SysIDEnum.Alibaba:
                        {
                            if (shopNameOrUrl.Contains("http://") || shopNameOrUrl.Contains("https://"))
                            {
                                // The Alibaba lookup runs GetAlibabaNick through
                                // ExcuteUseProgessBar.Excute with the URL as its only argument.
                                // The result is cast with as string, so a non-string result
                                // becomes null, and the identifier is then URL-decoded.
                                shopName = ExcuteUseProgessBar.Excute(
                                        "获取阿里巴巴店铺帐号"
                                        , GetAlibabaNick
                                        , shopNameOrUrl) as string;
                                shopName = System.Web.HttpUtility.UrlDecode(shopName);
                                isNick = false;
                            }
                            else
                            {
                                shopName = shopNameOrUrl;
                                isNick = true;
                            }
                        }
                        break;
                    case (int)SysIDEnum.YouZan:
                        {
                            if (shopNameOrUrl.Contains("http://") || shopNameOrUrl.Contains("https://"))
                            {
                                shopName = GetQuaveZaShopName(shopNameOrUrl);
                                isNick = false;
                            }
                            else
                            {
                                shopName = shopNameOrUrl;
                                isNick = true;
                            }
                        }
                        break;
                    case (int)SysIDEnum.KDWeidian:
                        {
                            if (shopNameOrUrl.Contains("http://") || shopNameOrUrl.Contains("https://"))
                            {
                                shopName = GetWeidianShopName(shopNameOrUrl);
                                isNick = false;
                            }
                            else
                            {
                                shopName = shopNameOrUrl;
                                isNick = true;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure in any lookup, such as a network error during a page fetch, is logged
                // and swallowed. shopName then keeps its earlier value, normally empty, and the
                // Taobao, Paipai, YouZan and Weidian validators reject an empty identifier.
                CommonUtil.Log.WriteLog(ex);
            }

            return shopName;
        }

        /// <summary>
        /// 验证店铺帐号可用性
        /// </summary>
        private string CheckShopNameOrUrl(int sysId, string nick, bool isNick)
        {
            // Returns an empty string when the identifier passes and a user-facing message
            // otherwise. btnOk_Click depends on this empty-string convention.
            bool validate = false;
            string error = string.Empty;
            string errorMsg = string.Empty;
            switch (sysId)
            {
                case (int)SysIDEnum.TaoBao:  //淘宝帐号验证
                    validate = TaobaoUserValidator(nick);
                    if (!validate)
                    {
                        // isNick changes only the wording: the account message for typed text, the
                        // URL message for a resolved URL.
                        if (isNick)
                        {
                            error = "淘宝店铺账号无效";
                        }
                        else
                        {
                            error = "淘宝网址无效";
                        }
                        break;
                    }
                    break;
                case (int)SysIDEnum.PaiPai:  //拍拍帐号验证
                    validate = PaipaiUserValidator(nick);
                    if (!validate)
                    {
                        if (isNick)
                        {
                            error = "拍拍店铺账号无效";
                        }
                        else
                        {
                            error = "拍拍网址无效";
                        }
                        break;
                    }
                    break;
                case (int)SysIDEnum.Alibaba:  //阿里巴巴帐号验证
                    validate = AlibabaUserValidator(nick, out errorMsg);
                    if (!validate)
                    {
                        // A failure body containing 已禁止 (forbidden) is reported as that word alone
                        // and replaces the account or URL message. errorMsg is filled only when
                        // AlibabaUserValidator gets a non-success reply that has a body.
                        if (errorMsg.IndexOf("已禁止") > -1)
                        {
                            error = "已禁止";
                            break;
                        }
                        if (isNick)
                        {
                            error = "阿里巴巴店铺账号无效，请输入店铺网址重试。";
                        }
                        else
                        {
                            error = "阿里巴巴网址无效";
                        }
                        break;
                    }
                    break;
                // YouZan and Weidian use one message regardless of isNick, because their
                // validators only check that an identifier was found.
                case (int)SysIDEnum.YouZan:  //有赞
                    validate = QuaveZaUserValidator(nick);
                    if (!validate)
                    {
                        error = "有赞店铺网址无效";
                        break;
                    }
                    break;
                case (int)SysIDEnum.KDWeidian: //口袋购物验证
                    validate = WeidianUserValidator(nick);
                    if (!validate)
                    {
                        error = "口袋购物微店店铺网址无效";
                        break;
                    }
                    break;
                // Any other platform ID gives a message instead of a pass.
                default:
                    error = "请选择平台";
                    break;
            }
            return error;
        }

        /// <summary>
        /// 获取拍拍店铺账号
        /// </summary>
        private string GetPaipaiShopName(string shopNameOrUrl)
        {
            // Returns an empty string for empty input, for a URL that
            // CommonUtil.UrlUtil.IsValidUrl rejects, or for a page without the expected hidden
            // field.
            string paipaiNick = string.Empty;

            if (string.IsNullOrEmpty(shopNameOrUrl))
                return paipaiNick;

            if (!CommonUtil.UrlUtil.IsValidUrl(shopNameOrUrl))
                return paipaiNick;

            var webRequest = CommonUtil.UrlUtil.GetHttpWebRequest(shopNameOrUrl);
            webRequest.Method = "GET";
            webRequest.KeepAlive = false;
            var webResponse = webRequest.GetResponse() as System.Net.HttpWebResponse;
            var data = webResponse.GetResponseStream();
            var reader = new System.IO.StreamReader(data, System.Text.Encoding.GetEncoding("UTF-8"));
            string content = reader.ReadToEnd();
            // The seller identifier is the digits-only value of the hidden sellerUin input.
            // Because \d* can also match nothing, an empty value gives an empty result.
            string pattern = "<input type=\"hidden\" name=\"sellerUin\" value=\"(?<userNick>\\d*)\" />";
            var regex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var match = regex.Match(content);
            if (match.Success)
            {
                if (match.Groups["userNick"].Success)
                {
                    paipaiNick = match.Groups["userNick"].Value;
                    paipaiNick = System.Web.HttpUtility.UrlDecode(paipaiNick);
                }
            }

            return paipaiNick;
        }

        /// <summary>
        /// 获取淘宝账号
        /// </summary>
        private string GetTaobaoShopName(string shopNameOrUrl)
        {
            // Same shape as GetPaipaiShopName, but the page is read as gb2312 and three patterns
            // are tried in turn. Each later pattern runs only if the earlier ones left the nick
            // empty.
            string taobaoNick = string.Empty;

            if (string.IsNullOrEmpty(shopNameOrUrl))
                return taobaoNick;

            if (!(CommonUtil.UrlUtil.IsValidUrl(shopNameOrUrl)))
                return taobaoNick;

            var webRequest = CommonUtil.UrlUtil.GetHttpWebRequest(shopNameOrUrl);
            webRequest.Method = "GET";
            webRequest.KeepAlive = false;
            var webResponse = webRequest.GetResponse() as System.Net.HttpWebResponse;
            var data = webResponse.GetResponseStream();
            var reader = new System.IO.StreamReader(data, System.Text.Encoding.GetEncoding("gb2312"));
            string content = reader.ReadToEnd();
            // The nick may be percent-encoded, which is why % is allowed in the capture and the
            // value is URL-decoded. For example, data-nick="a%20b" gives "a b".
            string pattern = "<span class=\"J_WangWang\" data-nick=\"(?<userNick>[\\w%]*)\"";
            var regex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var match = regex.Match(content);

            if (match.Success)
            {
                if (match.Groups["userNick"].Success)
                {
                    taobaoNick = match.Groups["userNick"].Value;
                    taobaoNick = System.Web.HttpUtility.UrlDecode(taobaoNick);
                }
            }
            if (string.IsNullOrEmpty(taobaoNick))
            {
                pattern = "<span class=\"J_WangWang wangwang\"[\\s]*data-nick=\"(?<userNick>[\\w%]*)\"";
                regex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                match = regex.Match(content);

                if (match.Success)
                {
                    if (match.Groups["userNick"].Success)
                    {
                        taobaoNick = match.Groups["userNick"].Value;
                        taobaoNick = System.Web.HttpUtility.UrlDecode(taobaoNick);
                    }
                }
            }
            if (string.IsNullOrEmpty(taobaoNick))
            {
                // Last fallback: the visible text of the link inside the shop-title heading.
                // Without the (?s) option, dot does not match a newline, so the anchor and its
                // text must sit on one line.
                pattern = "<h3 class=\"shop-title\">\\s*<a.*href=\".*\">(?<userNick>.*)</a>\\s*</h3>";
                regex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                match = regex.Match(content);

                if (match.Success)
                {
                    if (match.Groups["userNick"].Success)
                    {
                        taobaoNick = match.Groups["userNick"].Value;
                        taobaoNick = System.Web.HttpUtility.UrlDecode(taobaoNick);
                    }
                }
            }
            return taobaoNick;
        }

        /// <summary>
        /// 获取阿里巴巴店铺账号
        /// </summary>
        private object GetAlibabaNick(params object[] parms)
        {
            // The params signature fits the delegate that ExcuteUseProgessBar.Excute invokes. Only
            // the first argument is used, and a missing one leaves the URL empty.
            var shopNameOrUrl = string.Empty;

            if (parms != null && parms.Length > 0)
            {
                shopNameOrUrl = CommonUtil.DataConvert.ToString(parms[0]);
            }

            // As a side effect, the home page URL returned by the presenter is stored in
            // _homePageUrl, replacing any earlier value.
            return Presenter.GetAlibabaShopName(shopNameOrUrl, out _homePageUrl);
        }

        /// <summary>
        /// 获取有赞店铺账号
        /// </summary>
        private string GetQuaveZaShopName(string shopNameOrUrl)
        {
            var webRequest = CommonUtil.UrlUtil.GetHttpWebRequest(shopNameOrUrl);
            webRequest.Method = "GET";
            webRequest.KeepAlive = false;
            var webResponse = webRequest.GetResponse() as System.Net.HttpWebResponse;
            var data = webResponse.GetResponseStream();
            var reader = new System.IO.StreamReader(data, System.Text.Encoding.GetEncoding("UTF-8"));
            string content = reader.ReadToEnd();
            // Captures the kdt_id value, quoted or not, from the page's var _global assignment.
            // Because [^,]*? allows no comma before it, kdt_id must be the first property. For
            // example, var _global = {"kdt_id":"123",... gives 123, while a kdt_id placed after
            // another key is not matched there.
            var reg = new System.Text.RegularExpressions.Regex("(?is)var\\s*_global\\s*=[^,]*?\"kdt_id\":(\")?(?<nick>[^,]*?)(\")?,");
            System.Text.RegularExpressions.Match m = reg.Match(content);
            if (m != null && m.Groups != null && m.Groups["nick"].Success)
            {
                return m.Groups["nick"].Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取微店店铺账号
        /// </summary>
        private string GetWeidianShopName(string shopNameOrUrl)
        {
            // Resolves a Weidian shop ID in up to three stages and returns the first non-empty
            // result. It first applies a pattern to the fetched page, then a pattern to the input
            // URL itself, then makes an item-detail API call when the input is an item URL. It
            // returns an empty string when all three fail.
            var webRequest = CommonUtil.UrlUtil.GetHttpWebRequest(shopNameOrUrl);
            webRequest.Method = "GET";
            webRequest.KeepAlive = false;
            var webResponse = webRequest.GetResponse() as System.Net.HttpWebResponse;
            var data = webResponse.GetResponseStream();
            var reader = new System.IO.StreamReader(data, System.Text.Encoding.GetEncoding("UTF-8"));
            string content = reader.ReadToEnd();
            // The page and URL patterns can be overridden through ToolServer.ConfigData under
            // AppConfig/Weidian. An empty setting falls back to the built-in pattern, and any
            // replacement must keep a group named nick.
            string nickRegex = ToolServer.ConfigData.GetSysConfig("AppConfig", "Weidian", "GetNickByShop", "");
            if (string.IsNullOrEmpty(nickRegex))
            {
                // The built-in pattern tries three sources: the id inside shopInfo's result, then
                // shop_id inside proxyStr, then any quoted "shop_id" value in the page.
                nickRegex = "(?is)var\\s*shopInfo\\s*=[^;]*?\"result\":[^,]*?\"id\":(\")?(?<nick>[^,]*?)(\")?,|(?is)var\\s*proxyStr\\s*=[^;]*?\"shop_id\":(\")?(?<nick>[^,]*?)(\")?,|\"shop_id\":\"(?<nick>[^\"]*?)\"";
            }
            var reg = new System.Text.RegularExpressions.Regex(nickRegex);
            System.Text.RegularExpressions.Match m = reg.Match(content);
            if (m != null && m.Groups != null && m.Groups["nick"].Success && !string.IsNullOrEmpty(m.Groups["nick"].Value))
            {
                return m.Groups["nick"].Value;
            }
            ////从链接中紧接取用户名
            string getUserByUrl = ToolServer.ConfigData.GetSysConfig("AppConfig", "Weidian", "GetNickByUrl", "");
            if (string.IsNullOrEmpty(getUserByUrl))
            {
                getUserByUrl = "(?is)http(s)?://[^?]*?[?]userid=(?<nick>[^&]*?)&|(?is)http(s)?://(h5.)?weidian.com.*?(shopId|userid)=(?<nick>[^&]*)";
            }
            reg = new System.Text.RegularExpressions.Regex(getUserByUrl);
            m = reg.Match(shopNameOrUrl);
            if (m != null && m.Groups != null && m.Groups["nick"].Success && !string.IsNullOrEmpty(m.Groups["nick"].Value))
            {
                return m.Groups["nick"].Value;
            }
            ////从商品链接中取用户名
            string getByItemUrl = "(?is)http(s)?://.*?weidian.com.*?itemId=(?<itemId>[^&]*)";
            reg = new System.Text.RegularExpressions.Regex(getByItemUrl);
            m = reg.Match(shopNameOrUrl);
            string itemId = string.Empty;
            // An item link carries only itemId, so the shop is looked up through the
            // item.getItemDetail endpoint. The reply's shopId or f_seller_id, quoted or not,
            // becomes the identifier.
            if (m != null && m.Groups != null && m.Groups["itemId"].Success && !string.IsNullOrEmpty(m.Groups["itemId"].Value))
            {
                itemId = m.Groups["itemId"].Value;
                string api = "https://vap.gw.weidian.com/h5/ares/item.getItemDetail/1.0?request={\"itemId\":\"" + itemId + "\"}";
                webRequest = CommonUtil.UrlUtil.GetHttpWebRequest(api);
                webResponse = webRequest.GetResponse() as System.Net.HttpWebResponse;
                data = webResponse.GetResponseStream();
                reader = new System.IO.StreamReader(data, System.Text.Encoding.GetEncoding("UTF-8"));
                content = reader.ReadToEnd();
                reg = new System.Text.RegularExpressions.Regex("(?is)\"(shopId|f_seller_id)\":(\")?(?<nick>[^,]*?)(\")?,");
                m = reg.Match(content);
                if (m != null && m.Groups != null && m.Groups["nick"].Success && !string.IsNullOrEmpty(m.Groups["nick"].Value))
                {
                    return m.Groups["nick"].Value;
                }
            }
            return string.Empty;
        }

        #region 帐号验证

        /// <summary>
        /// 淘宝账户验证,
        /// 调用淘宝API获得店铺基本信息，判断店铺是否存在
        /// </summary>
        private bool TaobaoUserValidator(string nick)
        {
            // An empty nick fails without any call.
            if (string.IsNullOrEmpty(nick))
                return false;

            // The shop counts as existing when the shop query returns a Shop object. An error
            // reply has its codes and messages logged, and a null reply simply fails.
            Top.Api.Request.ShopGetRequest request = new Top.Api.Request.ShopGetRequest();
            request.Nick = nick;
            request.Fields = "sid,cid,title,nick,desc,bulletin,pic_path,created,modified";
            Top.Api.Response.ShopGetResponse response = ToolServer.Taobao.GetShop(request);
            if (response?.Shop != null)
            {
                return true;
            }
            else if (response != null)
            {
                CommonUtil.Log.WriteLog("淘宝帐号" + nick + "无效原因为：" + response.ErrMsg + response.ErrCode + "," + response.SubErrMsg + response.SubErrCode);
            }

            return false;
        }

        /// <summary>
        /// 拍拍账户验证
        /// </summary>
        private bool PaipaiUserValidator(string nick)
        {
            if (string.IsNullOrEmpty(nick))
                return false;

            // This check reads the text box rather than the nick argument. It passes only when the
            // trimmed input is numeric and the Paipai shop-info call returns a reply without
            // IsError.
            if (IsNumeric(this.txtShopID.Text.Trim()))
            {
                long shopID = CommonUtil.DataConvert.ToLong(this.txtShopID.Text.Trim());
                var request = new Open.Paipai.Request.GetShopInfoRequest(shopID);
                var response = ToolServer.Paipai.Shop.GetShopInfo(request);
                if (response == null || response.IsError)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 阿里巴巴帐号验证
        /// </summary>
        public bool AlibabaUserValidator(string shopNameOrUrl, out string errorMsg)
        {
            // There is no empty check here; the value is sent as MemberId exactly as given.
            errorMsg = string.Empty;
            var request = new AlibabaSdk.Request.MemberGetRequest() { MemberId = shopNameOrUrl };
            var response = ToolServer.Alibaba.GetMember(request);
            // A successful reply still fails when its body contains 不存在 (does not exist), and
            // errorMsg stays empty on that path.
            if (response != null && !response.IsError && response.Responses != null)
            {
                if (!string.IsNullOrEmpty(response.Body) && response.Body.IndexOf("不存在") >= 0)
                {
                    CommonUtil.Log.WriteLog("阿里巴巴帐号" + shopNameOrUrl + ",无效原因为：" + response.Body);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if (response != null && !string.IsNullOrEmpty(response.Body))
            {
                // Other failures that have a body pass the body back through errorMsg, so
                // CheckShopNameOrUrl can look for 已禁止 in it.
                CommonUtil.Log.WriteLog("阿里巴巴帐号" + shopNameOrUrl + "无效原因为：" + response.Body);
                errorMsg = response.Body;
            }
            return false;
        }



        /// <summary>
        /// 有赞平台的账户
        /// </summary>
        private bool QuaveZaUserValidator(string nick)
        {
            // Any non-empty identifier passes, and no remote call is made.
            if (string.IsNullOrEmpty(nick))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 口袋购物平台帐号验证
        /// </summary>
        private bool WeidianUserValidator(string nick)
        {
            // Like the YouZan check, any non-empty identifier passes without a remote call.
            if (string.IsNullOrEmpty(nick))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region 帐号验证通用方法

        /// <summary>
        /// 判断当前字符串是否为数值
        /// </summary>
        private static bool IsNumeric(string str)
        {
            // Null or empty input is not numeric.
            if (str == null || str.Length == 0)    //验证这个参数是否为空
                return false;                           //是，就返回False
            foreach (Char c in str)
            {
                // Char.IsNumber accepts any Unicode numeric character, not only 0-9, so full-width
                // digits also pass.
                if (!Char.IsNumber(c))
                    return false;
            }
            return true;

        }

        #endregion

        /// <summary>
        /// 根据选择的平台改变lable的显示值
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the input label changes with the chosen platform. Any value without a case gets
            // the Taobao wording.
            int parm = CommonUtil.DataConvert.ToInt(cboSysID.SelectedValue);
            switch (parm)
            {
                case (int)SysIDEnum.TaoBao:
                    lblSysType.Text = "店铺账号或网址";
                    break;
                case (int)SysIDEnum.PaiPai:
                    lblSysType.Text = "店铺账号(QQ)或网址";
                    break;
                case (int)SysIDEnum.Alibaba:
                    lblSysType.Text = "店铺账号或首页";
                    break;
                case (int)SysIDEnum.YouZan:
                    lblSysType.Text = "店铺首页或商品地址";
                    break;
                case (int)SysIDEnum.KDWeidian:
                    lblSysType.Text = "店铺首页或商品地址";
                    break;
                default:
                    lblSysType.Text = "店铺账号或网址";
                    break;
            }
            // Clearing the box on a platform change also fires txtShopID_TextChanged when the box
            // held text, which hides any old error.
            this.txtShopID.Clear();
        }

        /// <summary>
        /// 点击取消按钮
        /// </summary>
        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            // Closes without assigning SysID, ShopNick or ShopIsTmall.
            this.Close();
        }


        /// <summary>
        /// 改变时隐藏提示
        /// </summary>
        private void txtShopID_TextChanged(object sender, EventArgs e)
        {
            // Hides the error as soon as the input changes, so a message is never shown against
            // text it was not about.
            lblShowResult.Visible = false;
        }


    }
}
