/*
 * Downloads book detail pages from the source sites on a background thread and turns each page
 * into a stored item with pictures, description and properties. StartDownload hands the wait list
 * to DownloadData, which walks it and calls DownloadItem per book. It saves each book's new state
 * before raising progress. DownloadItem fetches the page, parses it with regex helpers, applies
 * the filters, then downloads pictures and saves the detail and history. SaveRecord writes the
 * outcome of every book whatever happened. The data-region methods forward to the injected DAO.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 下载图书详情：逐本取图书页面（当当网、亚马逊、京东商城、文轩网），读出书名、作者、出版社、ISBN、
    /// 定价、图片和简介，保存为来源网站的商品（kcitemid 为网站编号），图片下载到 pic\工具编码。
    /// 下载记录（sp_DownloadRecord）按ISBN记下结果；已采集过的ISBN（sp_gatherHistorydata）在用户设置
    /// DownloadSet/isFilterISBN 为真时不再下载（原因“isbn过滤”），书名含违禁词的不下载（原因“违禁词过滤”）。
    /// 事件在下载的线程上触发。
    /// </summary>
    public class DownloadOtherService : IDownloadOtherService, IServiceBase
    {
        private IDownloadOtherDao _downloadOtherDao;

        /// <summary>
        /// Raised after each processed book, always with the same ProgressBarViewEntity instance,
        /// which is updated in place between calls.
        /// </summary>
        public event ProgressChangedEventHandler progressChangedEventHander;

        /// <summary>
        /// Raised once at the end of every run, even when the loop stops on an exception.
        /// </summary>
        public event DownloadEndEventHandler downloadEndEventHandler;

        public DownloadOtherService(IDownloadOtherDao downloadOtherDao)
        {
            _downloadOtherDao = downloadOtherDao;
        }

        #region 数据

        public void ClearDownloadData()
        {
            _downloadOtherDao.ClearDownloadData();
        }

        public void ClearSpWaitDownloadItem()
        {
            _downloadOtherDao.ClearSpWaitDownloadItem();
        }

        public void ClearTransDetailData()
        {
            _downloadOtherDao.ClearTransDetailData();
        }

        public int GetDownloadSuccessCount()
        {
            return _downloadOtherDao.GetDownloadSuccessCount();
        }

        public IList<Sp_gatherMessage> GetSpGatherMessageByIsISBNList(bool isISBN)
        {
            return _downloadOtherDao.GetSpGatherMessageByIsISBNList(isISBN);
        }

        public IList<Sp_gatherSourceSet> GetSpGatherSourceSetList()
        {
            return _downloadOtherDao.GetSpGatherSourceSetList();
        }

        public IList<Sp_waitDownloadItem> GetSpwaitDownloadItem()
        {
            return _downloadOtherDao.GetSpwaitDownloadItem();
        }

        public IList<TransDetailItemEntity> GetTransDetailItemEntityList()
        {
            return _downloadOtherDao.GetTransDetailItemEntityList();
        }

        public void InsertSpDownloadRecordList(IList<Sp_DownloadRecord> spDownloadRecordList)
        {
            // A null Tdescribe is replaced by an empty string before the batch insert; other
            // fields pass through unchanged.
            foreach (Sp_DownloadRecord record in spDownloadRecordList)
            {
                if (record.Tdescribe == null)
                {
                    record.Tdescribe = string.Empty;
                }
            }
            _downloadOtherDao.InsertSpDownloadRecordList(spDownloadRecordList);
        }

        public void InsertSpWaitDownloadItemList(IList<Sp_waitDownloadItem> spWaitDownloadItemList)
        {
            foreach (Sp_waitDownloadItem item in spWaitDownloadItemList)
            {
                // Both user fields are stamped, the same way ChooseItemService does before its
                // insert.
                item.Sszgusername = CurrentLoginUser.UserName;
                item.EntityCustom.SetValue("renrafenUserName", CurrentLoginUser.UserName);
            }
            _downloadOtherDao.InsertSpWaitDownloadItemList(spWaitDownloadItemList);
        }

        public void UpdateOperationData(OperationData data)
        {
            _downloadOtherDao.UpdateOperationData(data);
        }

        #endregion

        #region 下载

        /// <summary>
        /// 在后台线程中下载这些图书（已下载的跳过），successCount 为以前下载成功的个数
        /// </summary>
        public void StartDownload(IList<Sp_waitDownloadItem> spWaitDownloadItemList, int successCount)
        {
            // A background thread does not keep the process alive when the application exits
            // during a download.
            Thread thread = new Thread(DownloadData) { IsBackground = true };
            // The two arguments travel in an object array. DownloadData reads index 0 as the list
            // and index 1 as the count, so the order here must match.
            thread.Start(new object[] { spWaitDownloadItemList, successCount });
        }

        private void DownloadData(object obj)
        {
            object[] parms = (object[])obj;
            IList<Sp_waitDownloadItem> waitList = (IList<Sp_waitDownloadItem>)parms[0];
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            // The maximum is the whole list, including books already downloaded, because
            // successCount also starts from the earlier successes.
            viewEntity.MaxValue = waitList.Count;
            viewEntity.TaskInfo = "正在下载商品详情";
            int successCount = (int)parms[1];
            int failCount = 0;
            // The history filter setting is read once per run, so changing it mid-run has no
            // effect until the next StartDownload.
            bool filterHistory = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DownloadSet", "isFilterISBN", "false"));
            try
            {
                foreach (Sp_waitDownloadItem waitItem in waitList)
                {
                    // Books already marked Downloaded add to neither counter; the caller's
                    // successCount is expected to cover them.
                    if (waitItem.Downloadstate == (int)NetStepEnum.Downloaded)
                    {
                        continue;
                    }
                    string reason;
                    if (DownloadItem(waitItem, filterHistory, out reason))
                    {
                        successCount++;
                        waitItem.Downloadstate = (int)NetStepEnum.Downloaded;
                    }
                    else
                    {
                        failCount++;
                        // A failed book keeps its reason in Downloadfailmsg, and a later run
                        // retries it because only Downloaded books are skipped.
                        waitItem.Downloadstate = (int)NetStepEnum.DownloadFail;
                        waitItem.Downloadfailmsg = reason;
                    }
                    waitItem.Modifytime = DateTime.Now;
                    // Each book's state is written immediately, so books finished before an
                    // exception keep their new state.
                    _downloadOtherDao.UpdateSpwaitDownloadItem(waitItem);
                    // Min caps the bar. Suppose there are 10 books and the caller passes 4 earlier
                    // successes, but only 3 books are marked Downloaded. The 7 processed books
                    // then bring the sum to 11, and CurValue stays at 10.
                    viewEntity.CurValue = Math.Min(viewEntity.MaxValue, successCount + failCount);
                    viewEntity.ProgressInfo = "共" + viewEntity.MaxValue + "本图书，成功下载" + successCount + "本，失败" + failCount + "本";
                    if (progressChangedEventHander != null)
                    {
                        progressChangedEventHander(viewEntity);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside DownloadItem stops the remaining books. It is logged, not
                // rethrown, since an unhandled exception on this thread would terminate the
                // process.
                Log.WriteLog("下载图书详情出错", ex);
            }
            finally
            {
                // The end event always fires. It reuses the last progress text, and only TaskInfo
                // changes to the finished message.
                viewEntity.TaskInfo = "商品详情下载完成";
                if (downloadEndEventHandler != null)
                {
                    downloadEndEventHandler(viewEntity);
                }
            }
        }

        /// <summary>
        /// 下载一本图书，记下下载记录；失败时 reason 为原因
        /// </summary>
        private bool DownloadItem(Sp_waitDownloadItem waitItem, bool filterHistory, out string reason)
        {
            // An empty reason means success. Each check below only sets a reason, and the save
            // steps run only when none was set.
            reason = string.Empty;
            ItemDetailViewEntity detail = null;
            try
            {
                string content = GetContent(waitItem);
                if (string.IsNullOrEmpty(content))
                {
                    reason = "没有取到图书页面";
                }
                else
                {
                    detail = ParseItemDetail(content, waitItem);
                    if (detail == null)
                    {
                        reason = "页面中没有图书信息";
                    }
                    else if (filterHistory && !string.IsNullOrEmpty(detail.SpItem.ISBN) && _downloadOtherDao.GetSpGatherHistorydata(detail.SpItem.ISBN))
                    {
                        // This filter applies only when the setting is on and the page yielded an
                        // ISBN, so a book without an ISBN is never filtered this way.
                        reason = "isbn过滤";
                    }
                    else if (TransDetailHelper.IsForbidden(detail.SpItem.Name))
                    {
                        // The forbidden-word check runs on the parsed title after the history
                        // filter. A book hitting both filters is reported with the history reason.
                        reason = "违禁词过滤";
                    }
                }
                if (string.IsNullOrEmpty(reason))
                {
                    // Pictures are fetched before the save, so the stored picture rows and the
                    // item photo carry local paths. Filtered books never download pictures.
                    DownloadPictures(detail);
                    _downloadOtherDao.SaveItemDetail(detail);
                    Sp_gatherHistorydata history = new Sp_gatherHistorydata();
                    history.Isbn = detail.SpItem.ISBN;
                    history.Bookname = detail.SpItem.Name;
                    history.Modifytime = DateTime.Now;
                    // History is keyed by ISBN. A book without one is still saved, but it leaves
                    // no history row and can never be filtered later.
                    if (!string.IsNullOrEmpty(history.Isbn))
                    {
                        _downloadOtherDao.InsertSpGatherHistoryData(history);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the page request, parsing, pictures or the save,
                // becomes a failure with this reason. Detail may already be set by then, and
                // SaveRecord uses it.
                reason = "下载出错";
                Log.WriteLog("下载图书" + waitItem.Detailurl + "出错", ex);
            }
            // The record is written for every outcome, success, filter or error. It sits outside
            // the try, so it still runs after a caught exception; an exception from SaveRecord
            // itself goes up to DownloadData.
            SaveRecord(waitItem, detail, reason);
            return string.IsNullOrEmpty(reason);
        }

        /// <summary>
        /// 下载记录按ISBN（没有ISBN时按商品编号）更新，没有时新加
        /// </summary>
        private void SaveRecord(Sp_waitDownloadItem waitItem, ItemDetailViewEntity detail, string reason)
        {
            // Falls back to Onlinekey when the page gave no detail or no ISBN, so failed and
            // ISBN-less books are still tracked.
            string isbn = detail != null && !string.IsNullOrEmpty(detail.SpItem.ISBN) ? detail.SpItem.ISBN : waitItem.Onlinekey;
            Sp_DownloadRecord record = new Sp_DownloadRecord();
            record.Isbn = isbn;
            record.Bookname = detail != null ? detail.SpItem.Name : waitItem.Name;
            record.Sysid = waitItem.Sysid;
            record.Detailurl = waitItem.Detailurl;
            // State 1 means success and 0 failure; Tdescribe holds either the success text or the
            // failure reason.
            record.State = string.IsNullOrEmpty(reason) ? 1 : 0;
            record.Tdescribe = string.IsNullOrEmpty(reason) ? "下载成功" : reason;
            record.Modifytime = DateTime.Now;
            // Looking up the same key first turns the write into an update for a book seen in an
            // earlier run, instead of a second row.
            if (_downloadOtherDao.GetSp_DownloadRecordList(isbn).Count > 0)
            {
                _downloadOtherDao.UpdateSpDownloadRecordList(record);
            }
            else
            {
                _downloadOtherDao.InsertSpDownloadRecord(record);
            }
        }

        /// <summary>
        /// 图书页面：京东的页面是GB2312编码，其它网站是UTF-8
        /// </summary>
        private static string GetContent(Sp_waitDownloadItem waitItem)
        {
            string url = waitItem.Detailurl;
            // A missing URL yields an empty page, which DownloadItem reports as no page fetched
            // rather than as an error.
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            Encoding encoding = waitItem.Sysid == (int)SystemTypeEnum.Jingdong ? Encoding.GetEncoding("gb2312") : Encoding.UTF8;
            int times = 0;
            return CommonOperate.GetResponseResultBody(url, encoding, "GET", true, url, ref times);
        }

        /// <summary>
        /// 读出页面中的图书信息；没有书名时为null
        /// </summary>
        private static ItemDetailViewEntity ParseItemDetail(string content, Sp_waitDownloadItem waitItem)
        {
            // The tag-stripped text, one block per line, feeds the label searches; the raw HTML
            // feeds the title, meta and image lookups.
            string text = GetText(content);
            string name = GetTitle(content);
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // The pattern allows hyphens and X, and the hyphens are then dropped. For example,
            // "ISBN：978-7-111-11111-1" becomes 9787111111111.
            string isbn = GetLabelValue(text, @"(?:ISBN|国际标准书号|条形码)", @"[0-9][0-9Xx\-]{8,16}").Replace("-", string.Empty);
            // Without a labelled ISBN, Onlinekey is used when it is a 13-digit number starting
            // with 978 or 979, the ISBN-13 form.
            if (string.IsNullOrEmpty(isbn) && Regex.IsMatch(waitItem.Onlinekey ?? string.Empty, @"^97[89]\d{10}$"))
            {
                isbn = waitItem.Onlinekey;
            }
            string author = GetLabelValue(text, "作者", @"[^\n]{1,60}");
            string publisher = GetLabelValue(text, "出版社", @"[^\n\s]{1,40}");
            string publishDate = GetLabelValue(text, "出版时间", @"[0-9]{4}[\-年\.][0-9]{1,2}(?:[\-月\.][0-9]{1,2})?");
            // The label search accepts a yuan sign before the number, so "定价：¥39.80" gives 39.80.
            decimal price = DataConvert.ToDecimal(GetLabelValue(text, "(?:定价|价格|售价)", @"[0-9]+(?:\.[0-9]+)?"));

            Sp_item item = new Sp_item();
            // Names longer than 100 characters are cut to their first 100.
            item.Name = name.Length > 100 ? name.Substring(0, 100) : name;
            item.ISBN = isbn;
            // 去掉作者后面的“著”“编著”“主编”“译”等
            item.Author = Regex.Replace(author, @"\s*[\(（\[]?(等)?(编著|主编|著|编|译|绘)[\)）\]]?\s*$", string.Empty).Trim();
            item.Price = price;
            item.Nums = 1;
            item.Onlinekey = waitItem.Onlinekey;
            item.Detailurl = waitItem.Detailurl;
            item.Showurl = waitItem.Detailurl;
            item.Sysid = waitItem.Sysid;
            // 来源网站的商品：kcitemid 记网站编号（转换出的商品为0）
            item.Kcitemid = waitItem.Sysid;
            item.Del = 0;
            item.Crtdate = DateTime.Now;
            item.Modifydate = DateTime.Now;
            item.Sszgusername = CurrentLoginUser.UserName;
            item.EntityCustom.SetValue("renrafenUserName", CurrentLoginUser.UserName);

            ItemDetailViewEntity detail = new ItemDetailViewEntity();
            detail.SpItem = item;
            detail.SpPicturesList = new List<Sp_pictures>();
            // Picture indexes start at 1 in page order; DownloadPictures renumbers them after
            // dropping failed downloads.
            int picIndex = 1;
            foreach (string picUrl in GetPictureUrls(content, waitItem.Detailurl))
            {
                Sp_pictures picture = new Sp_pictures();
                picture.Url = picUrl;
                picture.Picindex = picIndex++;
                detail.SpPicturesList.Add(picture);
            }
            if (detail.SpPicturesList.Count > 0)
            {
                // Photo holds the first remote URL for now. DownloadPictures later replaces it
                // with a local path or an empty string.
                item.Photo = detail.SpPicturesList[0].Url;
            }
            Sp_itemContent itemContent = new Sp_itemContent();
            string description = GetMeta(content, "description");
            StringBuilder html = new StringBuilder();
            // Every value is HTML-encoded before going into the description markup, so characters
            // like < in a title show as text.
            html.Append("<p>").Append(HttpUtility.HtmlEncode(item.Name)).Append("</p>");
            // Only labelled lines with a value are added, and the meta description, if any,
            // follows as the last paragraph.
            foreach (string[] line in new[] { new[] { "作者", item.Author }, new[] { "出版社", publisher }, new[] { "出版时间", publishDate }, new[] { "ISBN", isbn } })
            {
                if (!string.IsNullOrEmpty(line[1]))
                {
                    html.Append("<p>").Append(line[0]).Append("：").Append(HttpUtility.HtmlEncode(line[1])).Append("</p>");
                }
            }
            if (!string.IsNullOrEmpty(description))
            {
                html.Append("<p>").Append(HttpUtility.HtmlEncode(description)).Append("</p>");
            }
            itemContent.Content = html.ToString();
            itemContent.Modifydate = DateTime.Now;
            detail.SpItemContent = itemContent;
            detail.SpPropertyList = new List<Sp_property>();
            // Properties follow the same skip-empty rule. Price appears only when positive and is
            // formatted with two decimals, so 39.8 becomes 39.80.
            foreach (string[] property in new[] { new[] { "作者", item.Author }, new[] { "出版社名称", publisher }, new[] { "出版时间", publishDate }, new[] { "ISBN编号", isbn }, new[] { "书名", item.Name }, new[] { "定价", price > 0 ? price.ToString("0.00") : string.Empty } })
            {
                if (!string.IsNullOrEmpty(property[1]))
                {
                    Sp_property spProperty = new Sp_property();
                    spProperty.Name = property[0];
                    spProperty.Value = property[1];
                    spProperty.Sysid = waitItem.Sysid;
                    spProperty.Modifytime = DateTime.Now;
                    detail.SpPropertyList.Add(spProperty);
                }
            }
            return detail;
        }

        /// <summary>
        /// 下载图书的图片到 pic\工具编码，记下相对程序目录的路径；下载不到的图片不要
        /// </summary>
        private static void DownloadPictures(ItemDetailViewEntity detail)
        {
            // Files go to pic\ToolCode under the program directory, the same layout
            // ClearPhotoFolder removes for a given tool code.
            string folder = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", CommonData.ToolCode);
            ImageOperator imageOperator = new ImageOperator();
            List<Sp_pictures> downloaded = new List<Sp_pictures>();
            foreach (Sp_pictures picture in detail.SpPicturesList)
            {
                // The query string is dropped before reading the extension, so "a.JPEG?w=200"
                // gives .jpeg. Anything not png, gif, bmp or jpeg, including .jpg itself, is saved
                // as .jpg.
                string extension = Path.GetExtension(picture.Url.Split('?')[0]).ToLower();
                if (extension != ".png" && extension != ".gif" && extension != ".bmp" && extension != ".jpeg")
                {
                    extension = ".jpg";
                }
                // A new GUID per file keeps names unique across books and runs.
                string localPath = Path.Combine(folder, Guid.NewGuid().ToString("N") + extension);
                // A picture counts only when the helper returns a non-empty result and the file
                // really exists on disk.
                if (!string.IsNullOrEmpty(imageOperator.DownLoadPicture(picture.Url, localPath, 30000, 30000)) && File.Exists(localPath))
                {
                    // The stored path drops the program directory prefix and keeps only the part
                    // below it.
                    picture.Localpath = localPath.Substring(AppConfig.CurrentDomainDirectory.Length);
                    // Renumbering closes gaps: if picture 2 of 3 fails, the third is saved as
                    // index 2.
                    picture.Picindex = downloaded.Count + 1;
                    downloaded.Add(picture);
                }
            }
            // The list is replaced, so pictures that failed to download are never saved with the
            // item.
            detail.SpPicturesList = downloaded;
            detail.SpItem.Photo = downloaded.Count > 0 ? downloaded[0].Localpath : string.Empty;
        }

        /// <summary>
        /// 书名：页面的 h1，没有时为 og:title 或 title（去掉“-当当网”之类的网站名）
        /// </summary>
        private static string GetTitle(string content)
        {
            // The first h1 wins. Its inner tags are stripped, and an h1 holding only markup counts
            // as empty.
            Match match = Regex.Match(content, @"(?is)<h1[^>]*>(?<title>.*?)</h1>");
            string title = match.Success ? StripTags(match.Groups["title"].Value) : string.Empty;
            if (string.IsNullOrEmpty(title))
            {
                title = GetMeta(content, "og:title");
            }
            if (string.IsNullOrEmpty(title))
            {
                match = Regex.Match(content, @"(?is)<title[^>]*>(?<title>.*?)</title>");
                title = match.Success ? StripTags(match.Groups["title"].Value) : string.Empty;
                // Only the title-tag fallback cuts the site suffix: "书名 - 当当网" becomes "书名".
                title = Regex.Replace(title, @"\s*[\-_|【]\s*(当当|亚马逊|Amazon|京东|文轩).*$", string.Empty, RegexOptions.IgnoreCase);
            }
            return title.Trim();
        }

        /// <summary>
        /// 页面中“标签：值”的值，例如 “ISBN：9787111111111”
        /// </summary>
        private static string GetLabelValue(string text, string label, string valuePattern)
        {
            // The label is a regex fragment placed before a half- or full-width colon and an
            // optional yuan sign, and only the first match counts.
            Match match = Regex.Match(text, label + @"\s*[:：]\s*[¥￥]?\s*(?<value>" + valuePattern + ")");
            return match.Success ? match.Groups["value"].Value.Trim() : string.Empty;
        }

        private static string GetMeta(string content, string name)
        {
            // The two patterns cover both attribute orders, name before content and content before
            // name; the value is then HTML-decoded.
            Match match = Regex.Match(content, @"(?is)<meta[^>]*?(?:name|property)\s*=\s*[""']" + Regex.Escape(name) + @"[""'][^>]*?content\s*=\s*[""'](?<value>[^""']*)[""']");
            if (!match.Success)
            {
                match = Regex.Match(content, @"(?is)<meta[^>]*?content\s*=\s*[""'](?<value>[^""']*)[""'][^>]*?(?:name|property)\s*=\s*[""']" + Regex.Escape(name) + @"[""']");
            }
            return match.Success ? HttpUtility.HtmlDecode(match.Groups["value"].Value).Trim() : string.Empty;
        }

        /// <summary>
        /// 图书的图片：og:image 和商品图片区（id 或 class 含 main、big、large、zoom、pic、img 的 img），
        /// 最多5张，不重复
        /// </summary>
        private static IList<string> GetPictureUrls(string content, string pageUrl)
        {
            List<string> urls = new List<string>();
            // og:image goes first, so when present it becomes the main picture.
            AddPicture(urls, GetMeta(content, "og:image"), pageUrl);
            foreach (Match imgMatch in Regex.Matches(content, @"(?is)<img\b[^>]*>"))
            {
                string img = imgMatch.Value;
                // Only images whose id or class contains one of these words are taken; all other
                // images on the page are ignored.
                if (!Regex.IsMatch(img, @"(?i)(id|class)\s*=\s*[""'][^""']*(main|big|large|zoom|pic|img|cover)"))
                {
                    continue;
                }
                // Whichever of these attributes appears first in the tag supplies the URL, and the
                // quotes around it are optional.
                Match src = Regex.Match(img, @"(?i)\b(?:data-original|data-src|data-lazyload|src)\s*=\s*[""']?(?<url>[^""'\s>]+)");
                if (src.Success)
                {
                    AddPicture(urls, src.Groups["url"].Value, pageUrl);
                }
                // The cap is checked after each add, with og:image counted, so at most 5 URLs are
                // returned.
                if (urls.Count >= 5)
                {
                    break;
                }
            }
            return urls;
        }

        private static void AddPicture(List<string> urls, string url, string pageUrl)
        {
            // Empty values and inline data: images are ignored.
            if (string.IsNullOrEmpty(url) || url.StartsWith("data:"))
            {
                return;
            }
            url = HttpUtility.HtmlDecode(url).Trim();
            if (url.StartsWith("//"))
            {
                // Protocol-relative URLs that start with // are given the http: scheme.
                url = "http:" + url;
            }
            Uri pageUri;
            Uri absolute;
            // Other relative URLs are resolved against the page URL. If either URI cannot be
            // built, the URL stays relative and is dropped by the check below.
            if (!url.StartsWith("http", StringComparison.OrdinalIgnoreCase) && Uri.TryCreate(pageUrl, UriKind.Absolute, out pageUri) && Uri.TryCreate(pageUri, url, out absolute))
            {
                url = absolute.ToString();
            }
            // Only absolute http or https URLs are kept, and an exact duplicate is added only
            // once.
            if (url.StartsWith("http", StringComparison.OrdinalIgnoreCase) && !urls.Contains(url))
            {
                urls.Add(url);
            }
        }

        /// <summary>
        /// 页面的文字：去掉脚本和标签，块元素之间换行
        /// </summary>
        private static string GetText(string content)
        {
            // Script and style bodies are removed first so their code never reaches the label
            // searches. The backreference makes each closing tag match its own opening tag.
            string text = Regex.Replace(content, @"(?is)<(script|style)[^>]*>.*?</\1>", string.Empty);
            // Line breaks and closing block tags become newlines. These bound the [^\n] value
            // patterns in ParseItemDetail, so a value stops at the end of its field.
            text = Regex.Replace(text, @"(?i)<br\s*/?>|</(p|li|td|tr|div|dd|dt|span|h\d)>", "\n");
            return StripTags(text);
        }

        private static string StripTags(string html)
        {
            // Tags are removed before entities are decoded, so encoded angle brackets survive as
            // text.
            string text = Regex.Replace(html, @"(?s)<[^>]*>", string.Empty);
            text = HttpUtility.HtmlDecode(text);
            // Runs of spaces, tabs and no-break spaces collapse to one space, but newlines are
            // kept, which GetText relies on.
            return Regex.Replace(text, @"[ \t\u00a0]+", " ").Trim();
        }

        #endregion
    }
}
