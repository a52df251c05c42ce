/*
 * Hosts a browser control passed in by the caller and lets the user enter or paste an
 * authorization code for one shop, then checks it. The constructor puts the browser in the upper
 * panel, fills in the code box, copies the code to the clipboard and makes the window topmost
 * until Load. The Get button trims the code and hands it to GetContextByCode. Only a context with
 * a non-empty SessionKey is stored in TaobaoContext, with DialogResult set to OK. Closing without
 * a context asks the user first. Any close that goes ahead detaches the browser from the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool.Utility;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Engine;
using System.Web;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Taobao
{
    /// <summary>
    /// 检测淘宝授权码的窗口
    /// </summary>
    public partial class CheckTaobaoAuthCodeForm : Form
    {
        /// <summary>
        /// 页面对应的店铺
        /// </summary>
        private Sys_shop _shop = null;

        /// <summary>
        /// 浏览器
        /// </summary>
        private MyWebBrowser _wb = null;

        /// <summary>
        /// 淘宝上下文
        /// </summary>
        public TopContext TaobaoContext
        {
            // Set only by btnGetAuthCode_Click after a successful check, so it stays null when the
            // form is cancelled; FormClosing reads it to decide whether to ask for confirmation.
            get;
            private set;
        }

        public CheckTaobaoAuthCodeForm(MyWebBrowser wb, Sys_shop shop, string authCode)
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;

            // 淘宝浏览器控件
            this.splitContainer1.Panel1.Controls.Add(wb);
            // Fill is set after the control is added to Panel1 so it takes the whole upper panel;
            // the reference is kept so FormClosing can detach it later.
            wb.Dock = DockStyle.Fill;
            this._wb = wb;
            this._shop = shop;

            // 显示店铺名称,菜鸟授权码
            this.Text = "获取 " + shop.Name + " 云ECS/物流（菜鸟）/电子面单/授权码";

            this.textEdit1.Text = authCode;

            // Clipboard.SetText rejects a null or empty string, hence the check; other clipboard
            // errors, such as the clipboard being held by another process, are ignored so the form
            // still opens.
            if (!string.IsNullOrEmpty(authCode))
            {
                try
                {
                    Clipboard.SetText(authCode);
                }
                catch (Exception)
                {
                }
            }

            // Reset to false in the Load handler, so the window comes to the front when first
            // shown but does not stay above other windows afterwards.
            TopMost = true;
        }

        /// <summary>
        /// 窗口关闭中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckTaobaoAuthCodeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (TaobaoContext == null)
            {
                // Button2 (Cancel) is the default, so pressing Enter keeps the form open; any
                // answer other than OK cancels the close.
                DialogResult dlg = MessageBox.Show("关闭窗口后将无法获取， 店铺 " + this._shop.Name + " 的授权码， 是否要关闭窗口？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dlg != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Clearing the parent removes the caller's browser from this form's control tree, so
            // it is not disposed together with the form and can be reused.
            this._wb.Parent = null;
            this.splitContainer1.Panel1.Controls.Clear();
        }

        /// <summary>
        /// 获取按钮单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            // Trimming makes input made only of whitespace count as empty.
            string code = this.textEdit1.Text.Trim();
            if (string.IsNullOrEmpty(code))
            {
                MessageBox.Show("请输入淘宝授权码");
                this.textEdit1.Focus();
                return;
            }

            // 根据菜鸟授权码验证和获取Top上下文
            TopContext context = GetContextByCode(code);

            if (context != null && !string.IsNullOrEmpty(context.SessionKey))
            {
                // 验证成功
                TaobaoContext = context;
                // DialogResult is set before Close so a ShowDialog caller receives OK; because
                // TaobaoContext is already set, FormClosing skips the confirmation prompt.
                this.DialogResult =  System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                // 验证不成功
                MessageBox.Show("授权码验证不成功" + Environment.NewLine + "请重新获取授权码。");
                this.textEdit1.Focus();
            }
        }

        /// <summary>
        /// 退出按钮单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 根据菜鸟码生成top上下文
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private TopContext GetContextByCode(string code)
        {
            try
            {
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        private void btnBulidAuthCodeURL_Click(object sender, EventArgs e)
        {
            // The authorize URL comes from the first top-level step configured for the LoginCode
            // gather operation; if no step exists, a built-in endpoint is used.
            var task = new GatherEngine(BaseOperaterFactory.GatherFactory.GetBaseOperater(TaobaoSite.Taobao));
            DataOpeType ope = DataOpeTypeGetter.GetFirstDataOpeType(ContentTypeEnum.LoginCode,OpeTypeEnum.Gather);
            var steps = task.GetStepOfTopLevel(ContentTypeEnum.LoginCode, ope);
            string url = null;
            if (steps.Count > 0)
            {
                url = steps[0].Url;
            }
            else
            {
                url = "https://alikebangoauth.taobao.com/oauth2/authorize";
            }

            var appkey = this._shop.Appkey;
            // Removing client_id before adding it leaves exactly one client_id, holding this
            // shop's Appkey, even if the configured URL already had one.
            url = UrlUtil.RemoveParmFromUrl(url, "client_id");
            url = UrlUtil.AddParmToUrl(url, "client_id", appkey);

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The config lookup has a default, and an empty configured value also falls back to
            // that same default.
            string url = AppConfig.GetConfig("BuyUrl", "BuyUrl", "http://buy.taobao.com/auction/buy_now.jhtml?itemNumId=2266926945");
            if (string.IsNullOrEmpty(url))
            {
                url = "http://buy.taobao.com/auction/buy_now.jhtml?itemNumId=2266926945";
            }

            // The same remove-then-add step makes "from" carry only the current user's Sequence.
            url = UrlUtil.RemoveParmFromUrl(url, "from");
            url = UrlUtil.AddParmToUrl(url, "from", CurrentLoginUser.Sequence);

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }


        private void btnPasteFromClipboard_Click(object sender, EventArgs e)
        {
            string s = null;

            try
            {
                // Clipboard read errors are ignored; s then stays null and the user gets the "no
                // content" message.
                s = Clipboard.GetText();
            }
            catch
            {
            }

            // An empty clipboard leaves the text box unchanged.
            if (!string.IsNullOrEmpty(s))
            {
                this.textEdit1.Text = s;
            }
            else
            {
                MessageBox.Show("当前剪切板无可用内容");
            }
           
        }

        private void CheckTaobaoAuthCodeForm_Load(object sender, EventArgs e)
        {
            TopMost = false;
        }
    }
}
