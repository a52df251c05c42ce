/*
 * Collects a shop platform and a shop account or URL, turns a URL into a seller name by
 * downloading and pattern-matching the page, and checks that name against the platform's API
 * before closing. btnOk_Click drives the flow: GetShopName resolves the input and reports whether
 * it was typed as an account, then CheckShopNameOrUrl calls the matching validator and returns an
 * error text, which is empty on success. Errors are shown in lblShowResult, which is hidden again
 * as soon as the text changes. On success the caller reads SysID and ShopNick after the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Download;
using DevExpress.XtraEditors;
using Renrafen.Tool.UploadMoGuJie.IPresenter;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 输入店铺
    /// </summary>
    public partial class GetShopIDForm : XtraForm
    {
        /// <summary>
        /// Platform to preselect; it is kept until GetShopIDForm_Load, where it is applied to the
        /// combo box.
        /// </summary>
        private int _sysId;
        public GetShopIDForm(int sysID, bool snatchWholeShop)
        {
            _sysId = sysID;
            InitializeComponent();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;

            // Replaces the two designer items with Bean entries whose values are platform enum
            // numbers as strings, so SelectedValue can be converted with DataConvert.ToInt and
            // matched against SystemType.
            IList<CommonUtil.Bean> data = new List<CommonUtil.Bean>();
            data.Add(new CommonUtil.Bean("淘宝", ((int)SystemType.Taobao).ToString()));
            data.Add(new CommonUtil.Bean("拍拍", ((int)SystemType.PaiPai).ToString()));
            this.cboSysID.DataSource = data;
            this.cboSysID.DisplayMember = "Name";
            this.cboSysID.ValueMember = "Value";
            // Only the button caption depends on snatchWholeShop; btnOk_Click does the same work
            // in both cases.
            if (snatchWholeShop)
            {
                this.btnOk.Text = "确定";
            }
            else
            {
                this.btnOk.Text = "下一步";
            }


        }

        private void GetShopIDForm_Load(object sender, EventArgs e)
        {
            // The value must be a string to match the Bean values. A change of selection runs
            // comboBox1_SelectedIndexChanged, which relabels the input and clears txtShopID.
            this.cboSysID.SelectedValue = _sysId.ToString();
        }

        public int SysID
        {
            get;
            set;
        }

        public string ShopNick
        {
            get;
            set;
        }

        public Renrafen.Tool.UploadMoGuJie.IPresenter.IChooseItemPresenter Presenter { get; set; }

        /// <summary>
        /// Validates in a fixed order: platform, non-empty input, then remote lookup. Each failure
        /// shows its message, focuses the text box and returns with the form still open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.SysID = DataConvert.ToInt(this.cboSysID.SelectedValue);
            // A platform value of zero or below is treated as no platform selected.
            if (this.SysID <= 0)
            {
                this.lblShowResult.Text = "请选择所属平台!";
                this.lblShowResult.Visible = true;
                this.txtShopID.Focus();
                return;
            }

            if (string.IsNullOrEmpty(this.txtShopID.Text.Trim()))
            {
                this.lblShowResult.Text = "请输入正确的店铺账号或网址!";
                this.lblShowResult.Visible = true;
                this.txtShopID.Focus();
                return;
            }

            bool isNick;//是否用户昵称
            bool isTmall;//是否天猫店
            string txtShopUrlOrId = this.txtShopID.Text.Trim();

            // Any network or parse failure inside GetShopName is logged there and yields an empty
            // name, so CheckShopNameOrUrl then reports the account or URL as invalid.
            string shopName = GetShopName(this.SysID, txtShopUrlOrId, out isNick, out isTmall);
            string testResult = CheckShopNameOrUrl(this.SysID, shopName, isNick);
            if (!string.IsNullOrEmpty(testResult))
            {
                this.lblShowResult.Text = testResult;
                this.lblShowResult.Visible = true;
                this.txtShopID.Focus();
                return;
            }
            this.lblShowResult.Text = string.Empty;
            this.SysID = DataConvert.ToInt(this.cboSysID.SelectedValue);
            // The text box is overwritten with the resolved name, so a URL the user entered is
            // replaced by the seller name found for it.
            this.txtShopID.Text = shopName;
            // ShopNick is assigned only on this success path; closing through btnCancel leaves it
            // unchanged.
            this.ShopNick = shopName;
            this.Close();
        }

        private string GetShopName(int SysID,string shopNameOrUrl, out bool isNick, out bool isTmall)
        {
            isTmall = false;
            isNick = false;
            string shopName = string.Empty;
            try

            {
                switch (SysID)
                {
                    case (int)SystemType.Taobao:
                        if (shopNameOrUrl.Contains(@"http://"))
                        {
                            if (shopNameOrUrl.Contains(@".taobao.com"))
                            {
                                isTmall = false;
                            }
                            else if (shopNameOrUrl.Contains(@".tmall.com"))
                            {
                                isTmall = true;
                            }
                            shopName = this.GetTaobaoShopName(shopNameOrUrl);
                            isNick = false;
                        }
                        else
                        {
                            shopName = shopNameOrUrl;
                            isNick = true;
                        }
                        break;
                    case (int)SystemType.PaiPai:
                        if (shopNameOrUrl.Contains(@"http://"))
                        {
                            shopName = this.GetPaipaiShopName(shopNameOrUrl);
                            isNick = false;
                        }
                        else
                        {
                            shopName = shopNameOrUrl;
                            isNick = true;
                        }
                        break;
                    case (int)SystemType.Alibaba:
                        if (shopNameOrUrl.Contains(@"http://"))
                        {
                            shopName = this.GetAlibabaShopName(shopNameOrUrl);
                            isNick = false;
                        }
                        else
                        {
                            shopName = shopNameOrUrl;
                            isNick = true;
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
            }
            return shopName;
        }

        /// <summary>
        /// Returns an empty string when the name is valid, otherwise a message. isNick only chooses
        /// between the wording for an invalid account and an invalid URL. A sysId matching no case
        /// skips validation and asks for a platform.
        /// </summary>
        private string CheckShopNameOrUrl(int sysId, string nick, bool isNick)
        {
            bool result = false;
            string resultMsg = string.Empty;
            switch (sysId)
            {
                case (int)SystemType.Taobao:
                    result = this.TaobaoUserValidator(nick);
                    if (!result)
                    {
                        resultMsg = isNick ? "淘宝店铺账号无效" : "淘宝网址无效";
                    }
                    break;
                case (int)SystemType.PaiPai:
                    result = this.PaipaiUserValidator(nick);
                    if (!result)
                    {
                        resultMsg = isNick ? "拍拍店铺账号无效" : "拍拍网址无效";
                    }
                    break;
                case (int)SystemType.Alibaba:
                    result = this.AlibabaUserValidator(nick);
                    if (!result)
                    {
                        resultMsg = isNick ? "阿里巴巴店铺ID无效" : "阿里巴巴首页网址无效";
                    }
                    break;
                default:
                    resultMsg = "请选择平台";
                    break;
            }
            return resultMsg;
        }

        /// <summary>
        /// Returns an empty string for empty or invalid URLs or when the page has no match;
        /// otherwise returns the digits from the hidden sellerUin input. The page is decoded as
        /// gb2312.
        /// </summary>
        private string GetPaipaiShopName(string shopNameOrUrl)
        {
            string shopName = string.Empty;
            if (string.IsNullOrEmpty(shopNameOrUrl))
            {
                return shopName;
            }

            if (!UrlUtil.IsValidUrl(shopNameOrUrl))
            {
                return shopName;
            }

            System.Net.HttpWebRequest hwr = UrlUtil.GetHttpWebRequest(shopNameOrUrl);
            hwr.Method = "GET";
            hwr.KeepAlive = false;
            System.Net.HttpWebResponse webResponse = hwr.GetResponse() as System.Net.HttpWebResponse;
            System.IO.Stream sWebResponse = webResponse.GetResponseStream();
            System.IO.StreamReader reader = new System.IO.StreamReader(sWebResponse, System.Text.Encoding.GetEncoding("gb2312"));
            string strPageHTML = reader.ReadToEnd();
            string pattern = "<input type=\"hidden\" name=\"sellerUin\" value=\"(?<userNick>\\d*)\" />";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Match match = regex.Match(strPageHTML);
            if (match.Success && match.Groups["userNick"].Success)//匹配成功
            {
                // The group matches digits only, so UrlDecode returns it unchanged; the numeric
                // result is what PaipaiUserValidator later requires.
                shopName = match.Groups["userNick"].Value;//返回昵称
                shopName = System.Web.HttpUtility.UrlDecode(shopName);//对获取的昵称解码
            }
            return shopName;
        }

        /// <summary>
        /// Downloads the page as gb2312 and tries three patterns in turn, each only when the
        /// earlier ones produced nothing. An empty or invalid URL returns an empty string without a
        /// request.
        /// </summary>
        private string GetTaobaoShopName(string shopNameOrUrl)
        {
            string shopName = string.Empty;
            if (string.IsNullOrEmpty(shopNameOrUrl))
            {
                return shopName;
            }

            if (!UrlUtil.IsValidUrl(shopNameOrUrl))
            {
                return shopName;
            }

            System.Net.HttpWebRequest hwr = UrlUtil.GetHttpWebRequest(shopNameOrUrl);
            hwr.Method = "GET";
            hwr.KeepAlive = false;
            System.Net.HttpWebResponse webResponse = hwr.GetResponse() as System.Net.HttpWebResponse;
            System.IO.Stream sWebResponse = webResponse.GetResponseStream();
            System.IO.StreamReader reader = new System.IO.StreamReader(sWebResponse, System.Text.Encoding.GetEncoding("gb2312"));
            string strPageHTML = reader.ReadToEnd();
            // The nick may be percent-encoded, which is why '%' is allowed in the group and
            // UrlDecode follows; for example, "ab%20c" becomes "ab c".
            string pattern = "<span class=\"J_WangWang\" data-nick=\"(?<userNick>[\\w%]*)\"";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Match match = regex.Match(strPageHTML);
            if (match.Success && match.Groups["userNick"].Success)//匹配成功
            {
                shopName = match.Groups["userNick"].Value;//返回昵称
                shopName = System.Web.HttpUtility.UrlDecode(shopName);//对获取的昵称解码
            }

            //当店铺不存在宝贝时
            if (string.IsNullOrEmpty(shopName))
            {
                // Same attribute with an extra "wangwang" class and optional whitespace before
                // data-nick.
                pattern = "<span class=\"J_WangWang wangwang\"[\\s]*data-nick=\"(?<userNick>[\\w%]*)\"";
                regex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                match = regex.Match(strPageHTML);
                if (match.Success && match.Groups["userNick"].Success)//匹配成功
                {
                    shopName = match.Groups["userNick"].Value;//返回昵称
                    shopName = System.Web.HttpUtility.UrlDecode(shopName);//对获取的昵称解码
                }
            }

            //处理淘宝网产品详细页面里的信息
            if (string.IsNullOrEmpty(shopName))
            {
                // Last fallback reads the link text inside the shop-title heading.
                pattern = "<h3 class=\"shop-title\">\\s*<a.*href=\".*\">(?<userNick>.*)</a>\\s*</h3>";
                regex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                match = regex.Match(strPageHTML);
                if (match.Success && match.Groups["userNick"].Success)//匹配成功
                {
                    shopName = match.Groups["userNick"].Value;//返回昵称
                    shopName = System.Web.HttpUtility.UrlDecode(shopName);//对获取的昵称解码
                }
            }

            return shopName;
        }

        private string GetAlibabaShopName(string shopNameOrUrl)
        {
            //新的获取用户昵称的方式
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"http://(?<nick>[^.]*)..*?.alibaba.", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.MatchCollection matches = regex.Matches(shopNameOrUrl);
            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                if (match.Groups["nick"].Success)
                {
                    return match.Groups["nick"].Value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// A nick is valid only when the Taobao shop lookup returns a response with a non-null
        /// Shop. On failure the API error and sub-error codes are logged when a response exists.
        /// </summary>
        private bool TaobaoUserValidator(string nick)
        {
            if (string.IsNullOrEmpty(nick))
            {
                return false;
            }
            Top.Api.Request.ShopGetRequest request = new Top.Api.Request.ShopGetRequest();
            request.Nick = nick;
            // Field list requested from the shop API.
            request.Fields = "sid,cid,title,nick,desc,bulletin,pic_path,created,modified";
            //调用
            Top.Api.Response.ShopGetResponse response = ToolServer.Taobao.GetShop(request);
            if (response != null && response.Shop != null)
            {
                return true;
            }
            else
            {
                if (response != null)
                {
                    CommonUtil.Log.WriteLog("淘宝帐号" + nick + "无效原因为：" + response.ErrMsg + response.ErrCode + "," + response.SubErrMsg + response.SubErrCode);
                }
                return false;
            }
        }

        /// <summary>
        /// Only all-digit input (for example "12345678") is converted to a long and looked up.
        /// Non-numeric input is rejected without a call. A null response or one flagged IsError
        /// counts as invalid.
        /// </summary>
        private bool PaipaiUserValidator(string nick)
        {
            if (string.IsNullOrEmpty(nick))
            {
                return false;
            }
            if (IsNumeric(nick.Trim()))
            {
                long shopID = DataConvert.ToLong(nick.Trim());
                Open.Paipai.Request.GetShopInfoRequest request = new Open.Paipai.Request.GetShopInfoRequest(shopID);
                //调用
                Open.Paipai.Response.GetShopInfoResponse response = ToolServer.Paipai.Shop.GetShopInfo(request);
                if (response == null || response.IsError)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Valid only when the first response entry carries a non-null nested Result.Result; an
        /// empty Responses list is invalid.
        /// </summary>
        private bool AlibabaUserValidator(string nick)
        {
            if (string.IsNullOrEmpty(nick))
            {
                return false;
            }
            AlibabaSdk.Request.CompanyGetRequest request = new AlibabaSdk.Request.CompanyGetRequest();
            request.MemberId = nick;
            //调用
            AlibabaSdk.Response.CompanyGetResponse response = ToolServer.Alibaba.GetCompany(request);
            if (response != null && response.Responses != null && response.Responses.Count > 0 && response.Responses[0].Result != null && response.Responses[0].Result.Result != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false for null or empty input. Char.IsNumber also accepts Unicode numeric
        /// characters outside 0-9.
        /// </summary>
        private static bool IsNumeric(string str)
        {
            if (str == null || str.Length == 0)
                return false;

            foreach (char c in str)
            {
                if (!Char.IsNumber(c))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Relabels the input for the chosen platform and clears the text box, so text typed for
        /// one platform is not validated against another.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int sysID = DataConvert.ToInt(this.cboSysID.SelectedValue);
            switch (sysID)
            {
                case (int)SystemType.Taobao:
                    this.lblSysType.Text = "店铺账号或网址";
                    break;
                case (int)SystemType.PaiPai:
                    this.lblSysType.Text = "店铺账号(QQ)或网址";
                    break;
                case (int)SystemType.Alibaba:
                    this.lblSysType.Text = "店铺账号或首页";
                    break;
                default:
                    this.lblSysType.Text = "店铺账号或网址";
                    break;
            }
            this.txtShopID.Clear();
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtShopID_TextChanged(object sender, EventArgs e)
        {
            // Hides any earlier error as soon as the user edits the input.
            this.lblShowResult.Visible = false;
        }
    }
}
