/*
 * Runs a download job end to end. StartDownload records the caller's synchronization context and
 * starts a worker thread. The worker builds the item list and calls DownloadOne for each item,
 * which asks the subclass's GetItem for the data, fetches the pictures and writes the rows.
 * Progress and the final counts go back through Raise. The stop flag and the captured context are
 * instance state, so a second StartDownload on the same instance resets both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// 下载商品详细信息：在后台线程中把待下载商品（sp_waitDownloadItem，来源平台为 SourceShop.Sysid；
    /// 给了 OnlineKeyList 时只下载这些商品）逐个取回，存入工具数据库的 sp_item、sp_itemContent、sp_pictures、sp_sysSort。
    /// 取不到的商品在待下载表中记下失败原因（请求失败 / 地址已失效）。各平台怎样取回一个商品由子类决定。
    /// 进度和结束事件在开始下载的线程（界面线程）上触发，没有同步上下文时在后台线程上触发。
    /// </summary>
    public abstract class DownloadDetailService : IDownloadDetailService
    {
        /// <summary>
        /// Volatile so the worker sees the write from StopDownload. It is only checked between
        /// items, so the item in progress still finishes and is saved.
        /// </summary>
        private volatile bool _stop;

        /// <summary>
        /// Captured in StartDownload. It is null when the job is started off a UI thread, and Raise
        /// then calls handlers on the worker thread.
        /// </summary>
        private SynchronizationContext _context;

        /// <summary>
        /// Read by Session for the database connection and by DownloadPicture for the folder name,
        /// so set it before starting.
        /// </summary>
        public string ToolCode { get; set; }

        public event ProgressChangedEventHandler DownloadItemInfoProgressChanged;

        public event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// 取回一个商品：返回商品（Sysid、Onlinekey、用户名由调用方填写）、详情、图片、类目（没有时为 null）、属性和销售属性（库存）；
        /// 商品不存在时返回 null；请求出错时抛出异常
        /// </summary>
        protected abstract Sp_item GetItem(Sp_waitDownloadItem waitItem, out Sp_itemContent content, out List<Sp_pictures> pictures, out Sp_sysSort sysSort, out List<Sp_property> properties, out List<Sp_sellProperty> sellProperties);

        public void StartDownload(DownloadItemInfoViewEntity viewEntity)
        {
            _stop = false;
            // Captured here, on the caller's thread, because SynchronizationContext.Current on the
            // new thread would be null.
            _context = SynchronizationContext.Current;
            Thread thread = new Thread(() => Download(viewEntity));
            thread.IsBackground = true;
            thread.Start();
        }

        public void StopDownload()
        {
            _stop = true;
        }

        private Session Session
        {
            get { return new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode)); }
        }

        private void Download(DownloadItemInfoViewEntity viewEntity)
        {
            DownloadEndViewEntity end = new DownloadEndViewEntity();
            try
            {
                Session session = Session;
                // A missing source shop gives sysId 0, which the default filter below matches only
                // against rows stored with Sysid 0.
                int sysId = viewEntity.SourceShop == null ? 0 : viewEntity.SourceShop.Sysid;
                IList<Sp_waitDownloadItem> waitItems = session.GetEntityListByWhere<Sp_waitDownloadItem>("renrafenUserName={0}", CurrentLoginUser.UserName);
                // With OnlineKeyList, each key keeps its order and takes its stored row, or a new
                // unsaved row with Id 0 when none is stored. For keys A and B where only A is
                // stored, this yields A's row and a new row for B. Without the list, only rows
                // with Downloadstate 0 for this system are taken.
                List<Sp_waitDownloadItem> items = viewEntity.OnlineKeyList != null
                    ? viewEntity.OnlineKeyList.Select(key => waitItems.FirstOrDefault(w => w.Onlinekey == key) ?? new Sp_waitDownloadItem { Onlinekey = key, Sysid = sysId, Sszgusername = CurrentLoginUser.UserName }).ToList()
                    : waitItems.Where(w => w.Downloadstate == 0 && w.Sysid == sysId).ToList();

                for (int i = 0; i < items.Count && !_stop; i++)
                {
                    Sp_waitDownloadItem waitItem = items[i];
                    string failMsg = DownloadOne(session, waitItem, sysId);
                    if (failMsg == null)
                    {
                        end.SuccessCount++;
                    }
                    else
                    {
                        end.FailCount++;
                        // Rows with Id 0 were never saved, so their failure is counted but not
                        // written back.
                        if (waitItem.Id > 0)
                        {
                            waitItem.Downloadfailmsg = failMsg;
                            waitItem.Modifytime = DateTime.Now;
                            session.UpdateByKey(waitItem);
                        }
                    }
                    // CurValue is one-based: with 4 items the third reports 3/4, and a failed item
                    // appends its reason to the text.
                    OnProgress(new ProgressBarViewEntity { MaxValue = items.Count, CurValue = i + 1, TaskInfo = waitItem.Onlinekey, ProgressInfo = "正在下载商品（" + (i + 1) + "/" + items.Count + "）" + (failMsg ?? string.Empty) });
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a database error inside DownloadOne, skips all
                // remaining items and is only logged.
                Log.WriteLog(ex);
            }
            // Raised outside the try, so listeners always learn that the job ended, along with the
            // success and fail counts reached.
            Raise(() =>
            {
                if (DownloadEnd != null)
                {
                    DownloadEnd(end);
                }
            });
        }

        /// <summary>
        /// 下载并保存一个商品；成功时返回 null，否则返回失败原因
        /// </summary>
        public string DownloadOne(Session session, Sp_waitDownloadItem waitItem, int sysId)
        {
            Sp_item item;
            Sp_itemContent content;
            List<Sp_pictures> pictures;
            Sp_sysSort sysSort;
            List<Sp_property> properties;
            List<Sp_sellProperty> sellProperties;
            try
            {
                // Any exception from the subclass is reported as a request failure, and nothing is
                // written for the item.
                item = GetItem(waitItem, out content, out pictures, out sysSort, out properties, out sellProperties);
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载商品" + waitItem.Onlinekey + "出错", ex);
                return "请求失败";
            }
            if (item == null)
            {
                return "地址已失效";
            }
            // A row's own system id wins; only rows with Sysid 0 fall back to the job's sysId.
            item.Sysid = waitItem.Sysid > 0 ? waitItem.Sysid : sysId;
            item.Onlinekey = waitItem.Onlinekey;
            item.Sszgusername = CurrentLoginUser.UserName;
            item.Crtdate = DateTime.Now;
            item.Modifydate = DateTime.Now;
            // 图片都下载到本地：转换、检测、上传和导出都读取图片的 Localpath
            foreach (Sp_pictures picture in pictures)
            {
                // Every picture is fetched before any row is written; a failed fetch leaves
                // Localpath empty, and Photo then falls back to the URL.
                picture.Localpath = DownloadPicture(picture.Url, ToolCode);
            }
            if (pictures.Count > 0)
            {
                item.Photo = string.IsNullOrEmpty(pictures[0].Localpath) ? pictures[0].Url : pictures[0].Localpath;
            }
            // Deleting by online key and user first means that downloading the same item again
            // replaces the earlier item row instead of adding a duplicate.
            session.DeleteByWhere<Sp_item>("onlinekey={0} and renrafenUserName={1}", item.Onlinekey, item.Sszgusername);
            session.Insert(item);
            content.Itemid = item.Id;
            content.Modifydate = DateTime.Now;
            session.Insert(content);
            if (sysSort != null)
            {
                sysSort.Itemid = item.Id;
                session.Insert(sysSort);
            }
            for (int i = 0; i < pictures.Count; i++)
            {
                pictures[i].Itemid = item.Id;
                // 序号按选择店铺一步（ChooseShopPresenter）的读法：淘宝、阿里巴巴的从0开始，其他平台的从1开始
                pictures[i].Picindex = item.Sysid == (int)SysIdEnum.Taobao || item.Sysid == (int)SysIdEnum.Alibaba ? i : i + 1;
                session.Insert(pictures[i]);
            }
            foreach (Sp_property property in properties)
            {
                property.Itemid = item.Id;
                session.Insert(property);
            }
            foreach (Sp_sellProperty sellProperty in sellProperties)
            {
                sellProperty.Itemid = item.Id;
                session.Insert(sellProperty);
            }
            return null;
        }

        /// <summary>
        /// 按待下载商品的地址建立一口价商品
        /// </summary>
        protected static Sp_item CreateItem(Sp_waitDownloadItem waitItem, string name)
        {
            Sp_item item = new Sp_item();
            item.Name = name;
            item.Detailurl = waitItem.Detailurl;
            item.Showurl = waitItem.Detailurl;
            item.Selltype = "b";
            item.Selltypename = "一口价";
            item.Validdate = "7";
            item.Onsell = "0";
            item.Del = 0;
            return item;
        }

        /// <summary>
        /// 加入一张图片（“//”开头的地址补上 http:）
        /// </summary>
        protected static void AddPicture(List<Sp_pictures> pictures, string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                pictures.Add(new Sp_pictures { Url = url.StartsWith("//") ? "http:" + url : url });
            }
        }
        /// <summary>
        /// 下载图片到 pic/工具编码 目录，返回相对程序目录的路径；失败时为空
        /// </summary>
        public static string DownloadPicture(string url, string toolCode)
        {
            try
            {
                // Each file gets a new GUID name, so files never overwrite each other. With tool
                // code "ab" the path is pic\AB\<32 hex digits>.jpg, and a null code drops that
                // folder level.
                string relativePath = Path.Combine("pic", (toolCode ?? string.Empty).ToUpper(), Guid.NewGuid().ToString("N") + ".jpg");
                string fileName = Path.Combine(AppConfig.CurrentDomainDirectory, relativePath);
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, fileName);
                }
                return relativePath;
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载图片" + url + "出错", ex);
                // Any failure, from a bad URL to a disk error, gives an empty string, so one
                // broken image does not fail the whole item.
                return string.Empty;
            }
        }

        private void OnProgress(ProgressBarViewEntity progress)
        {
            Raise(() =>
            {
                if (DownloadItemInfoProgressChanged != null)
                {
                    DownloadItemInfoProgressChanged(progress);
                }
            });
        }

        /// <summary>
        /// 在开始下载时的同步上下文上触发事件；没有上下文时直接在当前线程触发
        /// </summary>
        private void Raise(Action raise)
        {
            SynchronizationContext context = _context;
            if (context == null)
            {
                raise();
            }
            else
            {
                // Post queues the handler and returns at once, so the worker never waits for the
                // UI and events may arrive after the next item has begun.
                context.Post(state => raise(), null);
            }
        }
    }
}
