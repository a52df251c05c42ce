/*
 * Drives a hidden browser control through a list of item keys one page at a time, keeping each
 * page's body HTML under its key. A one-second UI timer does all the stepping. Its first tick
 * navigates to the first key's page and starts a background thread that only refreshes the
 * progress bar. Later ticks scroll a finished page, then capture it and navigate to the next. The
 * DocumentComplete handler only raises the completion and scroll flags that the timer reads, and
 * the form closes with OK once the last key has been captured.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Renrafen.CommonUtil;

using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Engine;
using Renrafen.Tool.ComModule.Download;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.Tool;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.SnatchPicture.View
{
    public partial class GetItemContentByWebView : DevExpress.XtraEditors.XtraForm
    {
        private delegate void NavigateDel(string url);
        private delegate void OnClose(DialogResult dr);
        private delegate void RenrafenSetCurrentProgressDel(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// URL of the page being loaded. DocumentComplete compares its numeric key with the loaded
        /// URL's, and it is cleared before the next URL is built.
        /// </summary>
        private string _currUrl = string.Empty;
        private string _currOnlineKey = string.Empty;
        /// <summary>
        /// Captured body HTML per online key. Assignment is by indexer, so a key listed twice keeps
        /// only its last capture.
        /// </summary>
        public Dictionary<string, string> _dicOnlineKeyAndWebBady = new Dictionary<string, string>();

        private Dictionary<int, Sys_sysInfo> _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
        /// <summary>
        /// Per-sysid URL format strings whose {0} takes the online key. Only non-empty config
        /// values are stored.
        /// </summary>
        private Dictionary<int, string> _dicSysidAndItemDetailUrl = new Dictionary<int, string>();
        private List<string> _onlinekeyList = new List<string>();
        private int _sysid;
        /// <summary>
        /// Index into _onlinekeyList of the key being loaded. The progress thread also reads it to
        /// draw the bar.
        /// </summary>
        private int _currCount = 0;
        private Timer _timer = null;
        /// <summary>
        /// Optional ready-made URLs per key. For sysids 9, 10 and 12 one of these replaces the
        /// template URL when it contains that sysid's marker text.
        /// </summary>
        private Dictionary<string, string> _onlinekeyAndUrl = new Dictionary<string, string>();
        /// <summary>
        /// False until the first tick has started navigation and the progress thread.
        /// </summary>
        private bool _isStart = false;
        private bool _needScroll = false;
        /// <summary>
        /// Stays true while keys remain. The capture of the last key clears it, and the following
        /// tick closes the form.
        /// </summary>
        private bool _isExc = true;
        /// <summary>
        /// Set by DocumentComplete, cleared whenever a new URL is about to be loaded, so the timer
        /// never captures the previous page under the new key.
        /// </summary>
        private bool _documentComplete = false;
        /// <summary>
        /// Ticks counted since the last scroll. Only sysid 12 uses it.
        /// </summary>
        private int _waitSecond = 0;

        /// <summary>
        /// Builds only the controls: no timer is created here, so this instance loads nothing.
        /// </summary>
        public GetItemContentByWebView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The timer started here makes its first tick, about a second later, begin the work. All
        /// three arguments are kept for that tick.
        /// </summary>
        public GetItemContentByWebView(List<string> onlinekeyList, int sysid, Dictionary<string, string> onlinekeyAndUrl)
        {
            InitializeComponent();
            this.Icon = ToolBox.Tool.ToolServer.ToolBoxIcon;
            
            _timer = new Timer();
            _timer.Interval = 1000;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
            _onlinekeyList = onlinekeyList;
            _sysid = sysid;
            _onlinekeyAndUrl = onlinekeyAndUrl;
        }

        /// <summary>
        /// Example for sysid 12: the tick after DocumentComplete scrolls and zeroes _waitSecond,
        /// and the next ticks count 1 to 5 and capture on the fifth. Any other sysid captures on
        /// the tick right after the scroll. A second DocumentComplete raises _needScroll again and
        /// restarts this count.
        /// </summary>
        void _timer_Tick(object sender, EventArgs e)
        {
            if (_isStart == false)
            {
                GetWebBadyByOnlineKey(_onlinekeyList, _sysid, _onlinekeyAndUrl);
                // The sysid is boxed to match the parameterized thread start and unboxed in
                // StartDownYhdOtherThread.
                new System.Threading.Thread(StartDownYhdOtherThread) { IsBackground = true }.Start(_sysid);
                _isStart = true;
                _isExc = true;
            }
            else
            {
                if (_isExc)
                {
                    if (_needScroll)
                    {
                        // The scroll runs on the UI thread, because a Windows Forms timer ticks
                        // there.
                        wb.MyDocument.Window.scrollTo(0, 1000);
                        _waitSecond = 0;
                        _needScroll = false;
                    }
                    else
                    {
                        if (_documentComplete)
                        {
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
                    }
                }
                else
                {
                    // By now _currCount equals the last index, so FormClosing shows no prompt.
                    DoClose(DialogResult.OK);
                }
            }
        }

        /// <summary>
        /// Saves the current body first, then builds the next key's URL by the same rules as
        /// GetWebBadyByOnlineKey and navigates to it.
        /// </summary>
        private void GetWebBadyAndToNext()
        {
            _dicOnlineKeyAndWebBady[_currOnlineKey] = wb.MyDocument.Body.InnerHtml;
            _currUrl = string.Empty;
            // With 3 keys, captures at indexes 0 and 1 advance to 1 and 2. The capture at index 2
            // fails this test and only clears _isExc.
            if (_currCount < _onlinekeyList.Count - 1)
            {
                _currCount = _currCount + 1;
                _currOnlineKey = _onlinekeyList[_currCount];
                _documentComplete = false;
                // Retries the config lookup whenever no template is cached for this sysid. If
                // there is still none, _currUrl stays empty and the navigation gets an empty
                // string.
                if (_dicSysidAndItemDetailUrl == null || _dicSysidAndItemDetailUrl.Count <= 0 || _dicSysidAndItemDetailUrl.ContainsKey(_sysid)==false)
                {
                    this.GetDicSysidAndItemDetailUrl(_sysid);
                }
                if (_dicSysidAndItemDetailUrl.ContainsKey(_sysid))
                {
                    // A template ending "{0}.html" with key "123" gives a URL ending "123.html".
                    _currUrl = String.Format(_dicSysidAndItemDetailUrl[_sysid], _currOnlineKey);
                    if (_sysid == 12)
                    {
                        // Dictionary keys are unique, so at most one pair matches. The marker test
                        // lowercases only the stored URL.
                        foreach (KeyValuePair<string, string> p in this._onlinekeyAndUrl)
                        {
                            if (p.Key == _currOnlineKey && p.Value.ToLower().Contains("detail_"))
                            {
                                _currUrl = p.Value;
                            }
                        }
                    }
                    if (_sysid == 9)
                    {
                        foreach (KeyValuePair<string, string> p in this._onlinekeyAndUrl)
                        {
                            if (p.Key == _currOnlineKey && p.Value.ToLower().Contains("jd.hk"))
                            {
                                _currUrl = p.Value;
                            }
                        }
                    }

                    if (_sysid == 10)
                    {
                        foreach (KeyValuePair<string, string> p in this._onlinekeyAndUrl)
                        {
                            if (p.Key == _currOnlineKey && p.Value.ToLower().Contains("t.yhd.com"))
                            {
                                _currUrl = p.Value;
                            }
                        }
                    }
                }
                // For sysid 9 the page counts as complete only once DocumentComplete reports it.
                // DocumentComplete also sets the scroll flag.
                if (_sysid == 9)
                {
                    _documentComplete = false;
                    _needScroll = false;
                }
                NavigateDel NavigateDel = new NavigateDel(NavigateUrl);
                // Invoke from a UI-thread tick runs NavigateUrl synchronously before this method
                // returns.
                this.Invoke(NavigateDel,new object[]{_currUrl});

            }
            else
            {
                _isExc = false;

            }
            
        }
        /// <summary>
        /// Runs on the background thread and reports progress once a second from _currCount. The
        /// do-while body runs at least once, even for an empty list. The loop ends once the last
        /// key's page is being loaded, so the bar is not refreshed for the final capture.
        /// </summary>
        private void StartDownYhdOtherThread(object objListInfo)
        {
            int sysid = (int)objListInfo;
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
            {
                this.GetDicSysidAndSysInfo();
            }
            string shopName = string.Empty;
            if (_dicSysidAndSysInfo != null && _dicSysidAndSysInfo.Count > 0 && _dicSysidAndSysInfo.ContainsKey(sysid))
            {
                shopName = _dicSysidAndSysInfo[sysid].Name;
            }
            string ProductIdCodeInfo = string.Empty;
            // ProductIdCodeInfo stays empty, so the task text carries only the shop name, which is
            // empty for an unknown sysid.
            viewEntity.TaskInfo = "正在从" + shopName + "店铺" + ProductIdCodeInfo + "中获取商品详情,请稍候";
            do
            {
                viewEntity.MaxValue = _onlinekeyList.Count;
                viewEntity.CurValue = _currCount;
                viewEntity.ProgressInfo = "共" + DataConvert.ToString(viewEntity.MaxValue) + "条商品,";
                viewEntity.ProgressInfo = viewEntity.ProgressInfo + "已获取" + DataConvert.ToString(viewEntity.CurValue) + "条,";
                viewEntity.ProgressInfo = viewEntity.ProgressInfo + "剩余" + DataConvert.ToString(viewEntity.MaxValue - viewEntity.CurValue) + "条待获取";
                try
                {
                    this.RenrafenSetCurrentProgressSafe(viewEntity);
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                System.Threading.Thread.Sleep(1000);
            } while (_currCount < _onlinekeyList.Count - 1);
        }
        /// <summary>
        /// Maps the sysid to its system code, then reads the ItemShowUrl setting under AppConfig
        /// for that code. An empty result is not stored, so the next caller looks it up again.
        /// </summary>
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
            string itemShowUrl = ToolServer.ConfigData.GetSysConfig("AppConfig", sysCode, "ItemShowUrl", "");
            if (!string.IsNullOrEmpty(itemShowUrl))
            {
                _dicSysidAndItemDetailUrl[sysid] = itemShowUrl;
            }
        }
        /// <summary>
        /// Loads the system list once. If the source returns null or nothing, the cache stays empty
        /// and the next call queries it again.
        /// </summary>
        private void GetDicSysidAndSysInfo()
        {
            if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
            {
                _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
                IList<Sys_sysInfo> sysList = ToolBox.Tool.ToolServer.SysData.GetSysInfos();
                if (sysList != null && sysList.Count > 0)
                {
                    _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
                    foreach (Sys_sysInfo item in sysList)
                    {
                        _dicSysidAndSysInfo[item.Id] = item;
                    }
                }
            }


        }
        private void RenrafenSetCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            this.renrafenProgressBar1.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }
        /// <summary>
        /// Called from the progress thread, so it normally marshals to the UI thread. Invoke blocks
        /// the thread until the bar is updated.
        /// </summary>
        private void RenrafenSetCurrentProgressSafe(ProgressBarViewEntity viewEntity)
        {
            if (this.renrafenProgressBar1.InvokeRequired)
            {
                RenrafenSetCurrentProgressDel d = new RenrafenSetCurrentProgressDel(RenrafenSetCurrentProgress);
                this.renrafenProgressBar1.Invoke(d, viewEntity);
            }
            else
            {
                this.RenrafenSetCurrentProgress(viewEntity);
            }
        }

        private void NavigateUrl(string url)
        {
            this.wb.Navigate2(url);
        }

        private void DoClose(DialogResult dr)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Sets up the first key: resets the index to 0, builds the URL with the same template and
        /// marker rules, and navigates. A null or empty list leads to no navigation.
        /// </summary>
        private void GetWebBadyByOnlineKey(List<string> onlinekeyList, int sysid, Dictionary<string, string> onlinekeyAndUrl)
        {
            _onlinekeyList = onlinekeyList;
            if (_onlinekeyList != null && _onlinekeyList.Count > 0)
            {
                _currCount = 0;
                _currOnlineKey = _onlinekeyList[0];
                if (_dicSysidAndItemDetailUrl == null || _dicSysidAndItemDetailUrl.Count <= 0 || _dicSysidAndItemDetailUrl.ContainsKey(_sysid) == false)
                {
                    this.GetDicSysidAndItemDetailUrl(_sysid);
                }
                if (_dicSysidAndItemDetailUrl.ContainsKey(_sysid))
                {
                    _currUrl = String.Format(_dicSysidAndItemDetailUrl[_sysid], _currOnlineKey);
                    if (_sysid==12)
                    {
                        foreach (KeyValuePair<string, string> p in onlinekeyAndUrl)
                        {
                            if (p.Key == _currOnlineKey && p.Value.ToLower().Contains("detail_"))
                            {
                                _currUrl = p.Value; 
                            }
                        }
                    }
                    if (_sysid == 9)
                    {
                        foreach (KeyValuePair<string, string> p in onlinekeyAndUrl)
                        {
                            if (p.Key == _currOnlineKey && p.Value.ToLower().Contains("jd.hk"))
                            {
                                _currUrl = p.Value;
                            }
                        }
                    }

                   if (_sysid== 10)
                    {
                        foreach (KeyValuePair<string, string> p in onlinekeyAndUrl)
                        {
                            if (p.Key == _currOnlineKey && p.Value.ToLower().Contains("t.yhd.com"))
                            {
                                _currUrl = p.Value;
                            }
                        }
                    }
                   if (_sysid == 9)
                   {
                       _documentComplete = false;
                       _needScroll = false;
                   }
                }
                NavigateDel NavigateUrlDel = new NavigateDel(NavigateUrl);
                this.Invoke(NavigateUrlDel, new object[] { _currUrl });
            }

        }
        /// <summary>
        /// Cancelling leaves the timer running and loading continues. Otherwise the timer is
        /// stopped and disposed so no tick runs against the closed form.
        /// </summary>
        private void GetItemContentByWebView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 只有下载时才弹出提示信息
            if (_currCount < _onlinekeyList.Count - 1)
            {
                DialogResult dr = XtraMessageBox.Show("还有商品未获取到信息，现在关闭将导致下载不到商品。" + System.Environment.NewLine + "确定要关闭？", "重要提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            if (!e.Cancel && _timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
            }
        }

        /// <summary>
        /// Pulls the numeric key from both the requested URL and the loaded URL. For sysid 9 a page
        /// counts only when both keys are equal, and they are also equal when neither URL matches,
        /// both being empty. Other sysids need only a non-empty body and a non-empty _currUrl.
        /// </summary>
        private void wb_DocumentComplete(object sender, csExWB.DocumentCompleteEventArgs e)
        {
             string currCode = string.Empty;
             string newCode = string.Empty;
             // Takes the first run of digits that follows a slash, e.g. ".../100012.html" gives
             // "100012". Digits followed by other characters give only the leading digits.
             string parrent = @"(?is)http(s)?://.*?/(?<onlineKey>\d+).*?.html";
             Regex reg = new Regex(parrent);
             Match mt = reg.Match(_currUrl);
             if (mt != null)
             {
                 if (mt.Groups["onlineKey"].Success)
                 {
                     if (string.IsNullOrEmpty(mt.Groups["onlineKey"].Value) == false)
                     {
                         currCode = mt.Groups["onlineKey"].Value;
                     }
                 }
             }
             mt = reg.Match(e.url);
             if (mt != null)
             {
                 if (mt.Groups["onlineKey"].Success)
                 {
                     if (string.IsNullOrEmpty(mt.Groups["onlineKey"].Value) == false)
                     {
                         newCode = mt.Groups["onlineKey"].Value;
                     }
                 }
             }
            // An exact match on this address raises both flags regardless of sysid or body
            // content.
            if (e.url == "https://www.jd.com/?c")
            {
                _documentComplete = true;
                _needScroll = true;
            }
            if (wb != null && wb.MyDocument != null && wb.MyDocument.Body != null && string.IsNullOrEmpty(wb.MyDocument.Body.InnerHtml)==false && string.IsNullOrEmpty(_currUrl) == false && currCode == newCode && _sysid == 9)
            {
                _documentComplete = true;
                _needScroll = true;
            }
            else if (wb != null && wb.MyDocument != null && wb.MyDocument.Body != null && string.IsNullOrEmpty(wb.MyDocument.Body.InnerHtml) == false && string.IsNullOrEmpty(_currUrl) == false && _sysid != 9)
            {
                _documentComplete = true;
                _needScroll = true;
            }

        }
    }
}
