/*
 * Collects a list of shop items waiting to be downloaded and hands it on to the download step.
 * Items can come from a single product page, a whole result page, a whole shop, or an imported CSV
 * or tab-separated file. Each source first produces ProductInfo objects, by regex on the URL, by
 * the platform services, or by polling a cloud snatch task. Each ProductInfo then becomes an
 * Sp_waitDownloadItem row in _waitDownLoadList, but only when
 * _downloadItemService.GetHasWaitDownLoad is false for its item code and no row already has the
 * same Onlinekey. Start or OnReturn resets the operation steps and fills the view with the
 * remembered URLs from XMLUrl.xml beside the assembly, and OnNextStep saves the rows, starts the
 * download presenter and drops the view.
 */
using Renrafen.Tool.QrCode.IView;
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using System.Xml;
using System.Text.RegularExpressions;
using System.Reflection;
using Top.Api.Response;
using Top.Api.Request;
using Renrafen.Tool.ComModule.Commom;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json;

namespace Renrafen.Tool.QrCode.Presenter
{
    /// <summary>
    /// Implements both the choose-item presenter and the base presenter contract; the view can call
    /// back into this instance because the constructor sets the view's Presenter to it.
    /// </summary>
    public class ChooseItemPresenter : global::Renrafen.Tool.QrCode.IPresenter.IChooseItemPresenter, IPresenterBase
    {
        # region 连接业务实体

        /// <summary>
        /// Used to test whether an item code is already waiting, to save chosen rows in OnNextStep
        /// and to remove a row in DeleteWaitDownLoad.
        /// </summary>
        private ISpWaitDownloadItemService _downloadItemService = null;         //待下载商品Service

        private IChooseItemView _chooseItemView = null;      //View

        /// <summary>
        /// Working list shown in the grid. Every add path checks it with CheckExists by Onlinekey,
        /// and OnReturn replaces it with the caller's own list object.
        /// </summary>
        IList<Sp_waitDownloadItem> _waitDownLoadList = null;            //待下载商品List

        private IPaipaiShopService _paipaiShopService = null;            //拍拍店铺商品Serivce

        private ITaobaoService _taobaoService = null;              //淘宝店铺商品Serivce

        private IAlibabaService _alibabaService = null;            //阿里巴巴店铺商品Serivce

        private IQuaveZaShopService _quavezaService = null;              //有赞店铺商品Serivce

        private IWeidianShopService _weidianService = null;        //微店Serivce

        /// <summary>
        /// Cleared as a whole by ReStart and per online key by DeleteWaitDownLoad.
        /// </summary>
        private ISpItemService _spItemService = null;           //已下载商品Serivce

        /// <summary>
        /// Operation steps: Start and OnReturn clear them all, and StartWithProductInfo records
        /// one.
        /// </summary>
        private IOperateService _operateService = null;//操作步骤

        #endregion 连接业务实体

        /// <summary>
        /// Stays null until DownLoadPresenter is first read or a value is set through its setter.
        /// </summary>
        private IDownloadItemsPresrnter _downLoadPresenter;

