// Per-tool copy of 071 Renrafen.Tool.Snatch.View.TipsView (namespace changed).
namespace Renrafen.Tool.SnatchJD.View
{
    using Renrafen.CommonUtil;
    using Renrafen.Tool.SnatchJD.Common;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Start-up dialog that records the user's choice in its public properties and then closes
    /// itself. After closing, a non-empty Url means address mode. A SelectedSysId above 0 with
    /// SantchType 0 means keyword search. SantchType 1 to 4 selects another mode. All of them empty
    /// or zero means no choice was made.
    /// </summary>
    public class TipsView : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private SimpleButton btnSnatchTaobao;
        private Label label3;
        private LinkLabel linkHowToSnatch;
        private SimpleButton btnSnatchAlibaba;
        private SimpleButton btnSnatchUrl;
        private Label label4;
        private TextBox txtUrl;
        private SimpleButton btnCancel;
        private CheckBox chkNoAlert;
        private TextBox txtKeys;
        private Label label5;
        private Label label6;
        private SimpleButton btnBatchSnatch;
        private SimpleButton btnSnatchSort;
        private SimpleButton btnSnatchWhole;
        private SimpleButton btnImport;
        private Label label7;
        private SimpleButton btnSnatchTBLM;
        private SimpleButton btnSnatchMIRILIO;
        private SimpleButton btnSnatchWG;
        private SimpleButton btnSnatchTHY;
        private Label label11;
        private LinkLabel linkSSFXMan;
        private SimpleButton btnSnatchSRJ;
        private Label label8;
        private Label label9;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;

        public int SelectedSysId { get; set; }
        public string Keys { get; set; }
        public string Url { get; set; }
        public int SantchType { get; set; }
        public int SnatchAlibabaType { get; set; }
        public int SnatchTaobaoType { get; set; }

        public TipsView()
        {
            this.InitializeComponent();
            // Stays on top only until Load runs, so the dialog opens in front of other windows and
            // then behaves as a normal window.
            this.TopMost = true;
            this.Load += new EventHandler(this.TipsView_Load);
            this.Icon = ToolServer.ToolBoxIcon;
            this.Url = string.Empty;
            this.Keys = string.Empty;
            this.SantchType = 0;
            // Runs after InitializeComponent, so this overrides the designer's ShowInTaskbar =
            // false.
            this.ShowInTaskbar = true;
        }

        private void TipsView_Load(object sender, EventArgs e)
        {
            this.TopMost = false;
        }

        private void linkHowToSnatch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = AppConfig.GetConfig("AppConfig", "Url", "HowtoSnatch");
            // The configured help address is replaced when it is missing or points at either of
            // the two id=1118 pages.
            if (string.IsNullOrEmpty(url) || (url.IndexOf("http://www.helpclub.example/Help.aspx?id=1118", StringComparison.OrdinalIgnoreCase) >= 0) || (url.IndexOf("http://www.vendorhome.example/Help.aspx?id=1118", StringComparison.OrdinalIgnoreCase) >= 0))
            {
                url = "http://www.helpclub.example/Help.aspx?id=1436";
            }
            // Every help link carries the current user's secId parameter.
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnSnatchTaobao_Click(object sender, EventArgs e)
        {
            // If the keyword box holds a valid address, the address path is used instead. Navigate
            // may show a message and keep the dialog open.
            string inputUrl = this.txtKeys.Text.Trim();
            if ((inputUrl.Length > 0) && UrlUtil.IsValidUrl(inputUrl))
            {
                this.txtUrl.Text = inputUrl;
                this.Navigate();
            }
            else
            {
                this.SantchType = 0;
                // Keys can be empty here, because nothing checks that a keyword was entered before
                // closing.
                this.Keys = this.txtKeys.Text.Trim();
                this.SelectedSysId = 1;
                base.Close();
            }
        }

        private void btnSnatchPaipai_Click(object sender, EventArgs e)
        {
            string inputUrl = this.txtKeys.Text.Trim();
            if ((inputUrl.Length > 0) && UrlUtil.IsValidUrl(inputUrl))
            {
                this.txtUrl.Text = inputUrl;
                this.Navigate();
            }
            else
            {
                this.SantchType = 0;
                this.Keys = this.txtKeys.Text.Trim();
                this.SelectedSysId = 2;
                base.Close();
            }
        }

