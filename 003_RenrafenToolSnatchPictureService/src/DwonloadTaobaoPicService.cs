/*
 * Gets details and pictures for waiting Taobao or Tmall items and saves them. StartDowndload
 * resets a shared progress entity and starts a background thread running DownloadData.
 * DownloadData counts items already finished and sends each remaining item through
 * DownloadSingleItem, then records the outcome through the DAO. DownloadSingleItem joins the
 * open-platform title and main picture with main, color and description pictures scraped from the
 * item page and its description page. It saves the item, then saves one picture row per URL for
 * each picture type the user has enabled. Progress and end events are marshalled onto the thread
 * that owns ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using IServiceBase = Renrafen.ToolBox.Common.IServiceBase;

namespace Renrafen.Tool.SnatchPicture.Service
{
    /// <summary>
    /// 淘宝、天猫商品的详情：标题和主图取自淘宝开放平台（item.get），
    /// 其余主图、颜色图和描述图取自商品页面（页面中的 auctionImages、销售属性的背景图和 descUrl 指向的描述）。
    /// </summary>
    public class DwonloadTaobaoPicService : IDwonloadDetailPicService, IServiceBase
    {
        /// <summary>
        /// TOP 服务地址（本机的 TOP 存储代替时不会访问）
        /// </summary>
        private const string TopServerUrl = "http://gw.api.taobao.com/router/rest";
        private const string AppKey = "12000000";
        private const string AppSecret = "renrafen";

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
        /// Background-thread callers go through InvokeLabel.Invoke, so handlers run on the thread
        /// that owns the label and can touch controls; Invoke blocks until the handler returns.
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

        /// <summary>
        /// Saves items and their picture rows, and updates each waiting item's state.
        /// </summary>
        private IDwonloadDetailPicDao _dwonloadDetailPicDao;

        /// <summary>
        /// One entity shared by every event of a run: it is created here on the caller's thread,
        /// then changed by the download thread, and the same instance goes to each handler.
        /// </summary>
        private ProgressBarViewEntity _pBarViewEntity;

        /// <summary>
        /// Written to Sysid of every saved item; it is set before the thread starts.
        /// </summary>
        private int _sysId;

        private ITopClient _client;

        public DwonloadTaobaoPicService(IDwonloadDetailPicDao dwonloadDetailPicDao)
        {
            _dwonloadDetailPicDao = dwonloadDetailPicDao;
        }

        /// <summary>
        /// Creates the TOP client lazily on first use and reuses it for every later item.
        /// </summary>
        private ITopClient Client
        {
            get
            {
                if (_client == null)
                {
                    _client = new DefaultTopClient(TopServerUrl, AppKey, AppSecret);
                }
                return _client;
            }
        }

        /// <summary>
        /// 开始下载：在后台线程中逐个处理商品
        /// </summary>
        public void StartDowndload(IList<Sp_waitDownloadItem> spwaitItemList, Dictionary<string, string> dicOnlineyKeyAndContent, int sysId)
        {
            // An empty or null list starts no thread and fires no events at all, not even
            // DownloadEnd.
            if (spwaitItemList != null && spwaitItemList.Count > 0)
            {
                _sysId = sysId;
                _pBarViewEntity = new ProgressBarViewEntity();
                // MaxValue 1 and CurValue 0 are placeholders until DownloadData knows the real
                // total.
                _pBarViewEntity.MaxValue = 1;
                _pBarViewEntity.CurValue = 0;
                _pBarViewEntity.SuccessCount = 0;
                _pBarViewEntity.FailCount = 0;
                _pBarViewEntity.ProgressInfo = "";
                _pBarViewEntity.TaskInfo = "正在初始化下载商品详情";
                FireDownloadItemInfoProgressChangedThreadSafe(_pBarViewEntity);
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
                foreach (Sp_waitDownloadItem waitItem in spwaitItemList)
                {
                    // Example: 10 items, 3 in state 1 and 2 in state 2 start the bar at CurValue 5
                    // of MaxValue 10, and only the other 5 are downloaded.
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

                foreach (Sp_waitDownloadItem waitItem in downloadList)
                {
                    bool isSuccess = false;
                    try
                    {
                        // An exception from one item counts as a failure for that item only, so
                        // the loop moves on to the next one.
                        isSuccess = DownloadSingleItem(waitItem);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("下载淘宝商品" + waitItem.Onlinekey + "详情出现异常", ex);
                    }
                    finally
                    {
                        // Runs even after an exception, so the stored state of every attempted
                        // item follows isSuccess; if this update throws, the outer catch ends the
                        // whole run.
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
                // DownloadEnd always fires, even when the run stopped early on an exception.
                FireDownloadEndThreadSafe(_pBarViewEntity);
            }
        }

        /// <summary>
        /// 处理一个商品：取商品信息和页面，找图片，保存商品和图片地址
        /// </summary>
        private bool DownloadSingleItem(Sp_waitDownloadItem waitItem)
        {
            ItemTaobaoPicEntity itemTaobaoPicEntity = new ItemTaobaoPicEntity();
            itemTaobaoPicEntity.MianPicList = new List<string>();
            itemTaobaoPicEntity.SellPicList = new List<string>();
            itemTaobaoPicEntity.PcDescPicList = new List<string>();
            itemTaobaoPicEntity.MobileDescPicList = new List<string>();

            string name = waitItem.Name;
            // May return null; the name then stays the waiting item's own Name, and the API main
            // picture is left out.
            Top.Api.Domain.Item item = GetTopItem(waitItem.Onlinekey);
            if (item != null)
            {
                name = item.Title;
                // The API picture goes in first, so it becomes index 1 of the main pictures;
                // AddPic drops the same URL when the page lists it again.
                AddPic(itemTaobaoPicEntity.MianPicList, item.PicUrl);
            }

            // Without a stored detail URL, a Taobao item URL is built from the online key; it is
            // also sent as the Referer for both page requests.
            string itemUrl = !string.IsNullOrEmpty(waitItem.Detailurl) ? waitItem.Detailurl : "https://item.taobao.com/item.htm?id=" + waitItem.Onlinekey;
            string content = GetContent(itemUrl, itemUrl);
            if (!string.IsNullOrEmpty(content))
            {
                // The page title is used only when neither the API nor the waiting item gave a
                // name; the site suffixes are removed from it.
                if (string.IsNullOrEmpty(name))
                {
                    Match titleMatch = Regex.Match(content, @"(?is)<title[^>]*>(?<title>.*?)</title>");
                    name = HttpUtility.HtmlDecode(titleMatch.Groups["title"].Value).Replace("-淘宝网", string.Empty).Replace("-tmall.com天猫", string.Empty).Trim();
                }
                // 主图："auctionImages" : ["//img.alicdn.com/…jpg", …]
                Match imagesMatch = Regex.Match(content, @"(?is)auctionImages""?\s*:\s*\[(?<images>[^\]]*)\]");
                // Runs on an empty string when auctionImages is not found, so it adds nothing.
                foreach (Match picMatch in Regex.Matches(imagesMatch.Groups["images"].Value, @"""(?<url>[^""]+)"""))
                {
                    AddPic(itemTaobaoPicEntity.MianPicList, picMatch.Groups["url"].Value);
                }
                // 颜色图：销售属性上的 background:url(//…jpg_30x30.jpg)
                foreach (Match picMatch in Regex.Matches(content, @"(?is)<li[^>]*data-value=[^>]*>\s*<a[^>]*background:\s*url\((?<url>[^)]+)\)"))
                {
                    AddPic(itemTaobaoPicEntity.SellPicList, Regex.Replace(picMatch.Groups["url"].Value, @"_\d+x\d+\.jpg$", string.Empty));
                }
                // 描述图：descUrl 指向的描述内容中的图片
                Match descMatch = Regex.Match(content, @"(?is)descUrl""?\s*:\s*(?:location\.protocol\s*===?\s*'http:'\s*\?\s*)?['""](?<url>[^'""]+)['""]");
                if (descMatch.Success)
                {
                    string descUrl = descMatch.Groups["url"].Value;
                    if (descUrl.StartsWith("//"))
                    {
                        descUrl = "http:" + descUrl;
                    }
                    string descContent = GetContent(descUrl, itemUrl);
                    // Also matches src values escaped inside script strings (src=\"…\"), because
                    // the optional backslash is skipped and the URL ends at a backslash.
                    foreach (Match picMatch in Regex.Matches(descContent ?? string.Empty, @"(?is)<img\b[^>]*?\bsrc\s*=\s*\\?[""']?(?<url>[^""'\s>\\]+)"))
                    {
                        AddPic(itemTaobaoPicEntity.PcDescPicList, picMatch.Groups["url"].Value);
                    }
                }
            }

            // An item with no pictures from any source fails and is never saved.
            if (itemTaobaoPicEntity.MianPicList.Count + itemTaobaoPicEntity.SellPicList.Count + itemTaobaoPicEntity.PcDescPicList.Count <= 0)
            {
                return false;
            }

            Sp_item spItem = new Sp_item();
            spItem.Name = name;
            spItem.Sysid = _sysId;
            spItem.Onlinekey = waitItem.Onlinekey;
            spItem.Detailurl = itemUrl;
            spItem.Showurl = itemUrl;
            spItem.Sszgusername = ToolBox.Common.CurrentLoginUser.UserName;
            // An id of zero or less means the insert failed, and no picture rows are written.
            int itemId = _dwonloadDetailPicDao.InsertSpItem(spItem);
            if (itemId <= 0)
            {
                return false;
            }
            // All types are collected into one list and saved in a single DAO call; picture types
            // the user has turned off add nothing, so an item can succeed with no picture rows.
            List<Sp_newpictures> spNewpictruesList = new List<Sp_newpictures>();
            GroupNewpictruesList(itemTaobaoPicEntity.MianPicList, spNewpictruesList, itemId, (int)PicTypeEnum.Main);
            GroupNewpictruesList(itemTaobaoPicEntity.PcDescPicList, spNewpictruesList, itemId, (int)PicTypeEnum.Content);
            GroupNewpictruesList(itemTaobaoPicEntity.MobileDescPicList, spNewpictruesList, itemId, (int)PicTypeEnum.Phone);
            GroupNewpictruesList(itemTaobaoPicEntity.SellPicList, spNewpictruesList, itemId, (int)PicTypeEnum.Color);
            _dwonloadDetailPicDao.InsertSpNewpictruesList(spNewpictruesList);
            return true;
        }

        /// <summary>
        /// 淘宝开放平台的商品信息，取不到时为null
        /// </summary>
        private Top.Api.Domain.Item GetTopItem(string onlineKey)
        {
            // A key that converts to zero or a negative number skips the API call.
            long numIid = DataConvert.ToLong(onlineKey);
            if (numIid <= 0)
            {
                return null;
            }
            ItemGetRequest request = new ItemGetRequest();
            // Only the id, title and main picture URL are requested, since nothing else is read
            // from the response.
            request.Fields = "num_iid,title,pic_url";
            request.NumIid = numIid;
            ItemGetResponse response = Client.Execute(request);
            if (response == null || response.IsError)
            {
                // Logs both error messages and carries on with the page data only.
                Log.WriteLog("调用淘宝API（ItemGetRequest）获取宝贝" + onlineKey + "失败：" + (response == null ? "null" : response.ErrMsg + response.SubErrMsg));
                return null;
            }
            return response.Item;
        }

        /// <summary>
        /// 取页面内容，取不到时为空
        /// </summary>
        private static string GetContent(string url, string referer)
        {
            try
            {
                // Pages are decoded as gb2312; a failed request returns an empty string, so
                // callers only need to check for empty content.
                return new CommonApiClient().Invoke(url, Encoding.GetEncoding("gb2312"), "GET", true, referer);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取页面" + url + "出错", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 加入图片地址（"//host/a.jpg" 补上 http:，不重复）
        /// </summary>
        private static void AddPic(IList<string> picList, string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            url = url.Trim().Trim('\'', '"');
            if (url.StartsWith("//"))
            {
                url = "http:" + url;
            }
            // Only http or https URLs are kept, with case ignored for the scheme; duplicates are
            // found by exact, case-sensitive string match.
            if (url.StartsWith("http", StringComparison.OrdinalIgnoreCase) && !picList.Contains(url))
            {
                picList.Add(url);
            }
        }

        /// <summary>
        /// 按抓取选项（SnatchOptions）加入这类图片，序号从1开始
        /// </summary>
        private void GroupNewpictruesList(IList<string> picList, IList<Sp_newpictures> spNewpictruesList, int itemId, int picType)
        {
            // A type the user has not enabled adds no rows, even when pictures were found for it.
            if (picList == null || picList.Count <= 0 || !IsSnatchPicType(picType))
            {
                return;
            }
            int i = 1;
            foreach (string pic in picList)
            {
                Sp_newpictures spNewpictrues = new Sp_newpictures();
                // Numbering restarts at 1 for each type, so main and color pictures each have
                // their own index 1.
                spNewpictrues.Picindex = i++;
                spNewpictrues.Itemid = itemId;
                spNewpictrues.Url = pic;
                spNewpictrues.PicType = picType;
                // 0 means the picture is still subject to size filtering;
                // EditPictureInfoService.CancelPicIsFilter changes it to 1.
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
            // Types 1 to 4 map to their own option keys; every other value uses TagsPic.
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
            // An option the user never set reads as "false", so that type is skipped.
            return DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", key, "false"));
        }
    }
}
