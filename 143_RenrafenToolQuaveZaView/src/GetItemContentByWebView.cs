/*
 * Drives a tiny embedded browser through a list of online keys, one page at a time, and collects
 * each page's body HTML into _dicOnlineKeyAndWebBady. A one-second WinForms timer runs the whole
 * process. On its first tick it navigates to the first key's URL and starts a background thread
 * that refreshes the progress bar. On later ticks it reacts to flags set by the DocumentComplete
 * handler: it scrolls the page, then captures the HTML and navigates to the next key. A tick
 * timeout forces the move to the next key when no usable completion arrives. After the last key
 * the form closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RenrafenCommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Controls;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using System.Threading;
using csExWB;
using Renrafen.Tool.QuaveZa.CommOperate;
using System.Web;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Square.Entity;
using TopSdk.Request;
using AlibabaSdk;
using DataConvert = Renrafen.CommonUtil.DataConvert;
using CommUtil = Renrafen.ToolBox.Common.CommUtil;

namespace Renrafen.Tool.QuaveZa.View
{
    public class GetItemContentByWebView : XtraForm
    {


        /// <summary>
        /// URL now loading; wb_DocumentComplete only accepts events whose url contains it, so an
        /// empty value means no completion is ever accepted.
        /// </summary>
        string _currUrl = string.Empty;
        /// <summary>
        /// Index into _onlinekeyList of the key being fetched; the progress thread and FormClosing
        /// both read it to tell whether keys remain.
        /// </summary>
        int _currCount = 0;
        List<string> _onlinekeyList;
        string _currOnlineKey = string.Empty;

        int _sysid;


        System.Windows.Forms.Timer _timer;
        /// <summary>
        ///  <onlinekey< webbady html源码>>
        /// </summary>
        public Dictionary<string, string> _dicOnlineKeyAndWebBady = new Dictionary<string, string>();


        /// <summary>
        /// Cache of Sys_sysInfo by Id, filled lazily by GetDicSysidAndSysInfo and used for the
        /// progress text and the config code.
        /// </summary>
        Dictionary<int, Sys_sysInfo> _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
        /// <summary>
        /// <sys_id,商品详情url>
        /// </summary>
        Dictionary<int, string> _dicSysidAndItemDetailUrl = new Dictionary<int, string>();

        /// <summary>
        /// Caller-supplied URL per key; only consulted for Tmall, where a URL containing "detail_"
        /// replaces the configured template.
        /// </summary>
        Dictionary<string, string> _onlinekeyAndUrl = new Dictionary<string, string>();

        /// <summary>
        /// Stays true while keys remain; once GetWebBadyAndToNext passes the last key it turns
        /// false and the next tick closes the form.
        /// </summary>
        bool _isExc = true;

        bool _isStart = false;
        /// <summary>
        /// Set together with _documentComplete by wb_DocumentComplete; the next tick scrolls and
        /// clears it before any capture is done.
        /// </summary>
        bool _needScroll = false;

        bool _documentComplete = false;

        /// <summary>
        /// Ticks counted since the scroll, used only for sysid 12, which waits extra ticks before
        /// capturing.
        /// </summary>
        int _waitSecond = 0;
        /// <summary>
        /// Timeout counter in ticks, reset on every capture; at 20 the current page is captured
        /// whatever its state.
        /// </summary>
        int _waitTime = 0;

        private System.ComponentModel.IContainer components = null;
        private RenrafenProgressBar renrafenProgressBar1;
        private MyWebBrowser wb;

        #region 构造函数

        public GetItemContentByWebView()
        {
            InitializeComponent();
        }

        public GetItemContentByWebView(List<string> onlinekeyList, int sysid
            , Dictionary<string, string> onlinekeyAndUrl)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this._onlinekeyList = onlinekeyList;
            this._sysid = sysid;
            this._onlinekeyAndUrl = onlinekeyAndUrl;

            #region 定时检测是否可能提前结束
            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = 1000;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
            #endregion
        }

        /// <summary>
        /// Runs on the UI thread, so the browser calls and Invoke here need no marshalling.
        /// </summary>
        void _timer_Tick(object sender, EventArgs e)
        {
            if (!_isStart)
            {
                #region first
                // First tick only: navigation starts here rather than in the constructor, after
                // the form is shown and has a handle for Invoke.
                GetWebBadyByOnlineKey(_onlinekeyList, _sysid, _onlinekeyAndUrl);
                Thread threadGetItemHistory = new Thread(StartDownYhdOtherThread);
                threadGetItemHistory.IsBackground = true;
                threadGetItemHistory.Start(_sysid);

                _isStart = true;



                _isExc = true;
                return;
                #endregion
            }
            if (_isExc == true)
            {
                #region 如果需要滚动
                // Scrolling takes one tick of its own, and the capture waits for a later tick,
                // giving content loaded on scroll time to appear.
                if (_needScroll == true)
                {

                    try
                    {
                        wb.MyDocument.Window.scrollTo(0, 1000);
                    }
                    catch (Exception)
                    {


                    }
                    finally
                    {
                        _waitSecond = 0;
                        _needScroll = false;
                    }
                }
                #endregion
                else if (_documentComplete == true)
                {
                    // Example: when the scroll tick sets _waitSecond to 0, the following ticks
                    // raise it to 1 through 5, and the capture happens on the fifth tick; other
                    // sysids capture on the very next tick.
                    if (_sysid == 12)
                    {
                        _waitSecond++;

                        if (_waitSecond > 4)
                        {
                            GetWebBadyAndToNext();
                        }
                    }
                    else
                    {
                        GetWebBadyAndToNext();
                    }
                }


                // Blocks the UI thread for a second each tick, which slows browser and message
                // processing during that time.
                Thread.Sleep(1000);


                // Check runs before the increment. After a capture resets the counter, the same
                // tick raises it to 1, so the forced capture comes on the 20th later tick. With an
                // empty key list nothing is navigated, and this path ends the run.
                if (_waitTime >= 20)
                {
                    GetWebBadyAndToNext();
                }
                _waitTime++;
            }
            else
            {
                this.DoClose(DialogResult.OK);
            }
        }

        /// <summary>
        /// Captures the current page's HTML, then either navigates to the next key or, after the
        /// last key, clears _isExc so the timer closes the form.
        /// </summary>
        private void GetWebBadyAndToNext()
        {
            try
            {
                _waitTime = 0;
                try
                {
                    // A failed read stores an empty string, so each key processed still gets an
                    // entry.
                    this._dicOnlineKeyAndWebBady[_currOnlineKey] = wb.MyDocument.Body.InnerHtml;
                }
                catch (Exception ex)
                {
                    this._dicOnlineKeyAndWebBady[_currOnlineKey] = string.Empty;
                    Log.WriteLog(ex);
                }
                _currUrl=string.Empty;
                if (_currCount < _onlinekeyList.Count - 1)
                {
                    _currCount++;
                    _currOnlineKey = _onlinekeyList[_currCount];
                    _documentComplete = false;

                    // The URL template is looked up again for every key while the config has none,
                    // because GetDicSysidAndItemDetailUrl only stores non-empty values.
                    if (_dicSysidAndItemDetailUrl == null || _dicSysidAndItemDetailUrl.Count <= 0 || !_dicSysidAndItemDetailUrl.ContainsKey(_sysid))
                    {
                        this.GetDicSysidAndItemDetailUrl(_sysid);
                    }
                    if (_dicSysidAndItemDetailUrl.ContainsKey(_sysid))
                    {
                        // The template takes the key as {0}; for example "x{0}" with key "123"
                        // gives "x123". Without a template _currUrl stays empty and the key
                        // finishes only through the timeout.
                        _currUrl = string.Format(_dicSysidAndItemDetailUrl[_sysid], _currOnlineKey);



                        if (_sysid == (int)ShopEnum.Tmall)
                        {
                            foreach (var item in _onlinekeyAndUrl)
                            {
                                if (item.Key == _currOnlineKey)
                                {
                                    if (item.Value.ToLower().Contains("detail_"))
                                    {
                                        _currUrl = item.Value;
                                    }
                                }
                            }
                        }
                    }

                    NavigateDel router = new NavigateDel(NavigateUrl);
                    // Invoke is called from the timer tick, which is already on the UI thread, so
                    // the delegate runs at once.
                    Invoke(router, _currUrl);
                }
                else
                {
                    _isExc = false;

                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 另起一个线程，显示下载进度
        /// </summary>
        /// <param name="objListInfo"></param>
        private void StartDownYhdOtherThread(object objListInfo)
        {
            int sysid = (int)objListInfo;
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
            {
                this.GetDicSysidAndSysInfo();
            }
            string sysName = string.Empty;
            if (_dicSysidAndSysInfo != null && _dicSysidAndSysInfo.Count > 0 && _dicSysidAndSysInfo.ContainsKey(sysid))
            {
                sysName = _dicSysidAndSysInfo[sysid].Name;
            }
            string sztgedName = string.Empty;
            viewEntity.TaskInfo = "正在从" + sysName + "店铺" + sztgedName + "中获取商品详情,请稍候";

            do
            {
                viewEntity.MaxValue = _onlinekeyList.Count;
                viewEntity.CurValue = _currCount;

                viewEntity.ProgressInfo = "共" + DataConvert.ToString(viewEntity.MaxValue) + "条商品,";
                viewEntity.ProgressInfo += "已获取" + DataConvert.ToString(viewEntity.CurValue) + "条,";
                viewEntity.ProgressInfo += "剩余" + DataConvert.ToString(viewEntity.MaxValue - viewEntity.CurValue) + "条待获取";

                try
                {
                    this.RenrafenSetCurrentProgressSafe(viewEntity);
                }
                catch (InvalidOperationException)
                {
                    return;
                }

                Thread.Sleep(1000);
            } while (_currCount < _onlinekeyList.Count - 1);
        }

        /// <summary>
        /// 按平台编码从配置中读取商品详情url
        /// </summary>
        /// <param name="sysid"></param>
        private void GetDicSysidAndItemDetailUrl(int sysid)
        {
            if (_dicSysidAndItemDetailUrl == null)
            {
                _dicSysidAndItemDetailUrl = new Dictionary<int, string>();
            }
            if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
            {
                this.GetDicSysidAndSysInfo();
            }
            string sysCode = string.Empty;
            if (_dicSysidAndSysInfo != null && _dicSysidAndSysInfo.Count > 0 && _dicSysidAndSysInfo.ContainsKey(sysid))
            {
                sysCode = _dicSysidAndSysInfo[sysid].Code;
            }
            string itemDetailUrl = ToolServer.ConfigData.GetSysConfig("AppConfig", sysCode, "ItemShowUrl", "");
            if (!string.IsNullOrEmpty(itemDetailUrl))
            {
                _dicSysidAndItemDetailUrl[sysid] = itemDetailUrl;
            }
        }

        /// <summary>
        /// Builds the Id-to-info map only when it is empty; a later entry with the same Id
        /// overwrites an earlier one.
        /// </summary>
        private void GetDicSysidAndSysInfo()
        {
            if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
            {
                _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
                IList<Sys_sysInfo> listSys = ToolServer.SysData.GetSysInfos();
                if (listSys != null && listSys.Count > 0)
                {
                    _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
                    foreach (var item in listSys)
                    {
                        _dicSysidAndSysInfo[item.Id] = item;
                    }
                }
            }
        }
        #endregion

        #region 无线程安全进度条相关
        /// <summary>
        /// 无线程安全进度条。
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RenrafenSetCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            this.renrafenProgressBar1.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        /// <summary>
        /// 线程安全进度条
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RenrafenSetCurrentProgressSafe(ProgressBarViewEntity viewEntity)
        {
            if (this.renrafenProgressBar1.InvokeRequired)
            {
                RenrafenSetCurrentProgressDel point = new RenrafenSetCurrentProgressDel(RenrafenSetCurrentProgress);
                this.renrafenProgressBar1.Invoke(point, viewEntity);
            }
            else
            {
                this.RenrafenSetCurrentProgress(viewEntity);
            }
        }

        #endregion

        #region 导航
        /// <summary>
        /// 导航到url
        /// </summary>
        /// <param name="url"></param>
        private void NavigateUrl(string url)
        {
            this.wb.Navigate2(url);
        }
        #endregion

        #region 关闭窗体
        /// <summary>
        /// 关闭该窗体
        /// </summary>
        private void DoClose(DialogResult dr)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region 获取指定所有商品详情的web代码
        /// <summary>
        /// Resets the cursor to the first key and starts its navigation, building the URL the same
        /// way GetWebBadyAndToNext does. A null or empty list starts nothing.
        /// </summary>
        private void GetWebBadyByOnlineKey(List<string> onlinekeyList, int sysid, Dictionary<string, string> onlinekeyAndUrl)
        {
            this._onlinekeyList = onlinekeyList;

            if (this._onlinekeyList != null && this._onlinekeyList.Count > 0)
            {
                this._currCount = 0;
                this._currOnlineKey = this._onlinekeyList[this._currCount];
                if (_dicSysidAndItemDetailUrl == null || _dicSysidAndItemDetailUrl.Count <= 0 || !_dicSysidAndItemDetailUrl.ContainsKey(_sysid))
                {
                    this.GetDicSysidAndItemDetailUrl(_sysid);
                }
                if (_dicSysidAndItemDetailUrl.ContainsKey(_sysid))
                {
                    this._currUrl = string.Format(_dicSysidAndItemDetailUrl[_sysid], _currOnlineKey);
                    if (_sysid == (int)ShopEnum.Tmall)
                    {
                        foreach (var item in onlinekeyAndUrl)
                        {
                            if (item.Key == _currOnlineKey)
                            {
                                if (item.Value.ToLower().Contains("detail_"))
                                {
                                    _currUrl = item.Value;
                                }
                            }
                        }
                    }
                }

                NavigateDel router = new NavigateDel(NavigateUrl);
                Invoke(router, new object[] { _currUrl });

            }
        }

        #endregion

        private void GetItemContentByWebView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A prompt appears only while keys remain. Closing from DoClose after the last key
            // passes straight through, and Cancel keeps the form and timer running.
            if (_currCount < _onlinekeyList.Count - 1)
            {
                DialogResult closeRes = DevExpress.XtraEditors.XtraMessageBox.Show("还有商品未获取到信息，现在关闭将导致下载不到商品。"
                    + Environment.NewLine + "确定要关闭？", "重要提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (closeRes == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            if (!e.Cancel && _timer != null)
            {
                _timer.Stop();
            }

        }

        /// <summary>
        /// Pages can raise several completion events (frames, blank pages). Only one whose url
        /// contains _currUrl and whose body already holds HTML marks the page ready.
        /// </summary>
        private void wb_DocumentComplete(object sender, DocumentCompleteEventArgs e)
        {


            if (this.wb != null && this.wb.MyDocument != null && this.wb.MyDocument.Body != null && !string.IsNullOrEmpty(this.wb.MyDocument.Body.InnerHtml) && !string.IsNullOrEmpty(_currUrl)
                && e.url.IndexOf(_currUrl, StringComparison.OrdinalIgnoreCase) >= 0
                )
            {
                _documentComplete = true;
                _needScroll = true;
            }

        }

        #region 窗体设计
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The timer is stopped before disposal so that no further tick can touch the disposed
            // browser.
            if (disposing && _timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the browser is 1x1 pixel, so pages load without being visibly shown,
        /// and Silent is set for unattended loading.
        /// </summary>
        private void InitializeComponent()
        {
            this.renrafenProgressBar1 = new RenrafenProgressBar();
            this.wb = new MyWebBrowser();
            this.SuspendLayout();
            // 
            // renrafenProgressBar1
            // 
            this.renrafenProgressBar1.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.renrafenProgressBar1.Location = new System.Drawing.Point(5, 32);
            this.renrafenProgressBar1.Name = "renrafenProgressBar1";
            this.renrafenProgressBar1.Size = new System.Drawing.Size(371, 74);
            this.renrafenProgressBar1.TabIndex = 9;
            // 
            // wb
            // 
            this.wb.AlertConfirm = false;
            this.wb.AllowAlertInfo = true;
            this.wb.AllowNewWindow = false;
            this.wb.Border3DEnabled = false;
            this.wb.DocumentSource = "<HTML><HEAD></HEAD>\r\n<BODY></BODY></HTML>";
            this.wb.DocumentTitle = "";
            this.wb.DownloadActiveX = true;
            this.wb.DownloadFrames = true;
            this.wb.DownloadImages = true;
            this.wb.DownloadJava = true;
            this.wb.DownloadScripts = true;
            this.wb.DownloadSounds = true;
            this.wb.DownloadVideo = true;
            this.wb.FileDownloadDirectory = "C:\\Documents and Settings\\admin\\My Documents\\";
            this.wb.InserJsCodeWhenDocumentComplete = false;
            this.wb.IsLeftMouseClicked = false;
            this.wb.IsWebBrowserContextMenuEnabled = true;
            this.wb.Location = new System.Drawing.Point(27, 10);
            this.wb.LocationUrl = "about:blank";
            this.wb.Name = "wb";
            this.wb.NeedInsertJSCode = false;
            this.wb.ObjectForScripting = this.wb;
            this.wb.OffLine = false;
            this.wb.RegisterAsBrowser = false;
            this.wb.RegisterAsDropTarget = false;
            this.wb.RegisterForInternalDragDrop = true;
            this.wb.ScrollBarsEnabled = true;
            this.wb.SendSourceOnDocumentCompleteWBEx = false;
            this.wb.Silent = true;
            this.wb.Size = new System.Drawing.Size(1, 1);
            this.wb.TabIndex = 22;
            this.wb.Text = "myWebBrowser1";
            this.wb.TextSize = IfacesEnumsStructsClasses.TextSizeWB.Medium;
            this.wb.UseInternalDownloadManager = true;
            this.wb.WBDOCDOWNLOADCTLFLAG = 112;
            this.wb.WBDOCHOSTUIDBLCLK = IfacesEnumsStructsClasses.DOCHOSTUIDBLCLK.DEFAULT;
            this.wb.WBDOCHOSTUIFLAG = 262276;
            this.wb.DocumentComplete += new DocumentCompleteEventHandler(this.wb_DocumentComplete);
            // 
            // GetItemContentByWebView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 139);
            this.Controls.Add(this.wb);
            this.Controls.Add(this.renrafenProgressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetItemContentByWebView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "获取商品信息";
            this.FormClosing += new FormClosingEventHandler(this.GetItemContentByWebView_FormClosing);
            this.ResumeLayout(false);
        }
        #endregion


        #region private delegate void
        private delegate void OnClose(DialogResult dr);
        private delegate void RenrafenSetCurrentProgressDel(ProgressBarViewEntity viewEntity);
        /// <summary>
        /// Used with Invoke to run NavigateUrl on the form's thread.
        /// </summary>
        private delegate void NavigateDel(string url);
        #endregion

    }
}
