/*
 * A modal progress window that finds, for each gather message, a product page to download. When
 * the form is shown, it starts a background thread that walks the messages and calls FindItem.
 * That thread fills the two public lists and reports progress through BeginInvoke. When the loop
 * ends, or Stop is pressed, the window closes itself with OK. FindItem matches a given page
 * address against each site's pattern; otherwise it searches the enabled sources in their order
 * and takes the first product link on the results page. The lists should be read only after the
 * dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 查找要采集的图书：按来源网站的顺序，用ISBN（没有时用书名和作者）在网站上搜索，取第一本找到的图书；
    /// 给了图书地址的直接使用。结果为待下载的图书（_spWaitDownloadItemList）和每本图书的下载记录
    /// （_spDownloadRecordList，找不到的记为“没有找到图书”）。搜索地址可用系统设置
    /// AppConfig/BookGather/SearchUrl&lt;网站编号&gt; 改变（{0} 为搜索词）。
    /// </summary>
    public class GetItemMessageView : XtraForm
    {
        /// <summary>
        /// 网站编号、默认搜索地址、商品地址的格式（分组 key 为网站上的商品编号）
        /// </summary>
        private static readonly object[][] Sites =
        {
            new object[] { (int)SystemTypeEnum.DangDang, "http://search.dangdang.com/?key={0}", @"(?i)(?:https?:)?//product\.dangdang\.com/(?<key>\d+)\.html" },
            new object[] { (int)SystemTypeEnum.Amazon, "https://www.amazon.cn/s?k={0}", @"(?i)(?:https?://www\.amazon\.cn)?/(?:[^""'\s]*/)?dp/(?<key>[0-9A-Z]{10})" },
            new object[] { (int)SystemTypeEnum.Jingdong, "https://search.jd.com/Search?keyword={0}&enc=utf-8", @"(?i)(?:https?:)?//item\.jd\.com/(?<key>\d+)\.html" },
            new object[] { (int)SystemTypeEnum.WinXuan, "http://search.winxuan.com/search?keyword={0}", @"(?i)(?:https?:)?//item\.winxuan\.com/(?<key>\d+)" }
        };

        /// <summary>
        /// Delegate used to marshal progress updates onto the UI thread.
        /// </summary>
        private delegate void ProgressDel(int curValue, string info);

        /// <summary>
        /// 待下载的图书
        /// </summary>
        public IList<Sp_waitDownloadItem> _spWaitDownloadItemList = new List<Sp_waitDownloadItem>();

        /// <summary>
        /// 下载记录
        /// </summary>
        public IList<Sp_DownloadRecord> _spDownloadRecordList = new List<Sp_DownloadRecord>();

        private IList<Sp_gatherMessage> _messageList;
        private IList<Sp_gatherSourceSet> _sourceList;
        private RenrafenProgressBar progressBar;
        /// <summary>
        /// Set by the Stop button and checked by the worker before each book; a search that has
        /// already started still runs to its end.
        /// </summary>
        private bool _stop;

        public GetItemMessageView(IList<Sp_gatherMessage> spGatherMessageList, IList<Sp_gatherSourceSet> gatherSourceSetList)
        {
            _messageList = spGatherMessageList;
            _sourceList = gatherSourceSetList;
            this.progressBar = new RenrafenProgressBar { Location = new Point(12, 12), Size = new Size(560, 90) };
            SimpleButton btnStop = new SimpleButton { Location = new Point(492, 110), Size = new Size(80, 26), Text = "停止" };
            btnStop.Click += delegate { _stop = true; };
            this.Controls.Add(this.progressBar);
            this.Controls.Add(btnStop);
            this.ClientSize = new Size(584, 146);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "查找图书";
            this.Icon = ToolServer.ToolBoxIcon;
            this.Shown += delegate
            {
                // The bar and the thread start in Shown, not in the constructor, so the window
                // handle that BeginInvoke needs already exists.
                this.progressBar.Initial("正在查找图书", _messageList.Count, 0);
                // IsBackground lets the process exit even while a search is still waiting on the
                // network.
                new Thread(FindItems) { IsBackground = true }.Start();
            };
        }

        private void FindItems()
        {
            int index = 0;
            foreach (Sp_gatherMessage message in _messageList)
            {
                if (_stop)
                {
                    break;
                }
                Sp_DownloadRecord record = new Sp_DownloadRecord();
                // With no ISBN, the book name is recorded in the ISBN field so the record still
                // identifies the book.
                record.Isbn = string.IsNullOrEmpty(message.Isbn) ? message.Bookname : message.Isbn;
                record.Bookname = message.Bookname;
                record.State = 0;
                record.Modifytime = DateTime.Now;
                Sp_waitDownloadItem waitItem = null;
                // Any exception from a search is logged and treated as not found, so one bad page
                // does not end the run.
                try
                {
                    waitItem = FindItem(message);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("查找图书" + record.Isbn + "出错", ex);
                }
                if (waitItem == null)
                {
                    record.Tdescribe = "没有找到图书";
                }
                else
                {
                    record.Tdescribe = string.Empty;
                    record.Sysid = waitItem.Sysid;
                    record.Detailurl = waitItem.Detailurl;
                    _spWaitDownloadItemList.Add(waitItem);
                }
                // A record is added for every book, found or not, so the record list grows by one
                // per message handled.
                _spDownloadRecordList.Add(record);
                index++;
                // Progress is reported after each book; for example, 10 books with 3 searched and
                // 2 found shows 共10本图书，已查找3本，找到2本.
                ShowProgress(index, "共" + _messageList.Count + "本图书，已查找" + index + "本，找到" + _spWaitDownloadItemList.Count + "本");
            }
            // Closing goes through BeginInvoke onto the UI thread; it also runs after Stop, so
            // partial lists come back with OK.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }));
        }

        private void ShowProgress(int curValue, string info)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the update without waiting, so the worker does not block on
                // the UI thread.
                this.BeginInvoke(new ProgressDel(ShowProgress), curValue, info);
                return;
            }
            this.progressBar.SetCurrentProgress(curValue, info);
        }

        /// <summary>
        /// 按来源网站的顺序查找一本图书；找不到时为null
        /// </summary>
        private Sp_waitDownloadItem FindItem(Sp_gatherMessage message)
        {
            // A given address is never searched: it is used only when some site pattern matches
            // it, and otherwise the book counts as not found.
            if (!string.IsNullOrEmpty(message.Detailurl))
            {
                foreach (object[] site in Sites)
                {
                    Match match = Regex.Match(message.Detailurl, (string)site[2]);
                    if (match.Success)
                    {
                        return NewWaitItem(match.Groups["key"].Value, message.Bookname, message.Detailurl, (int)site[0]);
                    }
                }
                return null;
            }
            // The ISBN is used first; otherwise name and author are joined and trimmed, so a name
            // X with no author gives just X.
            string keyword = !string.IsNullOrEmpty(message.Isbn) ? message.Isbn : (message.Bookname + " " + message.Author).Trim();
            if (string.IsNullOrEmpty(keyword))
            {
                return null;
            }
            foreach (Sp_gatherSourceSet source in _sourceList)
            {
                // Sources that are turned off are skipped; the order of _sourceList decides which
                // site is tried first, and the first match wins.
                if (source.Priceset <= 0 && source.Isuse <= 0)
                {
                    continue;
                }
                foreach (object[] site in Sites)
                {
                    if ((int)site[0] != source.Sysid)
                    {
                        continue;
                    }
                    // A system setting named SearchUrl plus the site id can replace the default
                    // address; the keyword is URL-encoded before it fills {0}.
                    string searchUrl = string.Format(ToolServer.ConfigData.GetSysConfig("AppConfig", "BookGather", "SearchUrl" + source.Sysid, (string)site[1]), HttpUtility.UrlEncode(keyword));
                    int times = 0;
                    // Pages from the SystemTypeEnum.Jingdong site are decoded as gb2312, and all
                    // others as UTF-8.
                    Encoding encoding = source.Sysid == (int)SystemTypeEnum.Jingdong ? Encoding.GetEncoding("gb2312") : Encoding.UTF8;
                    string content = CommonOperate.GetResponseResultBody(searchUrl, encoding, "GET", true, searchUrl, ref times);
                    // A null response body is treated as empty, so the match simply fails and the
                    // next site is tried.
                    Match match = Regex.Match(content ?? string.Empty, (string)site[2]);
                    if (match.Success)
                    {
                        // Links are made absolute: a protocol-relative link gets http:, and a
                        // root-relative one such as /dp/... is resolved against the search
                        // address's host.
                        string url = match.Value.StartsWith("//") ? "http:" + match.Value : match.Value;
                        if (url.StartsWith("/"))
                        {
                            url = new Uri(new Uri(searchUrl), url).ToString();
                        }
                        // The key group holds the site's product id, which is stored as Onlinekey.
                        return NewWaitItem(match.Groups["key"].Value, message.Bookname, url, source.Sysid);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a wait item that starts as NotDownload, carrying the site's product id, the book
        /// name, the page address and the site id.
        /// </summary>
        private static Sp_waitDownloadItem NewWaitItem(string onlineKey, string name, string url, int sysId)
        {
            Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem();
            waitItem.Onlinekey = onlineKey;
            waitItem.Name = name;
            waitItem.Detailurl = url;
            waitItem.Sysid = sysId;
            waitItem.Downloadstate = (int)NetStepEnum.NotDownload;
            waitItem.Modifytime = DateTime.Now;
            return waitItem;
        }
    }
}
