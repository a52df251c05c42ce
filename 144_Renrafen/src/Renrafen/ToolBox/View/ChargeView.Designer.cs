using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.View
{
    internal class ChargeView : DevExpress.XtraEditors.XtraForm, IChargeView, IViewBase
    {
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.MemoEdit richChargeInfo;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOrderChildService;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox picActive;
        private DevExpress.XtraTab.XtraTabControl xtraTabCtl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageNew;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageOld;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.GroupControl gbxOftenTools;
        private csExWB.cEXWB webBrowser1;
        
        private Renrafen.ToolBox.IPresenter.IChargePresenter iw;

        private string _serviceCode = null;
        private bool _hasClickOrder = false;
        private bool _navigateSuc = false;
        private bool _needCloseAuto = false;

        private System.ComponentModel.IContainer components = null;

        public ChargeView()
        { 
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            webBrowser1.DocumentComplete += new csExWB.DocumentCompleteEventHandler(webBrowser1_DocumentComplete);
            webBrowser1.NewWindow3 += new csExWB.NewWindow3EventHandler(webBrowser1_NewWindow3);
            timer1.Interval = 15000;
        }
        void webBrowser1_NewWindow3(object sender, csExWB.NewWindow3EventArgs e)
        {
            e.Cancel = true;
            if (e.url != null && e.url.IndexOf("quarovo") >= 0)
            {
                _hasClickOrder = true;
                string url = e.url;
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                CloseWin();
            }
        }
        void webBrowser1_DocumentComplete(object sender, csExWB.DocumentCompleteEventArgs e)
        {
            if (e.url != null && e.url.IndexOf("quarovo") >= 0)
            {             
                xtraTabCtl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                _navigateSuc = true; 

                this.TopMost = false;
                this.webBrowser1.Select();
                this.webBrowser1.Focus();
                this.webBrowser1.SetFocus();
            }
            else
            {
                timer1.Enabled = true;
            }

        }
        
        private void CloseWin()
        {
            this.webBrowser1.Parent = null; //解决关闭窗体时IE出现异常
            this.Hide();
        }

        #region IChargeView接口相关成员
        public Renrafen.ToolBox.IPresenter.IChargePresenter Presenter
        {
            get { return iw; }
            set { iw = value; }
        }

        public bool HasClickOrder
        {
            get { return _hasClickOrder; }
        }

        public void ShowUseDialog(Renrafen.ToolBox.ViewEntity.ChargeViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                //什么都不显示
                return;
            }
            try
            {
                this.webBrowser1.Parent = xtraTabPageNew;

                timer1.Interval = 15000;
                timer1.Enabled = false;
                _navigateSuc = false;
                _needCloseAuto = false;
                _hasClickOrder = false;
                _serviceCode = viewEntity.ServiceCode;

                lblTitle.Text = viewEntity.Title;
                richChargeInfo.Text = viewEntity.ChargeInfo;
                if (lblTitle.Text.IndexOf("试用") >= 0)
                {
                    btnCancel.Text = "试用";
                }
                else if (lblTitle.Text.IndexOf("公测") >= 0)
                {
                    btnCancel.Text = "使用";
                }
                else
                {
                    btnCancel.Text = "关闭";
                }
                //是否显示选购子服务
                if (viewEntity.HasChildService)
                {
                    btnOrderChildService.Visible = true;
                    this.pictureBox1.Visible = true;
                    this.label1.Visible = true;
                }
                else
                {
                    this.btnOrderChildService.Visible = false;
                    this.pictureBox1.Visible = false;
                    this.label1.Visible = false;
                }

                //处理升级情况下的显示
                if (lblTitle.Text.IndexOf("升级") >= 0)
                {
                    richChargeInfo.Text = richChargeInfo.Text + Environment.NewLine
                        + Environment.NewLine + "温馨提示："
                        + Environment.NewLine + "1.若不想升级专业版，请关闭本升级窗体后，直接单击下一步"
                        + Environment.NewLine + "2.若您已订购标准版，请升级时直接订购专业版，系统会在您付款时自动换算差价，您只需补差价即可";
                    btnOrder.Text = "立即订购专业版";
                    btnOrder.Left = 177;
                    this.Text = "升级订购提示";
                    this.label2.Visible = true;
                    this.label1.Visible = false;
                    this.pictureBox1.Visible = true;
                }
                else
                {
                    btnOrder.Left = 6;
                    btnOrder.Text = "仅订购此工具";
                    this.Text = "订购提示";
                    this.label2.Visible = false;
                }
                btnOrder.Visible = true;
                if (lblTitle.Text.IndexOf("公测") >= 0)
                {
                    this.label2.Visible = false;
                    this.label1.Visible = false;
                    btnOrder.Visible = false;
                    this.Text = "公测工具提示";
                }

                ShowActiveInfo();

                if (lblTitle.Text.IndexOf("升级") >= 0 || lblTitle.Text.IndexOf("公测") >= 0 || lblTitle.Text.IndexOf("错误") >= 0 || lblTitle.Text.IndexOf("异常") >= 0)
                {
                    this.xtraTabCtl.SelectedTabPage = xtraTabCtl.TabPages[1];
                    xtraTabCtl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                }
                else
                {
                    this.xtraTabCtl.SelectedTabPage = xtraTabCtl.TabPages[0];
                    xtraTabCtl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;

                    //加载网页
                    string url = "http://www.quarovo.example/products/ServiceChange.aspx?serviceCode="
                        + _serviceCode + "&secId=" + CurrentLoginUser.Sequence
                        + "&userMac=" + System.Web.HttpUtility.UrlEncode(Renrafen.ApiClient.MacGetter.GetMacAddress());

                    url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url);
                    this.webBrowser1.Navigate2(url);
                    this.TopMost = true;
                }
                this.ShowDialog();
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("打开订购提示窗体时出现错误", ex);
            }
        }

        private void ShowActiveInfo()
        {
            string picUrl = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("ToolBox", "Active", "TCPicUrl", "");
            if (string.IsNullOrEmpty(picUrl))
            {
                picUrl = "http://www.quarovo.example/r/images/cx/dgts.gif";
            }
            string linkUrl = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("ToolBox", "Active", "TCOrderUrl", "");
            if (string.IsNullOrEmpty(linkUrl))
            {
                linkUrl = "http://www.quarovo.example/services/Service.aspx?id=10";
            }
            linkUrl = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(linkUrl,"secId", CurrentLoginUser.Sequence);

            picActive.Tag = linkUrl;
            picActive.ImageLocation = picUrl;
        }

        private void picActive_Click(object sender, EventArgs e)
        {
            try
            {
                string url = string.Empty;
                if (picActive.Tag != null)
                {
                    url = Renrafen.CommonUtil.DataConvert.ToString(picActive.Tag);
                }
                else
                {
                    url = "http://www.quarovo.example/services/Service.aspx?id=10";
                    url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
                }
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                _hasClickOrder = true;
                CloseWin();
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        private void btnOrderChildService_Click(object sender, EventArgs e)
        {
            _hasClickOrder = true;
            this.Presenter.OnOpenOrderUrl(_serviceCode, true);
            CloseWin();
        }



        private void btnOrder_Click(object sender, EventArgs e)
        {
            _hasClickOrder = true;
            this.Presenter.OnOpenOrderUrl(_serviceCode, false);
            CloseWin();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _hasClickOrder = false;
            CloseWin();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (!_navigateSuc)
            {
                xtraTabCtl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                if (this.xtraTabCtl.SelectedTabPage == xtraTabCtl.TabPages[0])
                {
                    this.xtraTabCtl.SelectedTabPage = xtraTabCtl.TabPages[1];
                }
                this.TopMost = false;
            }
            if (_needCloseAuto)
            {
                _needCloseAuto = false;
                CloseWin();
            }
        }

        private void ChargeView_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = false;
            CloseWin();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChargeView));
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.richChargeInfo = new DevExpress.XtraEditors.MemoEdit();
            this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOrderChildService = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.picActive = new System.Windows.Forms.PictureBox();
            this.xtraTabCtl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageNew = new DevExpress.XtraTab.XtraTabPage();
            this.webBrowser1 = new csExWB.cEXWB();
            this.xtraTabPageOld = new DevExpress.XtraTab.XtraTabPage();
            this.gbxOftenTools = new DevExpress.XtraEditors.GroupControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.richChargeInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtl)).BeginInit();
            this.xtraTabCtl.SuspendLayout();
            this.xtraTabPageNew.SuspendLayout();
            this.xtraTabPageOld.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxOftenTools)).BeginInit();
            this.gbxOftenTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Location = new System.Drawing.Point(8, 103);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(26, 14);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "标题";
            // 
            // richChargeInfo
            // 
            this.richChargeInfo.EditValue = "";
            this.richChargeInfo.Location = new System.Drawing.Point(7, 144);
            this.richChargeInfo.Name = "richChargeInfo";
            this.richChargeInfo.Properties.AcceptsTab = true;
            this.richChargeInfo.Properties.ReadOnly = true;
            this.richChargeInfo.Size = new System.Drawing.Size(482, 157);
            this.richChargeInfo.TabIndex = 6;
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(10, 307);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(111, 23);
            this.btnOrder.TabIndex = 2;
            this.btnOrder.Text = "仅订购此工具";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(419, 307);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "关闭";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOrderChildService
            // 
            this.btnOrderChildService.Location = new System.Drawing.Point(291, 307);
            this.btnOrderChildService.Name = "btnOrderChildService";
            this.btnOrderChildService.Size = new System.Drawing.Size(122, 23);
            this.btnOrderChildService.TabIndex = 1;
            this.btnOrderChildService.Text = "订购三合一工具套餐";
            this.btnOrderChildService.Visible = false;
            this.btnOrderChildService.Click += new System.EventHandler(this.btnOrderChildService_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Renrafen.ToolBox.Business.Properties.Resources.亮灯提示;
            this.pictureBox1.Location = new System.Drawing.Point(10, 333);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(23, 24);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(200)))));
            this.label1.Location = new System.Drawing.Point(36, 337);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(342, 19);
            this.label1.TabIndex = 9;
            this.label1.Text = "强烈推荐订购工具箱套餐，功能更多，价格更优惠！";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(36, 338);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(346, 19);
            this.label2.TabIndex = 10;
            this.label2.Text = "若不想订购专业版，请取消勾选专业版功能，再继续下一步";
            this.label2.Visible = false;
            // 
            // picActive
            // 
            this.picActive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picActive.Location = new System.Drawing.Point(7, 8);
            this.picActive.Name = "picActive";
            this.picActive.Size = new System.Drawing.Size(482, 110);
            this.picActive.TabIndex = 12;
            this.picActive.TabStop = false;
            this.picActive.Click += new System.EventHandler(this.picActive_Click);
            // 
            // xtraTabCtl
            // 
            this.xtraTabCtl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabCtl.Appearance.Options.UseBackColor = true;
            this.xtraTabCtl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabCtl.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabCtl.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
            this.xtraTabCtl.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
            this.xtraTabCtl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.xtraTabCtl.Location = new System.Drawing.Point(3, 3);
            this.xtraTabCtl.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.xtraTabCtl.Name = "xtraTabCtl";
            this.xtraTabCtl.SelectedTabPage = this.xtraTabPageNew;
            this.xtraTabCtl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabCtl.Size = new System.Drawing.Size(498, 386);
            this.xtraTabCtl.TabIndex = 14;
            this.xtraTabCtl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageNew,
            this.xtraTabPageOld});
            this.xtraTabCtl.Text = "xtraTabControl1";
            // 
            // xtraTabPageNew
            // 
            this.xtraTabPageNew.Controls.Add(this.webBrowser1);
            this.xtraTabPageNew.Name = "xtraTabPageNew";
            this.xtraTabPageNew.Size = new System.Drawing.Size(489, 354);
            this.xtraTabPageNew.Text = "新版";
            // 
            // webBrowser1
            // 
            this.webBrowser1.BackColor = System.Drawing.Color.White;
            this.webBrowser1.Border3DEnabled = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.DocumentSource = "<HTML><HEAD></HEAD>\r\n<BODY></BODY></HTML>";
            this.webBrowser1.DocumentTitle = "";
            this.webBrowser1.DownloadActiveX = true;
            this.webBrowser1.DownloadFrames = true;
            this.webBrowser1.DownloadImages = true;
            this.webBrowser1.DownloadJava = true;
            this.webBrowser1.DownloadScripts = true;
            this.webBrowser1.DownloadSounds = true;
            this.webBrowser1.DownloadVideo = true;
            this.webBrowser1.FileDownloadDirectory = "C:\\Documents and Settings\\Owner\\My Documents\\";
            this.webBrowser1.IsLeftMouseClicked = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.LocationUrl = "about:blank";
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ObjectForScripting = null;
            this.webBrowser1.OffLine = false;
            this.webBrowser1.RegisterAsBrowser = true;
            this.webBrowser1.RegisterAsDropTarget = false;
            this.webBrowser1.RegisterForInternalDragDrop = true;
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.SendSourceOnDocumentCompleteWBEx = false;
            this.webBrowser1.Silent = true;
            this.webBrowser1.Size = new System.Drawing.Size(489, 354);
            this.webBrowser1.TabIndex = 1;
            this.webBrowser1.TextSize = IfacesEnumsStructsClasses.TextSizeWB.Medium;
            this.webBrowser1.UseInternalDownloadManager = true;
            this.webBrowser1.WBDOCDOWNLOADCTLFLAG = 112;
            this.webBrowser1.WBDOCHOSTUIDBLCLK = IfacesEnumsStructsClasses.DOCHOSTUIDBLCLK.DEFAULT;
            this.webBrowser1.WBDOCHOSTUIFLAG = 262156;
            // 
            // xtraTabPageOld
            // 
            this.xtraTabPageOld.Controls.Add(this.gbxOftenTools);
            this.xtraTabPageOld.Name = "xtraTabPageOld";
            this.xtraTabPageOld.Size = new System.Drawing.Size(489, 354);
            this.xtraTabPageOld.Text = "老版";
            // 
            // gbxOftenTools
            // 
            this.gbxOftenTools.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gbxOftenTools.Controls.Add(this.picActive);
            this.gbxOftenTools.Controls.Add(this.btnOrderChildService);
            this.gbxOftenTools.Controls.Add(this.label1);
            this.gbxOftenTools.Controls.Add(this.btnCancel);
            this.gbxOftenTools.Controls.Add(this.lblTitle);
            this.gbxOftenTools.Controls.Add(this.btnOrder);
            this.gbxOftenTools.Controls.Add(this.richChargeInfo);
            this.gbxOftenTools.Controls.Add(this.pictureBox1);
            this.gbxOftenTools.Controls.Add(this.label2);
            this.gbxOftenTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxOftenTools.Location = new System.Drawing.Point(0, 0);
            this.gbxOftenTools.Name = "gbxOftenTools";
            this.gbxOftenTools.Size = new System.Drawing.Size(489, 354);
            this.gbxOftenTools.TabIndex = 13;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ChargeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 392);
            this.Controls.Add(this.xtraTabCtl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(520, 430);
            this.MinimizeBox = false;
            this.Name = "ChargeView";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "订购提示";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChargeView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.richChargeInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtl)).EndInit();
            this.xtraTabCtl.ResumeLayout(false);
            this.xtraTabPageNew.ResumeLayout(false);
            this.xtraTabPageOld.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxOftenTools)).EndInit();
            this.gbxOftenTools.ResumeLayout(false);
            this.gbxOftenTools.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
