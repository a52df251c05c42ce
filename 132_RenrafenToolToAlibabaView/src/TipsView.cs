/*
 * A modal prompt that asks how the user wants to start grabbing goods, then closes and hands the
 * choice back through its public properties. The keyword buttons, and Enter in the keyword box,
 * send any URL-looking entry to Navigate; otherwise they record the keywords and a platform id.
 * The URL box and its button go through Navigate, which checks the address for known platform
 * words. The batch, whole-shop, sort and import buttons only set SantchType. Every close, by any
 * path, saves the do-not-show-again checkbox to user config.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using SelectSnatchSys = Renrafen.Tool.Snatch.View.SelectSnatchSys;

namespace Renrafen.Tool.ToAlibaba.View
{
    public partial class TipsView : XtraForm
    {
        /// <summary>
        /// Field initializers run before this body, so _isOnlyShowAlibaba is already true here and
        /// the Alibaba-only layout is applied on every construction.
        /// </summary>
        public TipsView()
        {
            InitializeComponent();

            if(_isOnlyShowAlibaba)
            {
                //抓取拍拍的按钮隐藏
                btnSnatchPaipai.Visible = false;

                //让阿里巴巴的按钮顶替拍拍商城的按钮位置
                btnSnatchAlibaba.Left = btnSnatchPaipai.Left;

                //含抓取拍拍，淘宝 阿里巴巴的提示隐藏
                label1.Visible = false;

                //只抓取阿里巴巴的提示显示
                label2.Visible = true;
            }

            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            Url = string.Empty;
            Keys = string.Empty;
            SantchType = 0;
        }

        // 抓取教程
        private void linkHowToSnatch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.help-portal.example/Help.aspx?id=2236";
            // Adds the current login user's Sequence as the secId query parameter before the page
            // opens in the default browser.
            url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        // 属性
        public int SelectedSysId { get; set; }

        /// <summary>
        /// Holds keywords only on the keyword paths; a URL or a SantchType button clears it to
        /// empty.
        /// </summary>
        public string Keys { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// Stays 0 for keyword grabbing, URL grabbing and plain close; batch sets 1, sort 2, whole
        /// shop 3 and import 4.
        /// </summary>
        public int SantchType { get; set; }

        //是否只抓取阿里巴巴的
        private bool _isOnlyShowAlibaba = true;

        // 控件事件
        private void btnSnatchTaobao_Click(object sender, EventArgs e)
        {
            //如果用户输入的是地址，而不是关键词，则直接进行地址抓取
            string url = txtKeys.Text.Trim();
            // A valid URL typed into the keyword box is copied into txtUrl and checked by Navigate
            // instead, so no platform id is set here; if Navigate rejects it, the form stays open.
            if (url.Length > 0 && Renrafen.CommonUtil.UrlUtil.IsValidUrl(url))
            {
                txtUrl.Text = url;
                this.Navigate();
                return;
            }
            this.SantchType = 0;
            this.Keys = this.txtKeys.Text.Trim();
            // The Taobao button sets 1, the Paipai button 2 and the Alibaba button 7. An empty
            // keyword box still closes with that id and empty Keys.
            this.SelectedSysId = 1;
            this.Close();
        }

        private void btnSnatchPaipai_Click(object sender, EventArgs e)
        {
            //如果用户输入的是地址，而不是关键词，则直接进行地址抓取
            string url = txtKeys.Text.Trim();
            if (url.Length > 0 && Renrafen.CommonUtil.UrlUtil.IsValidUrl(url))
            {
                txtUrl.Text = url;
                this.Navigate();
                return;
            }
            this.SantchType = 0;
            this.Keys = this.txtKeys.Text.Trim();
            this.SelectedSysId = 2;
            this.Close();
        }

        private void btnSnatchAlibaba_Click(object sender, EventArgs e)
        {
            //如果用户输入的是地址，而不是关键词，则直接进行地址抓取
            string url = txtKeys.Text.Trim();
            if (url.Length > 0 && Renrafen.CommonUtil.UrlUtil.IsValidUrl(url))
            {
                txtUrl.Text = url;
                this.Navigate();
                return;
            }
            this.SantchType = 0;
            this.Keys = this.txtKeys.Text.Trim();
            this.SelectedSysId = 7;
            this.Close();
        }

        private void btnSnatchUrl_Click(object sender, EventArgs e)
        {
            this.Navigate();
        }

        /// <summary>
        /// Runs on every close, including those started by Navigate and the buttons, and stores the
        /// checkbox as the string true or false.
        /// </summary>
        private void TipsView_FormClosing(object sender, FormClosingEventArgs e)
        {
            //记录用户是否需要显示本窗口
            if (this.chkNoAlert.Checked)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ToAlibaba", "NoShowTipView", "true");
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ToAlibaba", "NoShowTipView", "false");
            }
        }

        private void txtUrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.Navigate();
            }
        }

        private void Navigate()
        {
            string inputUrl = txtUrl.Text.Trim();
            // flag is true only when the address contains none of these words, compared
            // case-insensitively. For example, detail.1688.com/offer/1 contains .1688. and offer,
            // so flag is false and the address passes.
            bool flag = inputUrl.IndexOf("taobao", StringComparison.OrdinalIgnoreCase) < 0
                    && inputUrl.IndexOf("tmall", StringComparison.OrdinalIgnoreCase) < 0
                    && inputUrl.IndexOf("paipai", StringComparison.OrdinalIgnoreCase) < 0
                    && inputUrl.IndexOf("alibaba", StringComparison.OrdinalIgnoreCase) < 0
                    && inputUrl.IndexOf("offer", StringComparison.OrdinalIgnoreCase) < 0
                    && inputUrl.IndexOf(".1688.", StringComparison.OrdinalIgnoreCase) < 0;
            string falseMsg = "不能从您输入的地址中抓取商品。目前仅支持从淘宝、天猫、拍拍、拍拍商城、阿里巴巴上抓取";
            //如果只抓阿里巴巴的，则换句话
            if (_isOnlyShowAlibaba)
            {
                // In Alibaba-only mode paipai is dropped from the list, so an address whose only
                // match is paipai is rejected with the narrower message.
                flag = inputUrl.IndexOf("taobao", StringComparison.OrdinalIgnoreCase) < 0
                    && inputUrl.IndexOf("tmall", StringComparison.OrdinalIgnoreCase) < 0
                    && inputUrl.IndexOf("alibaba", StringComparison.OrdinalIgnoreCase) < 0
                    && inputUrl.IndexOf(".1688.", StringComparison.OrdinalIgnoreCase) < 0
                    && inputUrl.IndexOf("offer", StringComparison.OrdinalIgnoreCase) < 0;
                falseMsg = "不能从您输入的地址抓取商品。目前本功能仅支持抓取阿里巴巴和淘宝，后续我们将添加更多平台。";
            }

            // The checks run in order (empty, URL syntax, platform word), and each shows its own
            // message and leaves the form open.
            if (string.IsNullOrEmpty(inputUrl))
            {
                XtraMessageBox.Show("请先输入：您要抓取的店铺地址或商品详情地址");
                return;
            }
            if (!Renrafen.CommonUtil.UrlUtil.IsValidUrl(inputUrl))
            {
                XtraMessageBox.Show("请输入正确的店铺地址或商品详情地址");
                return;
            }
            if (flag)
            {
                XtraMessageBox.Show(falseMsg);
                return;
            }
            //如果已经满足条件
            SelectedSysId = 0;
            // With SelectedSysId reset just above and Keys cleared, Url is the only result this
            // path carries.
            Keys = string.Empty;
            Url = inputUrl;
            this.Close();
        }

        private void txtUrl_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtKeys_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                string input = txtKeys.Text.Trim();
                // Enter on an empty or whitespace-only box does nothing.
                if (input.Length <= 0)
                {
                    return;
                }
                //如果用户输入的为地址
                if (Renrafen.CommonUtil.UrlUtil.IsValidUrl(input))
                {
                    txtUrl.Text = input;
                    this.Navigate();
                    return;
                }
                //如果输入的是关键词，则弹出提示窗口，让用户选择抓到哪个平台
                SelectSnatchSys f = new SelectSnatchSys();
                // The keyword path closes only when the dialog returns OK with a positive platform
                // id. Cancelling leaves this form open and its properties unchanged.
                DialogResult dr = f.ShowDialog();
                if (dr == DialogResult.OK && f.SelectedSysId > 0)
                {
                    this.Keys = txtKeys.Text.Trim();
                    this.SelectedSysId = f.SelectedSysId;
                    this.SantchType = 0;
                    this.Close();
                }
            }
        }

        private void btnBatchSnatch_Click(object sender, EventArgs e)
        {
            // Clears URL, platform and keywords so that SantchType alone describes the choice. The
            // sort, whole-shop and import handlers below follow the same pattern.
            this.Url = string.Empty;
            this.SelectedSysId = 0;
            this.Keys = string.Empty;
            this.SantchType = 1;
            this.Close();
        }

        private void btnSnatchSort_Click(object sender, EventArgs e)
        {
            this.Url = string.Empty;
            this.SelectedSysId = 0;
            this.Keys = string.Empty;
            this.SantchType = 2;
            this.Close();
        }

        private void btnSnatchWhole_Click(object sender, EventArgs e)
        {
            this.Url = string.Empty;
            this.SelectedSysId = 0;
            this.Keys = string.Empty;
            this.SantchType = 3;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Resets every property to the values the constructor sets, so the result matches a
            // close with no choice made.
            this.Url = string.Empty;
            this.SelectedSysId = 0;
            this.Keys = string.Empty;
            this.SantchType = 0;
            this.Close();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            this.Url = string.Empty;
            this.SelectedSysId = 0;
            this.Keys = string.Empty;
            this.SantchType = 4;
            this.Close();
        }
    }
}