        /// <summary>
        /// 构造函数 初始化对象
        /// </summary>
        public ChooseItemPresenter(ISpWaitDownloadItemService downloadItemService,
            IChooseItemView chooseItemView
            , IPaipaiShopService paipaiShopService
            , ITaobaoService taobaoSerivce
            , IAlibabaService alibabaService
            , IOperateService operateService
            , ISpItemService spItemService
            , IQuaveZaShopService quavezaShopService
            , IWeidianShopService weidianShopService)
        {

            //连接服务器实体

            this._downloadItemService = downloadItemService;
            // Each injected service is stamped with CommonData.ToolCode right after it is stored,
            // before any method of this presenter can call it; the same is done for every service
            // below.
            this._downloadItemService.ToolCode = CommonData.ToolCode;
            //连接视图对象

            this._chooseItemView = chooseItemView;

            // Links the view back to this presenter so the view can call into it; this has to
            // happen before the view raises any action.
            this._chooseItemView.Presenter = this;

            //初始化WaitDownLoadList

            this._waitDownLoadList = new List<Sp_waitDownloadItem>();

            this._paipaiShopService = paipaiShopService;     //Service
            this._paipaiShopService.ToolCode = CommonData.ToolCode;

            this._taobaoService = taobaoSerivce;   //taobao Service
            this._taobaoService.ToolCode = CommonData.ToolCode;

            this._alibabaService = alibabaService;  //alibaba Service
            this._alibabaService.ToolCode = CommonData.ToolCode;

            this._quavezaService = quavezaShopService;  //quaveza Service
            this._quavezaService.ToolCode = CommonData.ToolCode;

            this._weidianService = weidianShopService;  //weidian Service
            this._weidianService.ToolCode = CommonData.ToolCode;

            this._operateService = operateService;  //操作步骤
            this._operateService.ToolCode = CommonData.ToolCode;

            this._spItemService = spItemService;  //已下载商品Service
            this._spItemService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 是否显示店铺抓取菜单
        /// </summary>
        private bool _isShowSnatchShop = true;

        /// <summary>
        /// 根据昵称获取Shop对象的抓取地址。
        /// </summary>
        private string _homePageUrl = string.Empty;

        /// <summary>
        /// Snatch下载商品项窗体。
        /// </summary>
        public IDownloadItemsPresrnter DownLoadPresenter
        {
            get
            {
                // Resolved through ObjectGetter only on the first read; a value assigned through
                // the setter is kept and never replaced here.
                if (_downLoadPresenter == null)
                {
                    _downLoadPresenter = ObjectGetter.GetPresenter<IDownloadItemsPresrnter>();
                }
                return _downLoadPresenter;
            }
            set { _downLoadPresenter = value; }
        }

        /// <summary>
        /// 水印文件夹
        /// </summary>
        public string WaterPicPath
        {
            get
            {
                // Built fresh on each read and not created here. Example: with
                // AppConfig.CurrentDomainDirectory C:\App and tool code T1 the path is
                // C:\App\WaterPic\T1.
                return Path.Combine(AppConfig.CurrentDomainDirectory, "WaterPic", CommonData.ToolCode);
            }
        }

        /// <summary>
        /// Rows handed back through OnReturn, keyed by Onlinekey. OnNextStep skips these keys so
        /// they are not added to the download service a second time, and DeleteWaitDownLoad drops a
        /// key when its row is removed.
        /// </summary>
        private Dictionary<string, Sp_waitDownloadItem> _dic = new Dictionary<string, Sp_waitDownloadItem>();

        /// <summary>
        /// Read only by OnPayByLklb, which forwards it to the view when it is not empty.
        /// </summary>
        private string _serviceCode = string.Empty;

        #region IPresenterBase 成员
        /// <summary>
        /// 清空临时水印目录
        /// </summary>
        /// <param name="tempFolder"></param>
        private void ClearTempFolder(string tempFolder)
        {
            // Delete and re-create sit in separate try blocks, so a failed delete is logged and
            // the create is still attempted; the folder ends up present unless creation also
            // fails.
            try
            {
                if (Directory.Exists(tempFolder))
                {
                    DeleteFolder(tempFolder);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            try
            {
                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="directoryPath"></param>
        private void DeleteFolder(string directoryPath)
        {
            // Depth-first: files directly under the folder are deleted and subfolders are emptied
            // recursively, so Directory.Delete below is reached only for an empty folder. Any
            // exception inside propagates to the caller.
            foreach (string d in Directory.GetFileSystemEntries(directoryPath))
            {
                if (File.Exists(d))
                {
                    FileInfo fi = new FileInfo(d);

                    // File.Delete fails on read-only files, so every attribute is reset to Normal
                    // first. The test looks at the flags text, for example "ReadOnly, Archive".
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                    {
                        fi.Attributes = FileAttributes.Normal;
                    }

                    File.Delete(d);
                }
                else
                {
                    DeleteFolder(d);
                }
            }

            Directory.Delete(directoryPath);
        }

        /// <summary>
        /// 进入界面初始化
        /// </summary>
        public void Start()
        {
            // Order: steps cleared, watermark folder emptied, watermark flag reset to "false",
            // then the URL list is shown; the tips view comes last.
            ClearOperation();
            this.ClearTempFolder(this.WaterPicPath);
            #region 清空添加的替换项
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ThisIsWaterPic", CommonData.ToolCode, "false");
            #endregion

            string[] urls = GetUrls();
            _chooseItemView.ShowControl(urls, _isShowSnatchShop);

            string noShowTipView = ToolServer.ConfigData.GetUserConfig("AppConfig", "Snatch", "NoShowTipView", "false");
            // A missing setting defaults to "false", so the tips view keeps appearing until the
            // user config holds true.
            if (!(DataConvert.ToBoolean(noShowTipView)))
            {
                _chooseItemView.ShowTipsView();
            }
        }
        public void ShowUrls()
        {
            // Re-reads XMLUrl.xml, so a URL saved by OnNavigateNewUrl shows up after this call.
            string[] urls = GetUrls();
            _chooseItemView.ShowControl(urls, _isShowSnatchShop);
        }
        /// <summary>
        /// 获取URL
        /// </summary>
        /// <returns></returns>
        private string[] GetUrls()
        {
            // GetFile writes a default file first when none exists, and this call sits outside the
            // try below.
            string pathName = GetFile();
            try
            {
                XmlConfigUtil xml = new XmlConfigUtil(pathName);

                if (xml != null)
                {
                    string[] urls = xml.GetXmlConfigs("urlAddress");

                    return urls;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any read failure is logged and becomes a null array, which callers pass to the
                // view unchanged.
                Log.WriteLog(ex);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 动态单个抓取商品，后截取Name。
        /// </summary>
        /// <param name="linkInfo"></param>
        public void OnDownloadCurrentItem(LinkInfo linkInfo)
        {
            // An empty URL stops here with a message box and leaves the list and grid untouched.
            if (string.IsNullOrEmpty(linkInfo.LinkUrl))
            {
                XtraMessageBox.Show("进行此次操作，未获取到正确的商品页面地址！", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }

            // Tries each platform pattern in turn; null means no pattern matched, which the
            // message below reports as not being on a product page.
            ProductInfo productInfo = GetPrdInfo(linkInfo.LinkUrl, false);

            if (productInfo != null)
            {
                // GetProAndInsert adds to and returns the same list object, so this assignment
                // keeps _waitDownLoadList pointing at it.
                _waitDownLoadList = GetProAndInsert(productInfo, _waitDownLoadList, linkInfo);
            }
            else
            {
                XtraMessageBox.Show("进行此次操作，须进入具体的商品页面！", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }
            // The grid is rebound only when the list has rows.
            if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
            {
                _chooseItemView.BindGridView(_waitDownLoadList);
            }
        }

        /// <summary>
        /// 商品管理左击菜单抓取选中，或双击直接抓取。
        /// </summary>
        /// <param name="productInfo"></param>
        public void OnDownloadCurrentItem(ProductInfo productInfo)
        {
            // The product's own name and URL are wrapped into a LinkInfo so the shared
            // GetProAndInsert path, with its per-platform name trimming, can be reused.
            LinkInfo linkInfo = new LinkInfo();
            linkInfo.LinkUrl = productInfo.Url;
            linkInfo.LinkName = productInfo.Name;
            //获取当前页，单个商品，添加到withLoadList。
            if (productInfo != null)
            {
                _waitDownLoadList = GetProAndInsert(productInfo, _waitDownLoadList, linkInfo);
            }
            if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
            {
                _chooseItemView.BindGridView(_waitDownLoadList);
            }
        }

        /// <summary>
        /// 批量抓取当前页获者动态加载的下的所有商品
        /// </summary>
        /// <param name="dic"></param>
        public void OnDownLoadPageItems(Dictionary<string, ProductInfo> dic)
        {
            //获取当前页，多个商品，添加到withLoadList
            if (dic.Count > 0)
            {
                foreach (ProductInfo itemInfo in dic.Values)
                {
                    // An item already waiting in the service is skipped entirely; otherwise it is
                    // added only if no row in the list has the same Onlinekey. Example: two values
                    // with ItemCode 123 in one call produce one row.
                    if (!_downloadItemService.GetHasWaitDownLoad(itemInfo.ItemCode))
                    {
                        Sp_waitDownloadItem item = new Sp_waitDownloadItem();

                        item.Sysid = itemInfo.SysId;
                        item.Onlinekey = itemInfo.ItemCode;
                        item.Name = itemInfo.Name;
                        item.Detailurl = itemInfo.Url;
                        if (string.IsNullOrEmpty(item.Name))
                        {
                            item.Name = item.Detailurl;
                        }//如果抓取不到商品的名称，入库前设置商品名称为商品URL
                        // Time and owner are stamped when the row is listed; OnNextStep stamps the
                        // owner again before saving.
                        item.Modifytime = DateTime.Now;
                        item.Sszgusername = CurrentLoginUser.UserName;

                        if (!CheckExists(item, _waitDownLoadList))
                        {
                            _waitDownLoadList.Add(item);
                        }
                    }
                }

                if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
                {
                    _chooseItemView.BindGridView(_waitDownLoadList);
                }
            }
        }

        #region 抓取店铺商品

        /// <summary>
        /// 根据昵称获取Shop对象的抓取地址。
        /// </summary>
        /// <param name="nick"></param>
        /// <returns></returns>
        private string GetShopUrlByNick(string nick)
        {
            string shopUrl = string.Empty;
            if (!string.IsNullOrEmpty(nick))
            {
                ShopGetRequest spreq = new ShopGetRequest();
                // Several shop fields are requested, but only Sid is used here.
                spreq.Fields = "sid,cid,title,nick,desc,bulletin,pic_path,created,modified";
                spreq.Nick = nick.Trim();
                ShopGetResponse spres = ToolServer.Taobao.GetShop(spreq);
                if (spres != null && spres.Shop != null)
                {
                    long sid = spres.Shop.Sid;
                    shopUrl = "http://shop" + sid + ".taobao.com/search.htm?search=y&pageNum=" + 1 + "&viewType=list&searchAll=all&searchRange=all&orderType=price_asc";
                }
            }
            return shopUrl;
        }

        /// <summary>
        /// 淘宝获取商品。
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetTaobaoItems(params object[] parms)
        {
            // Starts as an empty list, so when the direct fetch is skipped the count test below is
            // false and the cloud task runs.
            IList<ProductInfo> items = new List<ProductInfo>();

            if (parms == null || parms.Length <= 0)
            {
                return null;
            }

            //明确地一个参数为昵称。
            string nick = DataConvert.ToString(parms[0]);
            // Argument positions are set by OnDownLoadShopItems: [0] nick, [1] the flag passed
            // there as isTmall, [2] optional category ids as List<string>.
            bool disCountPics = DataConvert.ToBoolean(parms[1]);

            //以备以后对类目进行抓取，此处可不用，无类目抓取提示信息。
            List<string> categoryIdList = null;
            if (parms.Length > 2)
            {
                // A value of another type becomes null through as and is handled like having no
                // categories.
                categoryIdList = parms[2] as List<string>;
            }

            List<long> categoryIdsLong = new List<long>();

            // When CloudShopCopy is true the direct service fetch is skipped and the shop is
            // fetched through the cloud task below.
            bool copyShop = DataConvert.ToBoolean(AppConfig.GetConfig("AppConfig", "Basic", "CloudShopCopy"));

            DateTime start = DateTime.Now;
            if (categoryIdList != null && categoryIdList.Count > 0)
            {
                foreach (string id in categoryIdList)
                {
                    // Category ids are converted one by one with DataConvert.ToLong, because the
                    // service overload takes longs.
                    categoryIdsLong.Add(DataConvert.ToLong(id));
                }
                if (!copyShop)
                {
                    items = _taobaoService.GetItems(nick, disCountPics, categoryIdsLong);
                }
            }
            else
            {
                if (!copyShop)
                {
                    items = _taobaoService.GetItems(nick, disCountPics);
                }
            }
            DateTime dtetiemDate = DateTime.Now;

            if (items != null && items.Count > 0)
            {
                return items;
            }
            else
            {
                TimeSpan ts = dtetiemDate - start;
                // The cloud fallback is skipped when the direct fetch already took more than 120
                // seconds. Example: a fetch that ran 150 s and found nothing returns its empty or
                // null result at once.
                if (ts.TotalSeconds > 120)
                {
                    return items;
                }

                if (categoryIdList == null)
                {
                    categoryIdList = new List<string>();
                }
                string[] categIds = null;
                if (categoryIdList.Count > 0)
                {
                    categIds = new string[categoryIdList.Count];
                    for (int i = 0; i < categoryIdList.Count; i++)
                    {
                        categIds[i] = categoryIdList[i];
                    }
                }
                else
                {
                    // With no categories, a single "0" is sent. GetQuaveZaItems and GetWeidianItems
                    // also treat a leading "0" as meaning the whole shop.
                    categIds = new string[1];
                    categIds[0] = "0";
                }

                // Submits the shop to the cloud snatcher, then blocks in WaitDownloadFinish until
                // the task ends or goes idle.
                int taskId = ToolServer.CloudSnatch.SubmitSnatchTask(1, CommonData.ToolCode, categIds, 1, nick, disCountPics ? 1 : 0);

                //等待任务抓取
                items = this.WaitDownloadFinish(taskId);

                return items;
            }
        }

        /// <summary>
        /// 等待云端抓取任务完成
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <returns></returns>
        private IList<ProductInfo> WaitDownloadFinish(int taskId)
        {
            IList<ProductInfo> productInfoList = new List<ProductInfo>();
            // A task id of 0 or below returns an empty list without polling.
            if (taskId <= 0) return productInfoList;

            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Idle timer, reset only when a poll returns unprocessed items. The 10-minute limit
            // below therefore counts from the start or from the last batch, not from the last
            // poll.
            DateTime lastOperDate = DateTime.Now;

            while (true)
            {
                bool isFinished = false;
                try
                {
                    #region 刷新商品下载状态
                    //刷新商品下载状态
                    int totalCount = 0, successCount = 0, failCount = 0, totalItemCount = 0;

                    // The finished flag is read before the items are fetched, so items delivered
                    // in the final poll are still collected in the same pass.
                    isFinished = ToolServer.CloudSnatch.SnatchTaskIsFinish(taskId, out totalCount, out successCount, out failCount, out totalItemCount);

                    #region 将及时下载改为批量下载，批量处理
                    //将及时下载改为批量下载，批量处理
                    IList<Snatch_item> itemList = ToolServer.CloudSnatch.GetItemNoOperate(taskId);
                    if (itemList != null && itemList.Count > 0)
                    {
                        lastOperDate = DateTime.Now;
                    }

                    // Each poll handles only items not yet marked operated. Results are merged
                    // into productInfoList, and dic de-duplicates by ItemCode across all polls.
                    IList<ProductInfo> prds = this.OperateSnatchItem(itemList);

                    if (prds != null && prds.Count > 0)
                    {
                        for (int j = 0; j < prds.Count; j++)
                        {
                            if (!dic.ContainsKey(prds[j].ItemCode))
                            {
                                dic[prds[j].ItemCode] = prds[j].ItemCode;
                                productInfoList.Add(prds[j]);
                            }
                        }
                    }

                    // Every fetched row is passed to SetItemHasOperate, including rows that
                    // OperateSnatchItem skipped or failed to parse, and only after its products
                    // were collected.
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        ToolServer.CloudSnatch.SetItemHasOperate(itemList[i].Id);
                    }
                    #endregion
                    #endregion
                }
                catch (Exception ex)
                {
                    // A failure in any step is logged and leaves isFinished false, so polling
                    // continues until the task reports finished or the idle limit is hit.
                    Log.WriteLog("刷新商品下载状态出现异常", ex);
                }
                if (isFinished)
                {
                    break;
                }

                if ((DateTime.Now - lastOperDate).TotalMinutes > 10)
                {
                    //超过10分钟未操作商品，自动退出
                    break;
                }

                // Waits 5 seconds between polls on the calling thread.
                System.Threading.Thread.Sleep(5000);
            }

            return productInfoList;
        }

        /// <summary>
        /// Turns cloud snatch rows into ProductInfo objects: each row's Resultcontent is unescaped,
        /// Base64-decoded and deserialized as a JSON list of products.
        /// </summary>
        private IList<ProductInfo> OperateSnatchItem(IList<Snatch_item> itemList)
        {
            IList<ProductInfo> productInfoList = new List<ProductInfo>();

            if (itemList == null || itemList.Count <= 0)
            {
                return productInfoList;
            }

            Dictionary<string, string> dic = new Dictionary<string, string>();
            IList<ProductInfo> productInfos = new List<ProductInfo>();

            JsonSerializer js = new JsonSerializer();
            for (int i = 0; i < itemList.Count; i++)
            {
                // A row is used only when it is not yet operated and both Snatchstate and
                // InitialStatus are nonzero; other rows are skipped without logging.
                if (itemList[i].Hasoperate != 1 && itemList[i].Snatchstate != 0 && itemList[i].InitialStatus != 0)
                {
                    try
                    {
                        List<ProductInfo> productList = null;
                        string productStr = string.Empty;
                        if (!string.IsNullOrEmpty(itemList[i].Resultcontent))
                        {
                            productStr = itemList[i].Resultcontent;

                            productStr = DecodeBase64String(productStr);

                            #region 反序列化productList对象
                            JsonReader jr = new JsonTextReader(new StringReader(productStr));
                            productList = js.Deserialize<List<ProductInfo>>(jr);
                            jr.Close();
                            #endregion
                        }

                        string errorMsg = string.Empty;
                        // An empty Resultcontent leaves productList null, which is logged and
                        // skipped in the same way as a failed parse.
                        if (productList == null)
                        {
                            errorMsg = "listResponse请求失败";
                            Log.WriteLog(errorMsg);
                            continue;
                        }
                        else
                        {
                            productInfos = productList;
                        }



                        // Products are de-duplicated by ItemCode within this batch; when a code
                        // repeats, the first occurrence is kept.
                        if (productInfos != null && productInfos.Count >= 0)
                        {
                            for (int j = 0; j < productInfos.Count; j++)
                            {
                                if (!dic.ContainsKey(productInfos[j].ItemCode))
                                {
                                    dic[productInfos[j].ItemCode] = productInfos[j].ItemCode;
                                    productInfoList.Add(productInfos[j]);
                                }
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        // A decode or JSON failure in one row is logged, and the loop moves on to
                        // the next row.
                        string errorMsg = "处理listResponse结果失败";
                        Log.WriteLog(errorMsg, ex);
                    }
                }
            }
            return productInfoList;
        }

        private string DecodeBase64String(string str)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            // Only three percent-escapes are undone before decoding. Example: YW%2Fb%3D%3D becomes
            // YW/b==.
            str = str.Replace("%3D", "=");
            str = str.Replace("%2F", "/");
            str = str.Replace("%2B", "+");
            str = Base64.FromBase64(str);

            return str;
        }

        /// <summary>
        /// 拍拍获取商品。
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetPaipaiItems(params object[] parms)
        {
            IList<ProductInfo> items = new List<ProductInfo>();
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }

            string nick = DataConvert.ToString(parms[0]);
            // The second argument may be a List<long> or a List<string>; strings are converted,
            // for example ["12","34"] becomes [12, 34]. If it is neither type, or an empty string
            // list, null is passed as the category list.
            if (parms.Length > 1)
            {
                List<long> categoryIdList = parms[1] as List<long>;
                List<string> categoryIdStrList = parms[1] as List<string>;
                if (categoryIdList == null && categoryIdStrList != null && categoryIdStrList.Count > 0)
                {
                    categoryIdList = new List<long>();
                    foreach (string id in categoryIdStrList)
                    {
                        categoryIdList.Add(DataConvert.ToLong(id));
                    }
                }
                items = _paipaiShopService.GetItems(nick, categoryIdList);
            }
            else
            {
                // Without a second argument the whole shop is fetched.
                items = _paipaiShopService.GetItems(nick);
            }
            return items;
        }

        /// <summary>
        /// 阿里巴巴获取商品。
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetAlibabaItems(params object[] parms)
        {
            IList<ProductInfo> items = new List<ProductInfo>();
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }

            // The home page URL is taken from the _homePageUrl field, which OnDownLoadShopItems
            // sets before it runs this method; any other caller gets whatever value the field last
            // held.
            string nick = DataConvert.ToString(parms[0]);
            List<string> categoryIdList = null;
            if (parms.Length > 1)
            {
                categoryIdList = parms[1] as List<string>;
            }

            if (categoryIdList != null && categoryIdList.Count > 0)
            {
                items = _alibabaService.GetItems(nick, categoryIdList, _homePageUrl);
            }
            else
            {
                items = _alibabaService.GetItems(nick, _homePageUrl);
            }

            return items;
        }

        /// <summary>
        /// 有赞商城获取商品。
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetQuaveZaItems(params object[] parms)
        {
            IList<ProductInfo> items = new List<ProductInfo>();

            string nick = DataConvert.ToString(parms[0]);

            List<string> categoryTitleList = null;
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }

            if (parms.Length > 1)
            {
                categoryTitleList = parms[1] as List<string>;
            }

            if (categoryTitleList != null && categoryTitleList.Count > 0)
            {
                // A first entry of "0" means the whole shop, and so does a missing or empty list;
                // otherwise the titles are passed on.
                if (categoryTitleList[0] == "0")
                {
                    items = _quavezaService.GetItems(nick);
                }
                else
                {
                    items = _quavezaService.GetItems(nick, categoryTitleList);
                }
            }
            else
            {
                items = _quavezaService.GetItems(nick);
            }

            return items;
        }

        /// <summary>
        /// 微店获取商品。
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetWeidianItems(params object[] parms)
        {
            IList<ProductInfo> items = new List<ProductInfo>();

            if (parms == null || parms.Length <= 0)
            {
                return null;
            }

            string nick = DataConvert.ToString(parms[0]);
            List<string> categoryTitleList = null;
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }

            if (parms.Length > 1)
            {
                categoryTitleList = parms[1] as List<string>;
            }

            if (categoryTitleList != null && categoryTitleList.Count > 0)
            {
                // Uses the same rules as GetQuaveZaItems: a leading "0" or no categories fetches
                // the whole shop.
                if (categoryTitleList[0] == "0")
                {
                    items = _weidianService.GetItems(nick);
                }
                else
                {
                    items = _weidianService.GetItems(nick, categoryTitleList);
                }
            }
            else
            {
                items = _weidianService.GetItems(nick);
            }

            return items;
        }

        /// <summary>
        /// 根据nick或者Url获取阿里店铺名称(店名)
        /// </summary>
        /// <param name="shopNameOrUrl"></param>
        /// <param name="_homePageUrl">抓取主页(在预览时方便查看)</param>
        /// <returns></returns>
        public object GetAlibabaShopName(string shopNameOrUrl, out string _homePageUrl)
        {
            // The out parameter shadows the _homePageUrl field; its value goes back to the caller
            // only and does not change the field.
            return _alibabaService.GetShopName(shopNameOrUrl, out _homePageUrl);
        }

        /// <summary>
        /// 根据NickName或者Url获取淘宝店铺名称
        /// </summary>
        /// <param name="shopNameOrUrl">$nick</param>
        /// <returns></returns>
        public string GetTaobaoShopName(string shopNameOrUrl)
        {
            // Passes the request straight to the Taobao service; nothing is cached here.
            return _taobaoService.GetShopName(shopNameOrUrl);
        }

        #endregion
        #region 检测抓取商品是否已经添加

        /// <summary>
        /// 检查入库是否重复。
        /// </summary>
        /// <param name="item"></param>
        /// <param name="waitDownLoadList"></param>
        /// <returns></returns>
        private bool CheckExists(Sp_waitDownloadItem item, IList<Sp_waitDownloadItem> waitDownLoadList)
        {
            // Linear scan by Onlinekey using ordinal, case-sensitive string equality, so adding n
            // items one by one costs on the order of n² comparisons.
            foreach (Sp_waitDownloadItem i in waitDownLoadList)
            {
                if (i.Onlinekey == item.Onlinekey)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 点击删除
        /// </summary>
        public void DeleteWaitDownLoad(string keys)
        {
            // Removes the first row whose Onlinekey equals keys. The same key is also deleted from
            // the wait-download service, from the downloaded items and from _dic.
            if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
            {
                foreach (Sp_waitDownloadItem item in _waitDownLoadList)
                {
                    if (item.Onlinekey == keys)
                    {
                        _waitDownLoadList.Remove(item);

                        //根据已抓取商品此商品，删除此商品。
                        this._downloadItemService.RealDetele(item.Onlinekey);
                        //抓取新品界面删除商品删除已抓取商品
                        this._spItemService.DeleteByOnlineKey(keys);
                        if (_dic.ContainsKey(keys))
                        {
                            _dic.Remove(keys);
                        }
                        // The break is required: on a List<T>, the foreach enumerator throws
                        // InvalidOperationException on its next step after Remove.
                        break;
                    }
                }
            }
        }

        private void GetPayMessage()
        {
        }

        /// <summary>
        /// 点击刷新
        /// </summary>
        public void RefGetPayMessage()
        {
            GetPayMessage();
        }

        public void OnPayByLklb()
        {
            if (!string.IsNullOrEmpty(_serviceCode))
            {
                _chooseItemView.PayByLklb(_serviceCode);
            }
        }

        /// <summary>
        /// 点击下一步
        /// </summary>
        public bool OnNextStep(IList<Sp_waitDownloadItem> itemList)
        {
            //添加商品
            if (itemList != null && itemList.Count > 0)
            {
                // Rows whose Onlinekey is in _dic came back through OnReturn and are not added
                // again. All other rows are stamped with the current user and the NoOperate state
                // and added to the download service.
                foreach (Sp_waitDownloadItem item in itemList)
                {
                    if (_dic != null)
                    {
                        if (!_dic.ContainsKey(item.Onlinekey))
                        {
                            item.Sszgusername = CurrentLoginUser.UserName;
                            item.Downloadstate = (int)SysEnumDownloadState.NoOperate;
                            _downloadItemService.Add(item);
                        }
                    }
                    else
                    {
                        item.Sszgusername = CurrentLoginUser.UserName;
                        item.Downloadstate = (int)SysEnumDownloadState.NoOperate;
                        _downloadItemService.Add(item);
                    }
                }
            }

            // Rows are saved before the download presenter starts. The view reference is then
            // dropped, and the method returns true on every path that completes.
            DownLoadPresenter.Start();
            _chooseItemView = null;

            return true;
        }

        /// <summary>
        /// 获取待抓取商品列表
        /// </summary>
        /// <param name="productInfo"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        private IList<Sp_waitDownloadItem> GetProAndInsert(ProductInfo productInfo, IList<Sp_waitDownloadItem> list, LinkInfo linkInfo)
        {
            // The list is returned unchanged when the product is null or the link has no name.
            if (productInfo != null && !string.IsNullOrEmpty(linkInfo.LinkName) && linkInfo != null)
            {
                string itemName = linkInfo.LinkName;
                // Names are trimmed by platform: Taobao names are cut at the last '-' and Paipai
                // names at the last '|'. Example: "Red shirt-Shop" becomes "Red shirt", while
                // "-Shop" stays as it is because the separator is at index 0.
                if (productInfo.SysId == (int)SysEnumSnatch.TB)
                {
                    if (itemName.LastIndexOf("-") > 0)
                    {
                        itemName = itemName.Substring(0, itemName.LastIndexOf("-"));
                    }
                }
                else if (productInfo.SysId == (int)SysEnumSnatch.PP)
                {
                    if (itemName.LastIndexOf("|") > 0)
                    {
                        itemName = itemName.Substring(0, itemName.LastIndexOf("|"));
                    }
                }
                // The trimmed name is written back into the caller's ProductInfo as well as used
                // for the new row.
                productInfo.Name = itemName;
                if (!_downloadItemService.GetHasWaitDownLoad(productInfo.ItemCode))
                {
                    Sp_waitDownloadItem item = new Sp_waitDownloadItem();

                    item.Sysid = productInfo.SysId;
                    item.Onlinekey = productInfo.ItemCode;
                    item.Name = productInfo.Name;
                    item.Detailurl = productInfo.Url;
                    item.Modifytime = DateTime.Now;
                    item.Sszgusername = CurrentLoginUser.UserName;

                    // The duplicate test uses _waitDownLoadList while the row is added to list;
                    // every caller in this class passes _waitDownLoadList as list, so both are the
                    // same object.
                    if (!CheckExists(item, _waitDownLoadList))
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 根据正则表达式获取商品信息
        /// </summary>
        /// <param name="url"></param>
        /// <param name="needCheckSpecificSuffix">是否需要检测特殊后缀</param>
        /// <returns></returns>
        public ProductInfo GetPrdInfo(string url, bool needCheckSpecificSuffix)
        {
            int sysId = 0;
            // The local sysId of 0 makes every platform pattern be tried; this overload does not
            // return the detected id.
            return GetPrdInfo(url, ref sysId, needCheckSpecificSuffix);
        }

        public ProductInfo GetPrdInfo(string url, ref int sysId, bool needCheckSpecificSuffix)
        {
            ProductInfo product = null;

            string pattern = string.Empty;

            // A sysId of 0 means any platform: the patterns are tried in the order Taobao, Paipai,
            // Alibaba, QuaveZa, and the first match wins. A specific sysId limits matching to that
            // platform.
            if (sysId == 0 || sysId == 1)
            {
                //淘宝URL规则
                pattern = ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "SnatchUrl", "");
                // An empty configured pattern falls back to the built-in pattern for the platform;
                // each platform below uses the same fallback.
                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = PublicParameter.taobaoPattern;
                }

                product = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (product != null)
                {
                    // Only a Taobao match writes the detected id back through sysId; the branches
                    // below set product.SysId alone.
                    sysId = (int)SysEnumSnatch.TB;
                    product.SysId = sysId;
                    return product;
                }
            }


            if (sysId == 0 || sysId == 2)
            {
                //拍拍URL规则
                pattern = pattern = ToolServer.ConfigData.GetSysConfig("AppConfig", "Paipai", "SnatchUrl", "");
                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = PublicParameter.paipaiPattern;
                }

                product = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (product != null)
                {
                    product.SysId = 2;
                    return product;
                }
            }
            

            if (sysId == 0 || sysId == 7)
            {
                //阿里URL规则
                pattern = pattern = ToolServer.ConfigData.GetSysConfig("AppConfig", "Alibaba", "SnatchUrl", "");
                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = PublicParameter.alibabaPattern;
                }

                product = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (product != null)
                {
                    product.SysId = 7;
                    return product;
                }
            }

            if (sysId == 0 || sysId == 22)
            {
                //有赞URL规则
                pattern = pattern = ToolServer.ConfigData.GetSysConfig("AppConfig", "QuaveZa", "SnatchUrl", "");
                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = PublicParameter.quavezaPatten;
                }

                product = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (product != null)
                {
                    product.SysId = 22;
                    return product;
                }
            }

            // Reached when no tried pattern matched, or when sysId is a value with no branch, such
            // as 3.
            return null;           
        }

        public ProductInfo GetPrdInfo(string url, string pattern, bool needCheckSpecificSuffix)
        {
            // Compiled on each call and matched case-insensitively. A named group itemCode becomes
            // ItemCode; for example id=(?<itemCode>\d+) on ...item.htm?id=123 gives 123. Without
            // that group the product is still returned, with ItemCode unset.
            Regex r = new Regex(pattern, RegexOptions.IgnoreCase);

            //根据正则表达式开始文本
            Match m = r.Match(url);

            if (m.Success)
            {
                //构造产品对象
                ProductInfo product = new ProductInfo();
                product.Url = url;
                if (m.Groups["itemCode"].Success)
                {
                    product.ItemCode = m.Groups["itemCode"].Value;
                }
                return product;
            }

            return null;
        }

        public System.Windows.Forms.UserControl ChooseItemView
        {
            // The as cast yields null if the view is not a UserControl, or once OnNextStep has
            // cleared it.
            get { return _chooseItemView as UserControl; }
        }

        /// <summary>
        /// 添加URL
        /// </summary>
        /// <param name="url"></param>
        public void OnNavigateNewUrl(string url)
        {
            //xml文件地址
            string xmlPath = GetFile();
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities named in the
            // file.
            xmldoc.XmlResolver = null;

            xmldoc.Load(xmlPath);

            XmlNodeList xnl = xmldoc.DocumentElement.ChildNodes;

            bool flag = false;

            if (xnl.Count > 0)
            {
                foreach (XmlNode xn in xnl)
                {
                    if (string.Compare(xn.InnerText, url, true) == 0)
                    {
                        flag = true;
                        break;
                    }
                }
            }

            if (!flag)
            {
                XmlNode root = xmldoc.SelectSingleNode("urlAddress");
                int xnlCount = root.ChildNodes.Count;

                // The file keeps at most ten URLs. Below ten, the new URL is appended; at ten, the
                // first and oldest child is removed before appending, so the count stays at ten.
                if (xnlCount < 10)
                {
                    XmlElement db = xmldoc.CreateElement("option");
                    db.InnerText = url;
                    root.AppendChild(db);
                    xmldoc.Save(xmlPath);
                    return;
                }
                else
                {
                    XmlNode xnodeFirst = root.ChildNodes[0];
                    root.RemoveChild(xnodeFirst);

                    XmlElement db = xmldoc.CreateElement("option");
                    db.InnerText = url;
                    root.AppendChild(db);
                    xmldoc.Save(xmlPath);
                }
            }
        }

        /// <summary>
        /// 清空最后一步。
        /// </summary>
        private void ClearOperation()
        {
            _operateService.ClearAllStep();
        }

        /// <summary>
        /// 获取XML文件
        /// </summary>
        /// <returns></returns>
        private string GetFile()
        {
            string basePath = GetCurrentDomainDirectory();
            // Example: an assembly folder C:\App gives C:\App\XMLUrl.xml, because
            // GetCurrentDomainDirectory already ends in a separator.
            string pathName = basePath + "XMLUrl.xml";

            // A missing file is created with a urlAddress root and two option entries, the same
            // layout that OnNavigateNewUrl edits and GetUrls reads.
            if (!File.Exists(pathName))
            {
                XmlDocument xmldoc = new XmlDocument();

                XmlElement root = xmldoc.CreateElement("urlAddress");
                xmldoc.AppendChild(root);

                XmlElement db1 = xmldoc.CreateElement("option");
                db1.InnerText = "http://www.taobao.com";
                root.AppendChild(db1);

                XmlElement db2 = xmldoc.CreateElement("option");
                db2.InnerText = "http://www.paipai.com";
                root.AppendChild(db2);

                xmldoc.Save(basePath + "XMLUrl.xml");
            }
            return pathName;
        }

        /// <summary>
        /// 获取路径
        /// </summary>
        /// <returns></returns>
        private string GetCurrentDomainDirectory()
        {
            // Uses the folder of the running assembly, not the working directory. A trailing
            // separator is added so file names can be joined directly.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString())) { path += Path.DirectorySeparatorChar; }

            return path;
        }

        #region 功能：商品管理获取数据保留原来状态，方便编辑或新品此处显示处理完成后数据

        public void OnReturn(IList<Sp_waitDownloadItem> waitDownLoadItemList)
        {
            // The caller's list object becomes the working list itself, so later adds and deletes
            // change that same object.
            _waitDownLoadList = waitDownLoadItemList;

            foreach (Sp_waitDownloadItem item in waitDownLoadItemList)
            {
                // Assigning through the indexer keeps the last row when two rows share an
                // Onlinekey, where Add would throw.
                _dic[item.Onlinekey] = item;
            }
            ClearOperation();

            string[] urls = GetUrls();
            // Unlike Start, this leaves the watermark folder and the tips view alone; the view
            // receives the returned rows along with the URLs.
            _chooseItemView.ShowControl(urls, waitDownLoadItemList, _isShowSnatchShop);
        }

        #endregion

        /// <summary>
        /// 批量抓取店铺商品
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="sysId"></param>
        public void OnDownLoadShopItems(string nick, int sysId, bool isTmall, List<string> categoryIdList, string _homePageUrl)
        {
            // Must be set before the switch, because GetAlibabaItems reads this field rather than
            // a parameter.
            this._homePageUrl = _homePageUrl;
            IList<ProductInfo> productInfoList = new List<ProductInfo>();
            if (!string.IsNullOrEmpty(nick))
            {
                switch (sysId)
                {
                    case (int)SysEnumSnatch.TB:
                        {
                            string excTitle = "获取淘宝店铺商品";
                            // Arguments reach the worker as params object[] in this order, so
                            // isTmall lands in parms[1], which GetTaobaoItems reads as its
                            // discount-pictures flag. The as cast turns a null or non-list result
                            // into null, which skips the loop below.
                            productInfoList = ExcuteUseProgessBar.Excute(excTitle, new ExcuteDelegate(GetTaobaoItems), nick, isTmall, categoryIdList) as IList<ProductInfo>;
                            break;
                        }
                    case (int)SysEnumSnatch.PP:
                        {
                            string excTitle = "获取拍拍店铺商品";
                            // A List<string> is passed here; GetPaipaiItems converts it to
                            // List<long>.
                            productInfoList = ExcuteUseProgessBar.Excute(excTitle, new ExcuteDelegate(GetPaipaiItems), nick, categoryIdList) as IList<ProductInfo>;
                            break;
                        }
                    case (int)SysEnumSnatch.ALI:
                        {
                            string excTitle = "获取阿里巴巴店铺商品";
                            productInfoList = ExcuteUseProgessBar.Excute(excTitle, new ExcuteDelegate(GetAlibabaItems), nick, categoryIdList) as IList<ProductInfo>;
                            break;
                        }
                    case (int)SysEnumSnatch.YZ:
                        {
                            string excTitle = "获取有赞店铺商品";
                            productInfoList = ExcuteUseProgessBar.Excute(excTitle, new ExcuteDelegate(GetQuaveZaItems), nick, categoryIdList) as IList<ProductInfo>;
                            break;
                        }
                    // Any other id fetches nothing; the list is rebound as it stands if it has
                    // rows.
                    default:
                        break;
                }
            }
            if (productInfoList != null)
            {
                for (int i = 0; i < productInfoList.Count; i++)
                {
                    // Uses the same two-level filter as the other add paths: skipped when the
                    // service already has the code waiting, and added only when no list row shares
                    // its Onlinekey.
                    if (!_downloadItemService.GetHasWaitDownLoad(productInfoList[i].ItemCode))
                    {
                        Sp_waitDownloadItem item = new Sp_waitDownloadItem();
                        item.Sysid = productInfoList[i].SysId;
                        item.Onlinekey = productInfoList[i].ItemCode;
                        item.Name = productInfoList[i].Name;
                        item.Detailurl = productInfoList[i].Url;
                        item.Modifytime = DateTime.Now;
                        item.Sszgusername = CurrentLoginUser.UserName;

                        if (!CheckExists(item, _waitDownLoadList))
                        {
                            _waitDownLoadList.Add(item);
                        }
                    }
                }
            }
            if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
            {
                _chooseItemView.BindGridView(_waitDownLoadList);
            }
        }

        /// <summary>
        /// 重新抓取商品
        /// </summary>
        public void ReStart()
        {
            // Downloaded items are cleared before Start resets the steps, the watermark folder and
            // the URL list.
            _spItemService.ClearAll();

            Start();    //重新开始.
        }

        /// <summary>
        /// 导出为TXT文件。
        /// </summary>
        /// <param name="filePathAndName"></param>
        /// <param name="listLinkInfo"></param>
        public void Export(string filePathAndName, List<LinkInfo> listLinkInfo)
        {
            if (string.IsNullOrEmpty(filePathAndName) || listLinkInfo == null || listLinkInfo.Count <= 0)
            {
                return;
            }
            // new UnicodeEncoding() writes UTF-16 little-endian with a byte order mark, and false
            // overwrites any existing file. Each line is a name, a tab and a URL, starting with
            // the header row that Import requires, so an exported file can be read back through
            // the tab-delimiter fallback.
            StreamWriter writer = new StreamWriter(filePathAndName, false, new UnicodeEncoding());

            List<LinkInfo> listLinkInfoTitle = listLinkInfo;
            LinkInfo linkInfoTitle = new LinkInfo();
            linkInfoTitle.LinkName = "商品名称";
            linkInfoTitle.LinkUrl = "商品链接";
            listLinkInfoTitle.Insert(0, linkInfoTitle);
            foreach (LinkInfo linkinfo in listLinkInfoTitle)
            {

                writer.WriteLine(linkinfo.LinkName + "\t" + linkinfo.LinkUrl);
            }
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// 单个县导入CSV文件。
        /// </summary>
        /// <param name="filePathAndName"></param>
        public List<LinkInfo> Import(string filePathAndName, out string errorMsg)
        {
            errorMsg = string.Empty;
            // A missing file returns null with errorMsg left empty, so callers must check the
            // result for null, not only the message.
            if (string.IsNullOrEmpty(filePathAndName) || !File.Exists(filePathAndName))
            {
                return null;
            }

            List<Dictionary<string, string>> dicList = ConvertFileToDic(filePathAndName, out errorMsg);
            if (!string.IsNullOrEmpty(errorMsg))
            {
                return null;
            }

            if (dicList == null || dicList.Count <= 0)
            {
                errorMsg = "请选择正确的商品抓取地址Csv文件。";
                return null;
            }
            // Only the first row is required to have exactly the two header keys; in later rows a
            // missing name falls back to the URL.
            if (dicList[0].Count != 2 || !dicList[0].ContainsKey("商品名称") || !dicList[0].ContainsKey("商品链接"))
            {
                errorMsg = "请选择正确的商品抓取地址Csv文件。";
                return null;
            }
            List<LinkInfo> listLinkInfo = new List<LinkInfo>();
            LinkInfo linkInfo = new LinkInfo();
            foreach (Dictionary<string, string> dic in dicList)
            {
                linkInfo = new LinkInfo();
                linkInfo.LinkUrl = dic.ContainsKey("商品链接") ? dic["商品链接"] : string.Empty;
                linkInfo.LinkName = dic.ContainsKey("商品名称") ? dic["商品名称"] : linkInfo.LinkUrl;
                listLinkInfo.Add(linkInfo);
            }
            return listLinkInfo;
        }

        /// <summary>
        /// 获取文件编码，防止读取文件时乱码
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private Encoding GetFileEncoding(string fileName)
        {
            Encoding fileEncoding;
            string fileEncodeName = string.Empty;
            if (!string.IsNullOrEmpty(fileName))
            {
                TxtFileEncoding cc = new TxtFileEncoding();
                // The detected encoding is looked up again by its BodyName; with no file name,
                // Encoding.Default is used.
                Encoding ef = cc.GetEncoding(fileName);
                fileEncodeName = ef.BodyName.ToString();
            }
            if (!string.IsNullOrEmpty(fileEncodeName))
            {
                fileEncoding = Encoding.GetEncoding(fileEncodeName);
            }
            else
            {
                fileEncoding = Encoding.Default;
            }
            return fileEncoding;
        }

        /// <summary>
        /// 把商品信息文件转换为指定的字典集合(可能引起异常，所以在外面需要做异常处理)
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private List<Dictionary<string, string>> ConvertFileToDic(string fileName, out string errorMsg)
        {
            Encoding fileEncoding = GetFileEncoding(fileName);
            List<Dictionary<string, string>> ret = new List<Dictionary<string, string>>();
            //先按照自动识别的编码来处理.如果有数据才能去处理.否则需要遍历所有编码处理一次
            ret = GetFileToDic(fileName, out errorMsg, fileEncoding);
            if (ret == null || ret.Count <= 0)
            {
                // A second pass as UTF-8 runs when the detected encoding gave no rows or failed,
                // and its errorMsg replaces the first one.
                fileEncoding = Encoding.UTF8;
                ret = GetFileToDic(fileName, out errorMsg, fileEncoding);
            }
            return ret;
        }

        /// <summary>
        /// 将文件转成Dic
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private List<Dictionary<string, string>> GetFileToDic(string fileName, out string errorMsg, Encoding fileEncoding)
        {
            List<Dictionary<string, string>> ret = new List<Dictionary<string, string>>();
            errorMsg = string.Empty;
            // suffix is always ',', so each fallback below that flips it switches to tab.
            char suffix = ',';
            CsvReader csv = null;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fileName, fileEncoding);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                errorMsg = "您已经打开了该文件，请先关闭，再导入。";
                return null;
            }
            try
            {
                // true makes the first record the header row, and ReplaceByEmpty fills missing
                // fields in short rows with empty strings.
                using (csv = new CsvReader(sr, true, suffix))
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                    int fieldCount = 0;
                    try
                    {
                        // Reading FieldCount parses the header; if that throws, the file is
                        // reopened and read with a tab delimiter.
                        fieldCount = csv.FieldCount;
                    }
                    catch (Exception)
                    {
                        if (sr != null) { sr.Close(); sr.Dispose(); sr = null; }
                        sr = new StreamReader(fileName, fileEncoding);
                        if (csv != null) { csv.Dispose(); }
                        csv = new CsvReader(sr, true, suffix == '\t' ? ',' : '\t');
                        fieldCount = csv.FieldCount;
                    }
                    //逗号为分隔符无效时，使用tab键为分隔符以便适配不同格式的情况
                    if (csv.FieldCount <= 1)
                    {
                        // Example: a tab-separated export read with ',' yields one field, so the
                        // file is reopened with tab and yields two. If tab also gives one field,
                        // the file is read with ',' again.
                        if (sr != null) { sr.Close(); sr.Dispose(); sr = null; }
                        sr = new StreamReader(fileName, fileEncoding);
                        if (csv != null) { csv.Dispose(); }
                        csv = new CsvReader(sr, true, suffix == '\t' ? ',' : '\t');
                        fieldCount = csv.FieldCount;
                        if (fieldCount <= 1)
                        {
                            if (sr != null) { sr.Close(); sr.Dispose(); sr = null; }
                            sr = new StreamReader(fileName, fileEncoding);
                            if (csv != null) { csv.Dispose(); }
                            csv = new CsvReader(sr, true, ',');
                            fieldCount = csv.FieldCount;
                        }
                    }
                    string[] headers = csv.GetFieldHeaders();
                    // The headers must be exactly 商品名称 followed by 商品链接; any other header row
                    // makes this pass return no rows.
                    if (headers.Length == 2 && headers[0].Equals("商品名称") && headers[1].Equals("商品链接"))
                    {
                        while (csv.ReadNextRecord())
                        {
                            Dictionary<string, string> _cells = new Dictionary<string, string>();
                            try
                            {
                                for (int i = 0; i < headers.Length; i++)
                                {
                                    // Each record becomes a dictionary keyed by header name; a row
                                    // that throws while being read is logged and skipped.
                                    _cells[headers[i]] = csv[i];
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex);
                                continue;
                            }
                            ret.Add(_cells);
                        }
                    }
                }
                // If this pass gave no usable rows, the file is parsed once more with a plain
                // comma delimiter and the same header check. In that pass a bad row is not caught
                // on its own, so it ends the import through the outer catch.
                if (ret.Count == 0 || ret[0].Count == 1)
                {
                    ret.Clear();
                    if (sr != null) { sr.Close(); sr.Dispose(); sr = null; }
                    sr = new StreamReader(fileName, fileEncoding);
                    if (csv != null) { csv.Dispose(); }
                    using (csv = new CsvReader(sr, true, ','))
                    {
                        csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                        int fieldCount = csv.FieldCount;
                        string[] headers = csv.GetFieldHeaders();
                        if (headers.Length == 2 && headers[0].Equals("商品名称") && headers[1].Equals("商品链接"))
                        {
                            while (csv.ReadNextRecord())
                            {
                                Dictionary<string, string> _cells = new Dictionary<string, string>();
                                for (int i = 0; i < headers.Length; i++)
                                {
                                    _cells[headers[i]] = csv[i];
                                }
                                ret.Add(_cells);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("导入抓取商品数据包出错", ex);
                // Any failure makes the result null, which ConvertFileToDic treats as empty and
                // retries as UTF-8.
                ret = null;
            }
            finally
            {
                // The reader and stream are disposed here on every path, including those reopened
                // inside the fallbacks.
                if (csv != null)
                {
                    csv.Dispose();
                }
                if (sr != null) { sr.Close(); sr.Dispose(); sr = null; }
            }

            return ret;
        }

        /// <summary>
        /// 促销价抓取需要订购专业版。
        /// </summary>
        /// <returns></returns>
        public bool NeedOrderHighVer()
        {
            // Asks ToolServer whether the promotion-price feature needs the Pro edition for this
            // tool; the answer is returned as is.
            return ToolServer.RenrafenData.NeedOrderHighVer(CommonData.ToolCode, "抓取促销价格", (int)SysEnumUserServinceEdition.Pro, "专业版", true);
        }

        public void StartWithProductInfo(List<ProductInfo> proList)
        {
            // The last recorded step is reused when one exists; otherwise a new one is stamped
            // with the time and the user. Either way its Option becomes IsGetName before AddStep.
            OperationData operat = _operateService.GetLastStep();

            if (operat == null)
            {
                operat = new OperationData();
                operat.ModifyTime = DateTime.Now;
                operat.RenrafenUserName = CurrentLoginUser.UserName;
            }
            operat.Option = (int)SysEnumOpration.IsGetName;

            _operateService.AddStep(operat);
            if (proList != null)
            {
                for (int i = 0; i < proList.Count; i++)
                {
                    if (!_downloadItemService.GetHasWaitDownLoad(proList[i].ItemCode))
                    {
                        Sp_waitDownloadItem item = new Sp_waitDownloadItem();
                        item.Sysid = proList[i].SysId;
                        item.Onlinekey = proList[i].ItemCode;
                        item.Name = proList[i].Name;
                        // Unlike the other add paths, rows built here already carry the NoOperate
                        // state.
                        item.Downloadstate = (int)SysEnumDownloadState.NoOperate;
                        item.Detailurl = proList[i].Url;
                        item.Modifytime = DateTime.Now;
                        item.Sszgusername = CurrentLoginUser.UserName;

                        if (!CheckExists(item, _waitDownLoadList))
                        {
                            _waitDownLoadList.Add(item);
                        }
                    }
                }
            }
            // The grid is rebound even when the list is empty, unlike the other add paths.
            _chooseItemView.BindGridView(_waitDownLoadList);
        }
    }
}