        private void btnSnatchAlibaba_Click(object sender, EventArgs e)
        {
            string inputUrl = this.txtKeys.Text.Trim();
            if ((inputUrl.Length > 0) && UrlUtil.IsValidUrl(inputUrl))
            {
                this.txtUrl.Text = inputUrl;
                this.Navigate();
            }
            else
            {
                this.SantchType = 0;
                this.Keys = this.txtKeys.Text.Trim();
                this.SelectedSysId = 7;
                base.Close();
            }
        }

        private void btnSnatchUrl_Click(object sender, EventArgs e)
        {
            this.Navigate();
        }

        private void TipsView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, including the title-bar close button, so the setting
            // always matches the checkbox's last state.
            if (this.chkNoAlert.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "NoShowTipView", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "NoShowTipView", "false");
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
            // Only spaces are removed; other whitespace is trimmed from the ends alone. The
            // address is accepted when it contains any of the listed substrings, compared
            // case-insensitively. A single match anywhere is enough.
            string text = this.txtUrl.Text.Trim().Replace(" ", "");
            if (string.IsNullOrEmpty(text))
            {
                XtraMessageBox.Show("请先输入：您要抓取的店铺地址或商品详情地址");
            }
            else if (!UrlUtil.IsValidUrl(text))
            {
                XtraMessageBox.Show("请输入正确的店铺地址或商品详情地址");
            }
            else if ((((((text.IndexOf("taobao", StringComparison.OrdinalIgnoreCase) < 0) && (text.IndexOf("tmall", StringComparison.OrdinalIgnoreCase) < 0)) && ((text.IndexOf("alibaba", StringComparison.OrdinalIgnoreCase) < 0) && (text.IndexOf("offerlist_", StringComparison.OrdinalIgnoreCase) < 0))) && (((text.IndexOf("offer", StringComparison.OrdinalIgnoreCase) < 0) && (text.IndexOf(".1688.", StringComparison.OrdinalIgnoreCase) < 0)) && (text.IndexOf("wanggou", StringComparison.OrdinalIgnoreCase) < 0))) && (text.IndexOf("detail.", StringComparison.OrdinalIgnoreCase) < 0)) && (text.IndexOf("huo.quarovo", StringComparison.OrdinalIgnoreCase) < 0))
            {
                XtraMessageBox.Show("不能从您输入的地址中抓取商品。目前仅支持从淘宝、天猫、阿里巴巴和甩手货源上抓取");
            }
            else
            {
                // SelectedSysId 0 with a non-empty Url is how the caller tells address mode from
                // keyword search.
                this.SelectedSysId = 0;
                this.Keys = string.Empty;
                this.Url = text;
                base.Close();
            }
        }

        private void txtUrl_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtKeys_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                string inputUrl = this.txtKeys.Text.Trim();
                // Enter on an empty keyword box does nothing.
                if (inputUrl.Length > 0)
                {
                    if (UrlUtil.IsValidUrl(inputUrl))
                    {
                        this.txtUrl.Text = inputUrl;
                        this.Navigate();
                    }
                    else
                    {
                        // The dialog closes only when this picker returns OK with an id above 0.
                        // Otherwise it stays open with the text unchanged.
                        SelectSnatchSys sys = new SelectSnatchSys();
                        if (sys.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (sys.SelectedSysId > 0)
                            {
                                this.Keys = this.txtKeys.Text.Trim();
                                this.SelectedSysId = sys.SelectedSysId;
                                this.SantchType = 0;
                                // Both sub-types are copied from the picker, so they replace
                                // anything set earlier.
                                this.SnatchAlibabaType = sys.SnatchAlibabaType;
                                this.SnatchTaobaoType = sys.SnatchTaobaoType;
                                base.Close();
                            }
                        }
                    }
                }
            }
        }

        private void btnBatchSnatch_Click(object sender, EventArgs e)
        {
            // Modes 1 to 4 clear Url, Keys and SelectedSysId so the caller acts only on
            // SantchType.
            this.Url = string.Empty;
            this.SelectedSysId = 0;
            this.Keys = string.Empty;
            this.SantchType = 1;
            base.Close();
        }

        private void btnSnatchSort_Click(object sender, EventArgs e)
        {
            this.Url = string.Empty;
            this.SelectedSysId = 0;
            this.Keys = string.Empty;
            this.SantchType = 2;
            base.Close();
        }

        private void btnSnatchWhole_Click(object sender, EventArgs e)
        {
            this.Url = string.Empty;
            this.SelectedSysId = 0;
            this.Keys = string.Empty;
            this.SantchType = 3;
            base.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing this way gives the same all-empty result as the title-bar close button on a
            // fresh dialog.
            this.Url = string.Empty;
            this.SelectedSysId = 0;
            this.Keys = string.Empty;
            this.SantchType = 0;
            base.Close();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            this.Url = string.Empty;
            this.SelectedSysId = 0;
            this.Keys = string.Empty;
            this.SantchType = 4;
            base.Close();
        }

        private void btnSnatchTBLM_Click(object sender, EventArgs e)
        {
            string inputUrl = this.txtKeys.Text.Trim();
            if ((inputUrl.Length > 0) && UrlUtil.IsValidUrl(inputUrl))
            {
                this.txtUrl.Text = inputUrl;
                this.Navigate();
            }
            else
            {
                this.SantchType = 0;
                this.Keys = this.txtKeys.Text.Trim();
                this.SelectedSysId = 1;
                // Id 1 with SnatchTaobaoType 1 distinguishes this source from the plain Taobao
                // button, which leaves SnatchTaobaoType unchanged.
                this.SnatchTaobaoType = 1;
                base.Close();
            }
        }

        private void btnSnatchMIRILIO_Click(object sender, EventArgs e)
        {
            string inputUrl = this.txtKeys.Text.Trim();
            if ((inputUrl.Length > 0) && UrlUtil.IsValidUrl(inputUrl))
            {
                this.txtUrl.Text = inputUrl;
                this.Navigate();
            }
            else
            {
                this.SantchType = 0;
                this.Keys = this.txtKeys.Text.Trim();
                this.SelectedSysId = 40;
                base.Close();
            }
        }

        private void btnSnatchWG_Click(object sender, EventArgs e)
        {
            string inputUrl = this.txtKeys.Text.Trim();
            if ((inputUrl.Length > 0) && UrlUtil.IsValidUrl(inputUrl))
            {
                this.txtUrl.Text = inputUrl;
                this.Navigate();
            }
            else
            {
                this.SantchType = 0;
                this.Keys = this.txtKeys.Text.Trim();
                this.SelectedSysId = 7;
                // Id 7 is shared by several 1688 sources, and SnatchAlibabaType 1, 2 or 3 picks
                // the market. The plain 1688 button leaves it unchanged, which is 0 on a fresh
                // dialog.
                this.SnatchAlibabaType = 1;
                base.Close();
            }
        }

        private void btnSnatchTHY_Click(object sender, EventArgs e)
        {
            string inputUrl = this.txtKeys.Text.Trim();
            if ((inputUrl.Length > 0) && UrlUtil.IsValidUrl(inputUrl))
            {
                this.txtUrl.Text = inputUrl;
                this.Navigate();
            }
            else
            {
                this.SantchType = 0;
                this.Keys = this.txtKeys.Text.Trim();
                this.SelectedSysId = 7;
                this.SnatchAlibabaType = 2;
                base.Close();
            }
        }

        private void linkSSFXMan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        { 
            // The address comes from ToolServer.SSFX and is opened as returned, without the secId
            // parameter used for the help link.
            string url = ToolServer.SSFX.GetSSFXLoginUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        } 

        private void btnSnatchSRJ_Click(object sender, EventArgs e)
        {
            string inputUrl = this.txtKeys.Text.Trim();
            if ((inputUrl.Length > 0) && UrlUtil.IsValidUrl(inputUrl))
            {
                this.txtUrl.Text = inputUrl;
                this.Navigate();
            }
            else
            {
                this.SantchType = 0;
                this.Keys = this.txtKeys.Text.Trim();
                this.SelectedSysId = 7;
                this.SnatchAlibabaType = 3;
                base.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSnatchTaobao = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.linkHowToSnatch = new System.Windows.Forms.LinkLabel();
            this.btnSnatchAlibaba = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchUrl = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkNoAlert = new System.Windows.Forms.CheckBox();
            this.txtKeys = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnBatchSnatch = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchSort = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchWhole = new DevExpress.XtraEditors.SimpleButton();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSnatchTBLM = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchMIRILIO = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchWG = new DevExpress.XtraEditors.SimpleButton();
            this.btnSnatchTHY = new DevExpress.XtraEditors.SimpleButton();
            this.label11 = new System.Windows.Forms.Label();
            this.linkSSFXMan = new System.Windows.Forms.LinkLabel();
            this.btnSnatchSRJ = new DevExpress.XtraEditors.SimpleButton();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(576, 47);
            this.label1.TabIndex = 0;
            this.label1.Text = "    抓取商品工具可以从淘宝、天猫、阿里巴巴上抓取任意店铺的商品及其图片，并上传到淘宝店，或导出淘宝数据包。抓取、跨平台转换、图片搬家、上传/导出等过程一步到位，简单易用，是您网店上货、复制店铺商品、做代理数据包的好帮手。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label2.Location = new System.Drawing.Point(23, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "A、搜索抓取。输入关键词";
            // 
            // btnSnatchTaobao
            // 
            this.btnSnatchTaobao.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchTaobao.Location = new System.Drawing.Point(38, 135);
            this.btnSnatchTaobao.Name = "btnSnatchTaobao";
            this.btnSnatchTaobao.Size = new System.Drawing.Size(135, 23);
            this.btnSnatchTaobao.TabIndex = 11;
            this.btnSnatchTaobao.Text = "淘宝/天猫";
            this.btnSnatchTaobao.Click += new System.EventHandler(this.btnSnatchTaobao_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(235, 14);
            this.label3.TabIndex = 12;
            this.label3.Text = "开始使用抓取商品工具前，请先阅读帮助：";
            // 
            // linkHowToSnatch
            // 
            this.linkHowToSnatch.AutoSize = true;
            this.linkHowToSnatch.BackColor = System.Drawing.Color.Transparent;
            this.linkHowToSnatch.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkHowToSnatch.Location = new System.Drawing.Point(265, 58);
            this.linkHowToSnatch.Name = "linkHowToSnatch";
            this.linkHowToSnatch.Size = new System.Drawing.Size(91, 14);
            this.linkHowToSnatch.TabIndex = 21;
            this.linkHowToSnatch.TabStop = true;
            this.linkHowToSnatch.Text = "如何抓取商品？";
            this.linkHowToSnatch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHowToSnatch_LinkClicked);
            // 
            // btnSnatchAlibaba
            // 
            this.btnSnatchAlibaba.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchAlibaba.Location = new System.Drawing.Point(322, 196);
            this.btnSnatchAlibaba.Name = "btnSnatchAlibaba";
            this.btnSnatchAlibaba.Size = new System.Drawing.Size(135, 23);
            this.btnSnatchAlibaba.TabIndex = 23;
            this.btnSnatchAlibaba.Text = "1688全网";
            this.btnSnatchAlibaba.Click += new System.EventHandler(this.btnSnatchAlibaba_Click);
            // 
            // btnSnatchUrl
            // 
            this.btnSnatchUrl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchUrl.Location = new System.Drawing.Point(451, 304);
            this.btnSnatchUrl.Name = "btnSnatchUrl";
            this.btnSnatchUrl.Size = new System.Drawing.Size(138, 23);
            this.btnSnatchUrl.TabIndex = 24;
            this.btnSnatchUrl.Text = "抓取该地址的商品";
            this.btnSnatchUrl.Click += new System.EventHandler(this.btnSnatchUrl_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label4.Location = new System.Drawing.Point(23, 231);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(518, 14);
            this.label4.TabIndex = 25;
            this.label4.Text = "B、抓取指定商品。您也可以在下面输入框中输入一个商品地址，然后单击【抓取该地址的商品】";
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(41, 278);
            this.txtUrl.Multiline = true;
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtUrl.Size = new System.Drawing.Size(404, 49);
            this.txtUrl.TabIndex = 26;
            this.txtUrl.TextChanged += new System.EventHandler(this.txtUrl_TextChanged);
            this.txtUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUrl_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.Location = new System.Drawing.Point(507, 419);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 23);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "关闭";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkNoAlert
            // 
            this.chkNoAlert.AutoSize = true;
            this.chkNoAlert.Location = new System.Drawing.Point(16, 418);
            this.chkNoAlert.Name = "chkNoAlert";
            this.chkNoAlert.Size = new System.Drawing.Size(98, 18);
            this.chkNoAlert.TabIndex = 28;
            this.chkNoAlert.Text = "下次不再提示";
            this.chkNoAlert.UseVisualStyleBackColor = true;
            // 
            // txtKeys
            // 
            this.txtKeys.Location = new System.Drawing.Point(41, 99);
            this.txtKeys.Multiline = true;
            this.txtKeys.Name = "txtKeys";
            this.txtKeys.Size = new System.Drawing.Size(543, 27);
            this.txtKeys.TabIndex = 31;
            this.txtKeys.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeys_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 255);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(330, 14);
            this.label5.TabIndex = 32;
            this.label5.Text = "示例：http://item.taobao.com/item.htm?id=15413101389";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label6.Location = new System.Drawing.Point(25, 334);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(410, 14);
            this.label6.TabIndex = 33;
            this.label6.Text = "C、批量抓取。您还可以单击【批量抓取】按钮，一次性输入并抓取多个商品";
            // 
            // btnBatchSnatch
            // 
            this.btnBatchSnatch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBatchSnatch.Location = new System.Drawing.Point(42, 358);
            this.btnBatchSnatch.Name = "btnBatchSnatch";
            this.btnBatchSnatch.Size = new System.Drawing.Size(123, 23);
            this.btnBatchSnatch.TabIndex = 34;
            this.btnBatchSnatch.Text = "批量抓取";
            this.btnBatchSnatch.Click += new System.EventHandler(this.btnBatchSnatch_Click);
            // 
            // btnSnatchSort
            // 
            this.btnSnatchSort.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchSort.Location = new System.Drawing.Point(462, 358);
            this.btnSnatchSort.Name = "btnSnatchSort";
            this.btnSnatchSort.Size = new System.Drawing.Size(123, 23);
            this.btnSnatchSort.TabIndex = 35;
            this.btnSnatchSort.Text = "按店铺分类抓取";
            this.btnSnatchSort.Visible = false;
            this.btnSnatchSort.Click += new System.EventHandler(this.btnSnatchSort_Click);
            // 
            // btnSnatchWhole
            // 
            this.btnSnatchWhole.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchWhole.Location = new System.Drawing.Point(322, 358);
            this.btnSnatchWhole.Name = "btnSnatchWhole";
            this.btnSnatchWhole.Size = new System.Drawing.Size(123, 23);
            this.btnSnatchWhole.TabIndex = 36;
            this.btnSnatchWhole.Text = "整店抓取";
            this.btnSnatchWhole.Visible = false;
            this.btnSnatchWhole.Click += new System.EventHandler(this.btnSnatchWhole_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnImport.Location = new System.Drawing.Point(180, 358);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(123, 23);
            this.btnImport.TabIndex = 34;
            this.btnImport.Text = "导入抓取地址";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(43, 395);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(355, 14);
            this.label7.TabIndex = 37;
            this.label7.Text = "如需抓取整店或按网店分类抓取商品，请使用【店铺复制】工具。";
            // 
            // btnSnatchTBLM
            // 
            this.btnSnatchTBLM.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchTBLM.Location = new System.Drawing.Point(180, 135);
            this.btnSnatchTBLM.Name = "btnSnatchTBLM";
            this.btnSnatchTBLM.Size = new System.Drawing.Size(135, 23);
            this.btnSnatchTBLM.TabIndex = 39;
            this.btnSnatchTBLM.Text = "淘宝联盟";
            this.btnSnatchTBLM.Click += new System.EventHandler(this.btnSnatchTBLM_Click);
            // 
            // btnSnatchMIRILIO
            // 
            this.btnSnatchMIRILIO.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchMIRILIO.Location = new System.Drawing.Point(322, 135);
            this.btnSnatchMIRILIO.Name = "btnSnatchMIRILIO";
            this.btnSnatchMIRILIO.Size = new System.Drawing.Size(135, 23);
            this.btnSnatchMIRILIO.TabIndex = 40;
            this.btnSnatchMIRILIO.Text = "甩手货源";
            this.btnSnatchMIRILIO.Visible = false;
            this.btnSnatchMIRILIO.Click += new System.EventHandler(this.btnSnatchMIRILIO_Click);
            // 
            // btnSnatchWG
            // 
            this.btnSnatchWG.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchWG.Location = new System.Drawing.Point(38, 196);
            this.btnSnatchWG.Name = "btnSnatchWG";
            this.btnSnatchWG.Size = new System.Drawing.Size(135, 23);
            this.btnSnatchWG.TabIndex = 41;
            this.btnSnatchWG.Text = "1688微供市场";
            this.btnSnatchWG.Click += new System.EventHandler(this.btnSnatchWG_Click);
            // 
            // btnSnatchTHY
            // 
            this.btnSnatchTHY.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchTHY.Location = new System.Drawing.Point(181, 196);
            this.btnSnatchTHY.Name = "btnSnatchTHY";
            this.btnSnatchTHY.Size = new System.Drawing.Size(135, 23);
            this.btnSnatchTHY.TabIndex = 42;
            this.btnSnatchTHY.Text = "1688淘货源市场";
            this.btnSnatchTHY.Click += new System.EventHandler(this.btnSnatchTHY_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(38, 171);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(155, 14);
            this.label11.TabIndex = 46;
            this.label11.Text = "或从1688相关市场搜索商品";
            // 
            // linkSSFXMan
            // 
            this.linkSSFXMan.AutoSize = true;
            this.linkSSFXMan.BackColor = System.Drawing.Color.Transparent;
            this.linkSSFXMan.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkSSFXMan.Location = new System.Drawing.Point(294, 172);
            this.linkSSFXMan.Name = "linkSSFXMan";
            this.linkSSFXMan.Size = new System.Drawing.Size(79, 14);
            this.linkSSFXMan.TabIndex = 47;
            this.linkSSFXMan.TabStop = true;
            this.linkSSFXMan.Text = "甩手分销管家";
            this.linkSSFXMan.Visible = false;
            this.linkSSFXMan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSSFXMan_LinkClicked);
            // 
            // btnSnatchSRJ
            // 
            this.btnSnatchSRJ.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSnatchSRJ.Location = new System.Drawing.Point(38, 196);
            this.btnSnatchSRJ.Name = "btnSnatchSRJ";
            this.btnSnatchSRJ.Size = new System.Drawing.Size(135, 23);
            this.btnSnatchSRJ.TabIndex = 55;
            this.btnSnatchSRJ.Text = "1688商人节特惠市场";
            this.btnSnatchSRJ.Visible = false;
            this.btnSnatchSRJ.Click += new System.EventHandler(this.btnSnatchSRJ_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label8.Location = new System.Drawing.Point(174, 80);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(261, 14);
            this.label8.TabIndex = 56;
            this.label8.Text = "(示例：连衣裙)，然后选择平台搜索并抓取商品.";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label9.Location = new System.Drawing.Point(208, 171);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 14);
            this.label9.TabIndex = 57;
            this.label9.Text = "强烈推荐！";
            this.label9.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(200, 171);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(12, 14);
            this.label12.TabIndex = 58;
            this.label12.Text = "(";
            this.label12.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(265, 171);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(31, 14);
            this.label13.TabIndex = 59;
            this.label13.Text = "支持";
            this.label13.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(370, 172);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(240, 14);
            this.label14.TabIndex = 60;
            this.label14.Text = "管理代销关系，一键库存同步和一键下单！)";
            this.label14.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(438, 59);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(115, 14);
            this.label15.TabIndex = 61;
            this.label15.Text = "从其他市场搜索商品";
            this.label15.Visible = false;
            // 
            // TipsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.linkSSFXMan);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.btnSnatchTHY);
            this.Controls.Add(this.btnSnatchWG);
            this.Controls.Add(this.btnSnatchMIRILIO);
            this.Controls.Add(this.btnSnatchTBLM);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnSnatchWhole);
            this.Controls.Add(this.btnSnatchSort);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnBatchSnatch);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtKeys);
            this.Controls.Add(this.chkNoAlert);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnSnatchUrl);
            this.Controls.Add(this.btnSnatchAlibaba);
            this.Controls.Add(this.linkHowToSnatch);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSnatchTaobao);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSnatchSRJ);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TipsView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "抓取商品使用提示";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TipsView_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
