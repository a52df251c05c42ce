/*
 * Works out product pictures from detail pages and stores each item with its picture URLs.
 * StartDowndload resets the shared progress entity and starts one background thread. DownloadData
 * skips items already marked done. DownloadSingleItem takes the page from the supplied content map
 * or fetches it, picks main, description and color pictures, then inserts the item and its
 * pictures. Progress and the end notice are raised on the UI thread through
 * ToolServer.InvokeLabel. The worker thread reads the fields set by StartDowndload, so one
 * instance serves one run at a time.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.Service.DownloadUseWeb;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using IServiceBase = Renrafen.ToolBox.Common.IServiceBase;

namespace Renrafen.Tool.SnatchPicture.Service
{
    /// <summary>
    /// 其它网站（京东、一号店、美丽说等）的商品详情：从浏览器取得的商品页面（没有时按商品地址取页面）中
    /// 找出主图、描述图和颜色图，保存商品和图片地址。
    /// 美丽说用 GatherMeilishuoUseWebService 取颜色图和描述图；其它网站的主图是页面的 og:image，
    /// 描述图是页面中其余的图片。
    /// </summary>
    public class DownloadOtherPicService : IDwonloadDetailPicService, IServiceBase
    {
        #region 定义事件
        /// <summary>
        /// 当前进度有变时触发事件
        /// </summary>
        public event ProgressChangedEventHandler DownloadItemInfoProgressChanged;
        /// <summary>
        /// 下载结束时触发事件
        /// </summary>
        public event DownloadEndEventHandler DownloadEnd;

        private void FireDownloadEnd(ProgressBarViewEntity viewEntity)
        {
            if (DownloadEnd != null)
            {
                DownloadEnd(viewEntity);
            }
        }

        /// <summary>
        /// Invoke is synchronous, so the worker waits until the UI handlers finish. Every call
        /// passes the same ProgressBarViewEntity instance, which is changed between calls.
        /// </summary>
        private void FireDownloadEndThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDownloadEndDel mydele = new FireDownloadEndDel(FireDownloadEnd);
                ToolServer.InvokeLabel.Invoke(mydele, new object[] { viewEntity });
            }
            else
            {
                FireDownloadEnd(viewEntity);
            }
        }

        private void FireDownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (DownloadItemInfoProgressChanged != null)
            {
                DownloadItemInfoProgressChanged(viewEntity);
            }
        }

        private void FireDownloadItemInfoProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel mydele = new FireProgressChangedDel(FireDownloadItemInfoProgressChanged);
                ToolServer.InvokeLabel.Invoke(mydele, new object[] { viewEntity });
            }
            else
            {
                FireDownloadItemInfoProgressChanged(viewEntity);
            }
        }
        #endregion

        private IDwonloadDetailPicDao _dwonloadDetailPicDao;

        private ProgressBarViewEntity _pBarViewEntity;

        /// <summary>
        /// Maps an online key to page content supplied by the browser. A missing or empty entry
        /// means the page is fetched from its detail URL instead.
        /// </summary>
        private Dictionary<string, string> _dicOnlineyKeyAndContent;

        /// <summary>
        /// The site number for the whole run; it selects the site code and is stored on each item.
        /// </summary>
        private int _sysId;

        public DownloadOtherPicService(IDwonloadDetailPicDao dwonloadDetailPicDao)
        {
            _dwonloadDetailPicDao = dwonloadDetailPicDao;
        }

        /// <summary>
        /// 开始下载：在后台线程中逐个处理商品
        /// </summary>
        public void StartDowndload(IList<Sp_waitDownloadItem> spwaitItemList, Dictionary<string, string> dicOnlineyKeyAndContent, int sysId)
        {
            // A null or empty list starts nothing and raises no DownloadEnd.
            if (spwaitItemList != null && spwaitItemList.Count > 0)
            {
                _dicOnlineyKeyAndContent = dicOnlineyKeyAndContent ?? new Dictionary<string, string>();
                _sysId = sysId;
                _pBarViewEntity = new ProgressBarViewEntity();
                // MaxValue 1 with CurValue 0 shows an empty bar until the real total is known.
                _pBarViewEntity.MaxValue = 1;
                _pBarViewEntity.CurValue = 0;
                _pBarViewEntity.SuccessCount = 0;
                _pBarViewEntity.FailCount = 0;
                _pBarViewEntity.ProgressInfo = "";
                _pBarViewEntity.TaskInfo = "正在初始化下载商品详情";
                FireDownloadItemInfoProgressChangedThreadSafe(_pBarViewEntity);
                // A background thread does not keep the process alive, so closing the application
                // abandons any remaining items.
                Thread thread = new Thread(DownloadData) { IsBackground = true };
                thread.Start(spwaitItemList);
            }
        }

        private void DownloadData(object obj)
        {
            IList<Sp_waitDownloadItem> spwaitItemList = obj as IList<Sp_waitDownloadItem>;
            try
            {
                // 状态1（已成功）、2（已失败）的商品不再下载，计入成功数、失败数
                List<Sp_waitDownloadItem> downloadList = new List<Sp_waitDownloadItem>();
                // Example: five items with states 1, 2, 0, 0, 0 give one success, one failure, a
                // bar at 2 of 5, and three items left to download.
                foreach (Sp_waitDownloadItem waitItem in spwaitItemList)
                {
                    if (waitItem.Downloadstate == 1)
                    {
                        _pBarViewEntity.SuccessCount++;
                    }
                    else if (waitItem.Downloadstate == 2)
                    {
                        _pBarViewEntity.FailCount++;
                    }
                    else
                    {
                        downloadList.Add(waitItem);
                    }
                }
                _pBarViewEntity.MaxValue = spwaitItemList.Count;
                _pBarViewEntity.CurValue = _pBarViewEntity.SuccessCount + _pBarViewEntity.FailCount;
                FireDownloadItemInfoProgressChangedThreadSafe(_pBarViewEntity);

                // Looked up once per run. An unknown site number yields an empty code, which
                // selects the generic page parsing.
                string sysCode = GetSysCode(_sysId);
                foreach (Sp_waitDownloadItem waitItem in downloadList)
                {
                    bool isSuccess = false;
                    try
                    {
                        // An exception counts as a failure for this item only, and the loop goes
                        // on to the next item.
                        isSuccess = DownloadSingleItem(waitItem, sysCode);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("下载商品" + waitItem.Onlinekey + "详情出现异常", ex);
                    }
                    finally
                    {
                        // Runs whether the item succeeded, failed or threw, so its stored state
                        // always reflects this attempt. If this update itself throws, the outer
                        // catch ends the whole run.
                        _dwonloadDetailPicDao.UpdateSpWaitItem(isSuccess, waitItem.Onlinekey);
                    }
                    if (isSuccess)
                    {
                        _pBarViewEntity.SuccessCount++;
                    }
                    else
                    {
                        _pBarViewEntity.FailCount++;
                    }
                    _pBarViewEntity.CurValue = _pBarViewEntity.SuccessCount + _pBarViewEntity.FailCount;
                    FireDownloadItemInfoProgressChangedThreadSafe(_pBarViewEntity);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // DownloadEnd fires once for every started run, even after an unexpected
                // exception.
                FireDownloadEndThreadSafe(_pBarViewEntity);
            }
        }

        /// <summary>
        /// 处理一个商品：取页面，找图片，保存商品和图片地址
        /// </summary>
        private bool DownloadSingleItem(Sp_waitDownloadItem waitItem, string sysCode)
        {
            string content = null;
            // A null Onlinekey makes TryGetValue throw, and DownloadData records that as a
            // failure.
            _dicOnlineyKeyAndContent.TryGetValue(waitItem.Onlinekey, out content);
            if (string.IsNullOrEmpty(content) && !string.IsNullOrEmpty(waitItem.Detailurl))
            {
                content = CommonClass.GetResponseContent(waitItem.Detailurl);
            }
            // If neither source gives content, the item fails before anything is inserted.
            if (string.IsNullOrEmpty(content))
            {
                return false;
            }

            IList<string> mianPicList = GetMetaImageList(content, waitItem.Detailurl);
            IList<string> sellPicList = new List<string>();
            IList<string> descPicList;
            // For this site code the helper fills both the color list and the description list;
            // main pictures still come from og:image.
            if (sysCode == "Meilishuo")
            {
                new GatherMeilishuoUseWebService().GatherMeilishuoPicUrl(content, waitItem.Onlinekey, out sellPicList, out descPicList);
            }
            else
            {
                descPicList = new List<string>();
                foreach (string imgUrl in GetImgList(content, waitItem.Detailurl))
                {
                    // Keeps page order and drops duplicates as well as anything already chosen as
                    // a main picture.
                    if (!mianPicList.Contains(imgUrl) && !descPicList.Contains(imgUrl))
                    {
                        descPicList.Add(imgUrl);
                    }
                }
            }
            if (mianPicList.Count <= 0 && descPicList.Count > 0)
            {
                // 页面没有 og:image 时第一张图作主图
                mianPicList.Add(descPicList[0]);
                // Removing it keeps the same URL from being stored as both a main and a
                // description picture.
                descPicList.RemoveAt(0);
            }
            // An item with no pictures at all is not inserted and counts as a failure.
            if (mianPicList.Count + sellPicList.Count + descPicList.Count <= 0)
            {
                return false;
            }

            Sp_item spItem = new Sp_item();
            // When the waiting item has no name, the stored name falls back to the page title or
            // first heading.
            spItem.Name = !string.IsNullOrEmpty(waitItem.Name) ? waitItem.Name : GetTitle(content);
            spItem.Sysid = _sysId;
            spItem.Onlinekey = waitItem.Onlinekey;
            spItem.Detailurl = waitItem.Detailurl;
            spItem.Showurl = waitItem.Detailurl;
            spItem.Sszgusername = ToolBox.Common.CurrentLoginUser.UserName;
            int itemId = _dwonloadDetailPicDao.InsertSpItem(spItem);
            // A non-positive id is treated as a failed insert, and no pictures are written.
            if (itemId <= 0)
            {
                return false;
            }
            List<Sp_newpictures> spNewpictruesList = new List<Sp_newpictures>();
            // Each type is numbered separately and kept only if its snatch option is on. If every
            // option is off, the list is empty, yet the item still counts as a success.
            GroupNewpictruesList(mianPicList, spNewpictruesList, itemId, (int)PicTypeEnum.Main);
            GroupNewpictruesList(descPicList, spNewpictruesList, itemId, (int)PicTypeEnum.Content);
            GroupNewpictruesList(sellPicList, spNewpictruesList, itemId, (int)PicTypeEnum.Color);
            _dwonloadDetailPicDao.InsertSpNewpictruesList(spNewpictruesList);
            return true;
        }

        /// <summary>
        /// 按抓取选项（SnatchOptions）加入这类图片，序号从1开始
        /// </summary>
        private void GroupNewpictruesList(IList<string> picList, IList<Sp_newpictures> spNewpictruesList, int itemId, int picType)
        {
            if (picList == null || picList.Count <= 0 || !IsSnatchPicType(picType))
            {
                return;
            }
            int i = 1;
            foreach (string pic in picList)
            {
                Sp_newpictures spNewpictrues = new Sp_newpictures();
                // Example: three description pictures get indexes 1, 2 and 3, while the main
                // pictures start again at 1.
                spNewpictrues.Picindex = i++;
                spNewpictrues.Itemid = itemId;
                spNewpictrues.Url = pic;
                spNewpictrues.PicType = picType;
                spNewpictrues.IsFilter = 0;
                spNewpictruesList.Add(spNewpictrues);
            }
        }

        /// <summary>
        /// 用户是否要抓这类图片
        /// </summary>
        private bool IsSnatchPicType(int picType)
        {
            string key;
            // The number selects the option key; any value other than 1 to 4 reads TagsPic.
            switch (picType)
            {
                case 1:
                    key = "MianPic";
                    break;
                case 2:
                    key = "PcPic";
                    break;
                case 3:
                    key = "MobilePic";
                    break;
                case 4:
                    key = "SellPic";
                    break;
                default:
                    key = "TagsPic";
                    break;
            }
            return DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", key, "false"));
        }

        /// <summary>
        /// 网站编号对应的网站编码（sys_sysInfo.code）
        /// </summary>
        private static string GetSysCode(int sysId)
        {
            // A linear search in which the first matching Id wins; a null list or no match returns
            // an empty string.
            IList<Sys_sysInfo> sysList = ToolServer.SysData.GetSysInfos();
            if (sysList != null)
            {
                foreach (Sys_sysInfo sys in sysList)
                {
                    if (sys.Id == sysId)
                    {
                        return sys.Code;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 页面的 og:image 图片
        /// </summary>
        private static IList<string> GetMetaImageList(string content, string pageUrl)
        {
            List<string> picList = new List<string>();
            // The two alternatives cover property before content and content before property
            // within one meta tag, and both capture into imgUrl.
            Regex reg = new Regex(@"(?is)<meta[^>]*?property=[""']og:image[""'][^>]*?content=[""'](?<imgUrl>[^""']+)[""']|<meta[^>]*?content=[""'](?<imgUrl>[^""']+)[""'][^>]*?property=[""']og:image[""']");
            foreach (Match match in reg.Matches(content))
            {
                string imgUrl = GetAbsoluteUrl(match.Groups["imgUrl"].Value, pageUrl);
                // Duplicates are compared after each URL is resolved to absolute form.
                if (!string.IsNullOrEmpty(imgUrl) && !picList.Contains(imgUrl))
                {
                    picList.Add(imgUrl);
                }
            }
            return picList;
        }

        /// <summary>
        /// 页面中的图片（img 的 src，延迟加载的图片取 data-lazyload / data-original / data-src）
        /// </summary>
        private static IList<string> GetImgList(string content, string pageUrl)
        {
            List<string> picList = new List<string>();
            Regex regImg = new Regex(@"(?is)<img\b[^>]*>");
            Regex regSrc = new Regex(@"(?is)\b(?<name>data-lazyload|data-original|data-src|src)\s*=\s*[""']?(?<imgUrl>[^""'\s>]+)");
            foreach (Match imgMatch in regImg.Matches(content))
            {
                string imgUrl = string.Empty;
                // A plain src is kept only until a lazy-load attribute appears. For src=blank.gif
                // followed by data-original=big.jpg the result is big.jpg; with src alone, the
                // last src found is used.
                foreach (Match srcMatch in regSrc.Matches(imgMatch.Value))
                {
                    imgUrl = srcMatch.Groups["imgUrl"].Value;
                    if (srcMatch.Groups["name"].Value.ToLower() != "src")
                    {
                        break;
                    }
                }
                imgUrl = GetAbsoluteUrl(imgUrl, pageUrl);
                // Inline data: images are skipped. An img with no usable attribute gives an empty
                // string, which is dropped.
                if (!string.IsNullOrEmpty(imgUrl) && !imgUrl.StartsWith("data:") && !picList.Contains(imgUrl))
                {
                    picList.Add(imgUrl);
                }
            }
            return picList;
        }

        /// <summary>
        /// 页面标题；浏览器交来的是页面主体（body），没有 title，取主体中第一个 h1–h3 标题
        /// </summary>
        private static string GetTitle(string content)
        {
            // The leftmost match wins, so a heading that comes before the title tag is chosen.
            // Inner tags are stripped and entities decoded, e.g. <h2><b>A &amp; B</b></h2> gives A
            // & B.
            Match match = Regex.Match(content, @"(?is)<title[^>]*>(?<title>.*?)</title>|<h[1-3]\b[^>]*>(?<title>.*?)</h[1-3]>");
            if (match.Success)
            {
                return HttpUtility.HtmlDecode(Regex.Replace(match.Groups["title"].Value, "<[^>]+>", string.Empty)).Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// 相对地址按页面地址补全，"//host/a.jpg" 补上 http:
        /// </summary>
        private static string GetAbsoluteUrl(string url, string pageUrl)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            // Decoding first turns &amp; in query strings back into &.
            url = HttpUtility.HtmlDecode(url).Trim();
            if (url.StartsWith("//"))
            {
                // Protocol-relative URLs always get http, whatever the page's scheme.
                return "http:" + url;
            }
            Uri pageUri;
            Uri absoluteUri;
            // Anything starting with http, in any case, is returned as it is. A relative url such
            // as img/x.jpg on a page at /item/1.html resolves to /item/img/x.jpg on the page's
            // host. If the page URL is unusable, the url is returned unchanged.
            if (!url.StartsWith("http", StringComparison.OrdinalIgnoreCase) && Uri.TryCreate(pageUrl, UriKind.Absolute, out pageUri)
                && Uri.TryCreate(pageUri, url, out absoluteUri))
            {
                return absoluteUri.ToString();
            }
            return url;
        }
    }
}
