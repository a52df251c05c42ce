/*
 * Loads a list of item pages one after another in a hidden 1×1 browser control and stores each
 * page's body HTML, keyed by its online key, in _dicOnlineKeyAndWebBady. A one-second timer drives
 * the whole run. Its first tick navigates to the first key's URL and starts a background thread
 * that reports progress. Later ticks wait for wb_DocumentComplete to flag the current URL, scroll
 * the page, capture its body and navigate to the next key. URLs come from a per-system format
 * template in config, and for some sys ids an entry from the passed key-to-URL map replaces them.
 * After the last key is captured, the form closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.SnatchOther.IView;
using Renrafen.Tool.SnatchOther.ViewEntity;
using Renrafen.Tool.SnatchOther.IPresenter;
using DevExpress.XtraEditors;
using System.Threading;
using Renrafen.Tool.SnatchOther.Common;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.CommonUtil;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using csExWB;

namespace Renrafen.Tool.SnatchOther.View
{
    public partial class GetItemContentByWebView : DevExpress.XtraEditors.XtraForm
    {
        private delegate void OnClose(DialogResult dr);

        delegate void RenrafenSetCurrentProgressDel(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// Used with Invoke so that NavigateUrl runs on the form's UI thread.
        /// </summary>
        delegate void NavigateDel(String url);
        
        /// <summary>
        /// Index into _onlinekeyList of the key being loaded. The progress thread reads it every
        /// second, and FormClosing compares it with the last index.
        /// </summary>
        private int _currCount = 0;

        /// <summary>
        /// URL navigated for the current key. wb_DocumentComplete accepts a completed document only
        /// when its URL contains this text, and never while this is empty.
        /// </summary>
        private string _currUrl = string.Empty;

        /// <summary>
        /// Key under which the next captured HTML is stored.
        /// </summary>
        private string _currOnlineKey = string.Empty;

        #region 构造函数


        public GetItemContentByWebView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="onlinekeyList">商品各个信息的list</param>
        public GetItemContentByWebView(List<string> onlinekeyList, int sysid, Dictionary<string, string> onlinekeyAndUrl)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            _onlinekeyList = onlinekeyList;
            _sysid = sysid;
            _onlinekeyAndUrl = onlinekeyAndUrl;
            // The timer starts at once and its first tick begins the run, so showing the form is
            // enough to start loading. A form built with the parameterless constructor has no
            // timer and loads nothing.
            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = 1000;
            _timer.Tick += _timer_Tick;
            _timer.Start();
        }

        #endregion

        /// <summary>
        /// Result the caller reads: online key to captured body HTML, or an empty string when
        /// reading the document threw.
        /// </summary>
        public Dictionary<string, string> _dicOnlineKeyAndWebBady = new Dictionary<string, string>();
        List<string> _onlinekeyList = new List<string>();
        int _sysid = 0;
        System.Windows.Forms.Timer _timer;
        Dictionary<int, Sys_sysInfo> _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
        Dictionary<int, string> _dicSysidAndItemDetailUrl = new Dictionary<int, string>();
        Dictionary<string, string> _onlinekeyAndUrl = new Dictionary<string, string>();
        /// <summary>
        /// Stays true while keys remain. GetWebBadyAndToNext clears it after the last key, and the
        /// next tick then closes the form.
        /// </summary>
        bool _isExc = true;
        /// <summary>
        /// Makes the first tick do the setup exactly once.
        /// </summary>
        bool _isStart = false;
        
        /// <summary>
        /// Each tick does at most one step. For a sys id other than 12: tick N sees _needScroll,
        /// scrolls to y=1000 and clears it; tick N+1 sees _documentComplete and captures. For sys
        /// id 12, _waitSecond must pass 4, so the capture comes about five ticks after the scroll.
        /// _waitTime counts ticks since the last capture and forces a capture at 20, so a page
        /// whose completion never matches still moves the run on.
        /// </summary>
        void _timer_Tick(object sender, EventArgs e)
        {
            if (!_isStart)
            {
                GetWebBadyByOnlineKey(_onlinekeyList, _sysid,_onlinekeyAndUrl);
                Thread workthread = new Thread(new ParameterizedThreadStart(StartDownYhdOtherThread));
                workthread.IsBackground = true;
                workthread.Start(_sysid);
                _isStart = true;
                _isExc = true;
            }
            else
            {
                if (_isExc)
                {
                    if (_needScroll)
                    {
                        try
                        {
                            // The scroll is best effort. A failure is swallowed, and finally still
                            // clears _needScroll so that a later tick goes on to capture.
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
                    else if (_documentComplete)
                    {
                        if (this._sysid == 12)      //苏宁
                        {
                            _waitSecond++;
                            if (_waitSecond>4)
                            {
                                GetWebBadyAndToNext();
                            }
                        }
                        else
                        {
                            GetWebBadyAndToNext();
                        }
                    }
                    // This sleep runs on the UI thread, so the form and the browser process no
                    // messages for that second.
                    System.Threading.Thread.Sleep(1000);
                    // Checked before the increment. GetWebBadyAndToNext resets _waitTime to 0, so
                    // the forced capture comes 20 ticks after the last one.
                    if (_waitTime>=20)
                    {
                        GetWebBadyAndToNext();
                    }
                    _waitTime++;
                }
                else
                {
                    // Reached on the tick after the last capture. FormClosing then shows no
                    // prompt, because _currCount is already at the last index.
                    this.DoClose(DialogResult.OK);
                }
            }
        }

        /// <summary>
        /// Saves the current page and moves to the next key. After the last key it only clears
        /// _isExc. Any exception is logged and not rethrown.
        /// </summary>
        private void GetWebBadyAndToNext()
        {
            try
            {
                this._waitTime = 0;
                try
                {
                    // For sys id 12 the body is then replaced by IsNullContent's result. That
                    // result can be HTML fetched directly when the configured extraction finds
                    // nothing.
                    this._dicOnlineKeyAndWebBady[this._currOnlineKey] = wb.MyDocument.Body.InnerHtml;
                    if (this._sysid == 12)      //苏宁
                    {
                        this._dicOnlineKeyAndWebBady[this._currOnlineKey] = IsNullContent(wb.MyDocument.Body.InnerHtml);
                    }
                }
                catch (Exception ex)
                {
                    // A failed read still records the key, with an empty string, so every
                    // attempted key appears in the result.
                    this._dicOnlineKeyAndWebBady[this._currOnlineKey] = string.Empty;
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                }

                // Cleared first. If no template exists for the sys id, the navigation below uses
                // an empty URL that wb_DocumentComplete never matches, and only the _waitTime
                // limit advances the run.
                this._currUrl = string.Empty;
                if (this._currCount < this._onlinekeyList.Count - 1)
                {
                    _currCount = this._currCount+1;
                    this._currOnlineKey = _onlinekeyList[_currCount];
                    // Reset before navigating, so the completion flag left by the previous page
                    // cannot trigger a capture of the new one.
                    this._documentComplete = false;

                    // The template is loaded only when it is missing for this sys id. An empty
                    // config value stores nothing, so the lookup is repeated for each key in that
                    // case.
                    if (_dicSysidAndItemDetailUrl == null || _dicSysidAndItemDetailUrl.Count <= 0 || !_dicSysidAndItemDetailUrl.ContainsKey(this._sysid))
                    {
                        GetDicSysidAndItemDetailUrl(_sysid);
                    }
                    if (_dicSysidAndItemDetailUrl.ContainsKey(this._sysid))
                    {
                        // The template's {0} takes the online key; for example, a template ending
                        // in "/{0}.html" with key "123" gives ".../123.html". The branches below
                        // can replace this with the passed URL for the key when that URL contains
                        // a given marker.
                        this._currUrl = string.Format(_dicSysidAndItemDetailUrl[_sysid], this._currOnlineKey);
                        if (this._sysid == 12)      //苏宁详细
                        {
                            // Dictionary keys are unique, so at most one entry matches the current
                            // key in each of these loops.
                            foreach (var item in _onlinekeyAndUrl)
                            {
                                if (item.Key == this._currOnlineKey && item.Value.ToLower().Contains("detail_"))
                                {
                                    this._currUrl = item.Value;
                                }
                            }
                        }
                        if (this._sysid == 15)      // 当当
                        {
                            foreach (var item in _onlinekeyAndUrl)
                            {
                                if (item.Key == this._currOnlineKey && item.Value.ToLower().Contains("www"))
                                {
                                    this._currUrl = item.Value;
                                    break;
                                }
                            }
                        }
                        if (this._sysid == 10)      // 有户网
                        {
                            foreach (var item in _onlinekeyAndUrl)
                            {
                                if (item.Key == this._currOnlineKey && item.Value.ToLower().Contains("t.yhd.com"))
                                {
                                    this._currUrl = item.Value;
                                    break;
                                }
                            }
                        }
                    }

                    NavigateDel onNav;
                    onNav = new NavigateDel(NavigateUrl);
                    // Invoke runs the navigation on the UI thread and waits for it; this call
                    // already comes from a tick on that thread.
                    this.Invoke(onNav, this._currUrl);
                }
                else
                {
                    _isExc = false;
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Background progress reporter, started by the first tick with the sys id as its argument;
        /// the local _sysid shadows the field. It looks up the system name once for the task text,
        /// then posts counts to the progress bar every second. Example: with 5 keys and _currCount
        /// 2, it shows 5 total, 2 fetched and 3 remaining.
        /// </summary>
        void StartDownYhdOtherThread(object objListInfo)
        {
            int _sysid = (int)objListInfo;
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();

            if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
            {
                GetDicSysidAndSysInfo();
            }
            string sysName = string.Empty;
            if (_dicSysidAndSysInfo != null && _dicSysidAndSysInfo.Count > 0 && _dicSysidAndSysInfo.ContainsKey(_sysid))
            {
                sysName = _dicSysidAndSysInfo[_sysid].Name;
            }
            string classifyName = string.Empty;
            viewEntity.TaskInfo = "正在从" + sysName + "店铺" + classifyName + "中获取商品详情,请稍候";

            do
            {
                viewEntity.MaxValue = _onlinekeyList.Count;
                viewEntity.CurValue = this._currCount;
                viewEntity.ProgressInfo = "共" + DataConvert.ToString(viewEntity.MaxValue) + "条商品,";
                viewEntity.ProgressInfo += "已获取" + DataConvert.ToString(viewEntity.CurValue) + "条,";
                viewEntity.ProgressInfo += "剩余" + DataConvert.ToString(viewEntity.MaxValue - viewEntity.CurValue) + "条待获取";
                try
                {
                    // An InvalidOperationException from the UI call, as when the bar has no window
                    // handle, ends the thread quietly.
                    RenrafenSetCurrentProgressSafe(viewEntity);
                }
                catch (InvalidOperationException)
                {
                    return;
                }

                System.Threading.Thread.Sleep(1000);
            } while (this._currCount < _onlinekeyList.Count - 1);
        }


        /// <summary>
        /// The sys id maps to its Code through the system info map, and that Code selects the
        /// ItemShowUrl value in AppConfig. An unknown sys id gives an empty code, and an empty
        /// config value adds nothing.
        /// </summary>
        private void GetDicSysidAndItemDetailUrl(int sysid)
        {
            if (_dicSysidAndItemDetailUrl == null)
            {
                _dicSysidAndItemDetailUrl = new Dictionary<int, string>();
            }
            if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
            {
                GetDicSysidAndSysInfo();
            }
            string sysCode = string.Empty;
            if (_dicSysidAndSysInfo != null && _dicSysidAndSysInfo.Count > 0 && _dicSysidAndSysInfo.ContainsKey(sysid))
            {
                sysCode = _dicSysidAndSysInfo[sysid].Code;
            }
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", sysCode, "ItemShowUrl", "");
            if (!string.IsNullOrEmpty(url))
            {
                _dicSysidAndItemDetailUrl[sysid] = url;
            }
        }

        /// <summary>
        /// Builds the id-to-info map from ToolServer.SysData. A null or empty list leaves the map
        /// empty, so callers that test Count call this again later.
        /// </summary>
        private void GetDicSysidAndSysInfo()
        {
            if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
            {
                _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
                IList<Sys_sysInfo> lstSysKindInfo = ToolServer.SysData.GetSysInfos();
                if (lstSysKindInfo != null && lstSysKindInfo.Count > 0)
                {
                    _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
                    foreach (var item in lstSysKindInfo)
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
        /// 线程安全的
        /// </summary>
        private void RenrafenSetCurrentProgressSafe(ProgressBarViewEntity viewEntity)
        {
            // Called from the worker thread, so the update goes through Invoke, which blocks until
            // the UI thread has run it.
            if (this.renrafenProgressBar1.InvokeRequired)
            {
                RenrafenSetCurrentProgressDel d = new RenrafenSetCurrentProgressDel(RenrafenSetCurrentProgress);
                this.renrafenProgressBar1.Invoke(d, viewEntity);
            }
            else
            {
                RenrafenSetCurrentProgress(viewEntity);
            }
        }

        private void NavigateUrl(string url)
        {
            this.wb.Navigate2(url);
        }

        /// <summary>
        /// Sets OK for a ShowDialog caller and closes the form. Closing raises FormClosing, which
        /// stops the timer.
        /// </summary>
        private void DoClose(DialogResult dr)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Sets up the first key. It resets _currCount to 0, builds the first URL the same way
        /// GetWebBadyAndToNext does for later keys, and navigates. A null or empty list navigates
        /// nothing.
        /// </summary>
        private void GetWebBadyByOnlineKey(List<string> onlinekeyList, int sysid,Dictionary<string,string> onlinekeyAndUrl)
        {
            this._onlinekeyList = onlinekeyList;
            if (this._onlinekeyList != null && this._onlinekeyList.Count > 0)
            {
                this._currCount = 0;
                this._currOnlineKey = _onlinekeyList[_currCount];

                if (_dicSysidAndItemDetailUrl == null || _dicSysidAndItemDetailUrl.Count <= 0 || !_dicSysidAndItemDetailUrl.ContainsKey(this._sysid))
                {
                    GetDicSysidAndItemDetailUrl(_sysid);
                }
                if (_dicSysidAndItemDetailUrl.ContainsKey(this._sysid))
                {
                    this._currUrl = string.Format(_dicSysidAndItemDetailUrl[_sysid], this._currOnlineKey);
                    if (this._sysid == 12)      //苏宁详细
                    {
                        foreach (var item in onlinekeyAndUrl)
                        {
                            if (item.Key == this._currOnlineKey && item.Value.ToLower().Contains("detail_"))
                            {
                                this._currUrl = item.Value;
                            }
                        }
                    }
                    if (this._sysid == 15)      // 当当
                    {
                        foreach (var item in onlinekeyAndUrl)
                        {
                            if(item.Key == this._currOnlineKey && item.Value.ToLower().Contains("www"))
                            {
                                this._currUrl = item.Value;
                                break;
                            }
                        }
                    }
                    // Sys id 10 gets this URL override here for the first item.
                    // GetWebBadyAndToNext applies the same branch to later items.
                    if (this._sysid == 10)      // 有户网
                    {
                        foreach (var item in onlinekeyAndUrl)
                        {
                            if (item.Key == this._currOnlineKey && item.Value.ToLower().Contains("t.yhd.com"))
                            {
                                this._currUrl = item.Value;
                                break;
                            }
                        }
                    }
                }

                NavigateDel onNav;
                onNav = new NavigateDel(NavigateUrl);
                this.Invoke(onNav, this._currUrl);
            }
        }

        private void GetItemContentByWebView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._currCount < this._onlinekeyList.Count - 1)
            {
                // Shown only while keys remain before the last index. Cancel keeps the form open
                // and the run going.
                System.Windows.Forms.DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("还有商品未获取到信息，现在关闭将导致下载不到商品。" 
                    + Environment.NewLine + "确定要关闭？", "重要提示", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            // The timer is disposed only when the close goes ahead, so after a cancelled close it
            // keeps ticking.
            if (!e.Cancel && _timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
        }

        int _waitSecond = 0;
        bool _needScroll = false;
        bool _documentComplete = false;
        int _waitTime = 0;
        /// <summary>
        /// Flags the current page only when the body has HTML and the event URL contains _currUrl,
        /// compared case-insensitively, so completions of other documents are ignored. This handler
        /// only sets the flags; the timer scrolls and captures.
        /// </summary>
        void wb_DocumentComplete(object sender, DocumentCompleteEventArgs e)
        {
            if (this.wb != null && this.wb.MyDocument != null
                && this.wb.MyDocument.Body != null && !string.IsNullOrEmpty(this.wb.MyDocument.Body.InnerHtml)
                && !string.IsNullOrEmpty(this._currUrl) 
                && e.url.IndexOf(this._currUrl,StringComparison.OrdinalIgnoreCase) >= 0)         //由url确定
            {
                this._documentComplete = true;
                this._needScroll = true;
            }
        }

        /// <summary>
        /// Used for sys id 12. If the configured extraction yields only whitespace, it fetches the
        /// key's passed URL with a UTF-8 GET and returns that HTML, with src2 attributes rewritten
        /// to http src. Otherwise, or when there is no URL or the fetch returns nothing, it returns
        /// the original body HTML, not the extracted text.
        /// </summary>
        private string IsNullContent(string itemContent)
        {
            string newitemContent = GetSuningContent(itemContent);
            if (string.IsNullOrEmpty(newitemContent.Trim()))
            {
                if (_onlinekeyAndUrl != null && _onlinekeyAndUrl.ContainsKey(_currOnlineKey))
                {
                    string url = _onlinekeyAndUrl[_currOnlineKey];
                    if (!string.IsNullOrEmpty(url))
                    {
                        string newHtml = string.Empty;
                        CommonApiClient client = new CommonApiClient();
                        newHtml = client.Invoke(url, System.Text.Encoding.GetEncoding("UTF-8"), "GET", false, url);
                        if (!string.IsNullOrEmpty(newHtml))
                        {
                            itemContent = newHtml.Replace("src2=\"//", "src=\"http://");
                        }
                    }
                }
            }

            return itemContent;
        }

        /// <summary>
        /// Reads rule segments from the GetOtherSysItemContent config value, split on the token 分隔,
        /// and applies them in order to one result that starts empty. A segment starting with (?is)
        /// is a regex whose ItemContent group, when it succeeds, becomes the result. Replace: and
        /// IsDecoding:true segments change that result, so they act only on text once an earlier
        /// regex segment has matched.
        /// </summary>
        private string GetSuningContent(string itemContent)
        {
            string newitemContent = string.Empty;

            string match = ToolServer.ConfigData.GetSysConfig("AppConfig", "Suning", "GetOtherSysItemContent", "");
            if (!string.IsNullOrEmpty(match))
            {
                string[] arrtmp = match.Split(new string[] { "分隔" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arrtmp.Length; i++)
                {
                    if (arrtmp[i].StartsWith("(?is)"))
                    {
                        match = arrtmp[i];
                        Regex re = new Regex(match);
                        Match m = re.Match(itemContent);
                        if (m != null)
                        {
                            if (m.Groups["ItemContent"].Success)
                            {
                                newitemContent = m.Groups["ItemContent"].Value;
                            }
                        }
                    }
                    if (arrtmp[i].StartsWith("Replace:"))
                    {
                        match = arrtmp[i];
                        match = match.Substring(8);
                        foreach (var item in match.Split('|'))
                        {
                            // A pair is used only when it splits into exactly two parts on ':', so
                            // a pattern or replacement that contains ':' is skipped. For example,
                            // "Replace:a:b|c:d" replaces regex a with b, then c with d.
                            string[] tmp = item.Split(':');
                            if (tmp.Length == 2)
                            {
                                Regex r = new Regex(tmp[0]);
                                newitemContent = r.Replace(newitemContent, tmp[1]);
                            }
                        }
                    }
                    if (arrtmp[i].StartsWith("IsDecoding:"))
                    {
                        match = arrtmp[i];
                        match = match.Substring(11);
                        if (!string.IsNullOrEmpty(match) && match == "true")
                        {
                            newitemContent = System.Web.HttpUtility.UrlDecode(newitemContent);
                        }
                    }
                }
            }
            return newitemContent;
        }
    }
}
