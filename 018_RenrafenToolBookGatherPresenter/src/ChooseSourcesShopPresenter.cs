/*
 * Runs the source-selection step of a book-gathering tool. When the step opens it clears stored
 * data, and it then collects book candidates in one of several ways before passing control to the
 * next presenter. Rows can come from an Excel sheet (Import reading through GetExcelDataList),
 * from pasted product URLs (UrlGather), from pasted activity pages (GatherDDActiUrl), or from a
 * search built from saved condition settings (ConditionGather). ConditionGather either parses
 * results itself through DDGather, or builds a URL, fetches the page and hands it to
 * GetPlatformBookInfo or GetSpGathemList. The fields _dicSysidAndSysInfo and _sysName are shared
 * state: the gather methods fill the platform cache lazily and must set _sysName before the page
 * parsers read it. OnNextStep then routes to DownloadSetPresenter or ChooseItemPresenter,
 * depending on the saved IsGather mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.ComModule.CommOperate;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.Common;
using System.Data.OleDb;
using Renrafen.ToolBox.Tool;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System.Net;
using System.Text.RegularExpressions;
using System.Data;
using System.Web;

namespace Renrafen.Tool.BookGather.Presenter
{
    /// <summary>
    /// Implements both presenter interfaces. The services and the view arrive through the
    /// constructor, while the three collaborating presenters are fetched only when first used.
    /// </summary>
    public class ChooseSourcesShopPresenter : IChooseSourcesShopPresenter, IPresenterBase
    {
        /// <summary>
        /// Most saves, counts and clears below go through this service, including Import's inserts
        /// and the gather messages written by UrlGather.
        /// </summary>
        private IChooseSourcesShopService _chooseSourcesShopService = null;
        private IChooseSourcesShopView _chooseSourcesShopView = null;
        private IShopCopyCommonService _shopCopyCommonService = null;
        /// <summary>
        /// Used only by UrlGather, which queues the extracted download rows through it.
        /// </summary>
        private IChooseItemService _chooseItemService = null;
        /// <summary>
        /// Backing fields for the three lazily resolved presenter properties below. They stay null
        /// until a property is first read.
        /// </summary>
        private IDownloadSetPresenter _downloadSetPresenter = null;
        private IChooseItemPresenter _chooseItemPresenter = null;
        private IGatheSourceSetPresenter _gatheSourceSetPresenter = null;
        /// <summary>
        /// Callback signature that OnSourceReset hands to GatheSourceSetPresenter.Start.
        /// RefreshSourceOrder matches it.
        /// </summary>
        delegate void OnSourceSetFromClosed();
        /// <summary>
        /// Code of the platform last resolved through _dicSysidAndSysInfo. UrlGather and
        /// ConditionGather set it, and GetPlatformBookInfo and GetSpGathemList read it. When a
        /// lookup finds no entry, it keeps the code from the previous successful lookup.
        /// </summary>
        string _sysName = string.Empty;
        /// <summary>
        /// Platform info keyed by Id. It stays empty until GetDicSysidAndSysInfo first loads it,
        /// and later lookups reuse the loaded entries.
        /// </summary>
        Dictionary<int, Sys_sysInfo> _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
        /// <summary>
        /// Stores the injected services and view, then registers this presenter on the view so the
        /// view can call back into it. No other presenter is created here.
        /// </summary>
        public ChooseSourcesShopPresenter(IChooseSourcesShopService chooseSourcesShopService, IChooseSourcesShopView chooseSourcesShopView
            , IShopCopyCommonService shopCopyCommonService, IChooseItemService chooseItemService)
        {
            this._shopCopyCommonService = shopCopyCommonService;
            this._chooseItemService = chooseItemService;
            this._chooseSourcesShopService = chooseSourcesShopService;
            this._chooseSourcesShopView = chooseSourcesShopView;
            this._chooseSourcesShopView.ChooseSourcesShopPresenter = this;
        }
        /// <summary>
        /// Resolved through ObjectGetter on first access and cached in the field, so every later
        /// read returns the same instance. ChooseItemPresenter and GatheSourceSetPresenter below
        /// follow the same pattern.
        /// </summary>
        public IDownloadSetPresenter DownloadSetPresenter
        {
            get
            {
                if (_downloadSetPresenter == null)
                {
                    this._downloadSetPresenter = ObjectGetter.GetPresenter<IDownloadSetPresenter>();
                }
                return _downloadSetPresenter;
            }
        }

        public IChooseItemPresenter ChooseItemPresenter
        {
            get
            {
                if (_chooseItemPresenter == null)
                {
                    this._chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemPresenter;
            }
        }

        public IGatheSourceSetPresenter GatheSourceSetPresenter
        {
            get
            {
                if (_gatheSourceSetPresenter == null)
                {
                    this._gatheSourceSetPresenter = ObjectGetter.GetPresenter<IGatheSourceSetPresenter>();
                }
                return _gatheSourceSetPresenter;
            }
        }

        /// <summary>
        /// Rebuilt on every read by plain concatenation. For example, an app directory "D:\app\"
        /// and tool code "X" give "D:\app\WaterPic\X"; no separator is added after the app
        /// directory.
        /// </summary>
        public string WaterPicPath
        {
            get
            {
                return AppConfig.CurrentDomainDirectory + @"WaterPic\" + CommonData.ToolCode;
            }
        }

        public void Start()
        {
            // Records this step as the current operation before any data is cleared.
            _shopCopyCommonService.UpdateOperation(Renrafen.Tool.ComModule.CommOperate.DbEntity.StepEnum.ChooseSourcesShopStep);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ThisIsWaterPic", CommonData.ToolCode, "false");//解决图片采集二次加入水印

            // An empty IsGather setting selects ClearAllData(true), and any other value selects
            // ClearAllData(false). What the flag changes is decided inside the service.
            string isGather = ToolServer.ConfigData.GetUserConfig("AppConfig", "BookGather", "IsGather", "");
            if (string.IsNullOrEmpty(isGather))
            {
                _chooseSourcesShopService.ClearAllData(true);
            }
            else
            {
                _chooseSourcesShopService.ClearAllData(false);
            }
            // The photo folder for this tool code is cleared after the data, and the view is shown
            // last, so it opens on storage that has already been reset.
            _chooseSourcesShopService.ClearPhotoFolder(CommonData.ToolCode);
            _chooseSourcesShopView.ShowView();
        }

        /// <summary>
        /// 平台重排序
        /// </summary>
        public void OnSourceReset()
        {

            // RefreshSourceOrder is wrapped as a callback and handed to the source-order
            // presenter, which decides when to invoke it. The order label is not refreshed
            // directly here.
            OnSourceSetFromClosed delSetSourceClosed = new OnSourceSetFromClosed(RefreshSourceOrder);
            GatheSourceSetPresenter.Start(delSetSourceClosed);
        }

        /// <summary>
        /// 刷新 “采集平台顺序：”
        /// </summary>
        public void RefreshSourceOrder()
        {
            // IsSetUserGatherInfo is called before the list is read. The label is built from
            // "index name" pairs followed by commas. For example, entries (1, A) and (2, B) give
            // "1 A,2 B,", which is trimmed to "1 A,2 B" and then prefixed with the label text. An
            // empty list leaves only the prefix.
            GatheSourceSetPresenter.IsSetUserGatherInfo();
            IList<Sp_gatherSourceSet> listSpGatherSourceSet = GatheSourceSetPresenter.GetUserGatherSetInfo();
            string strSourceOrder = "";
            foreach (Sp_gatherSourceSet item in listSpGatherSourceSet)
            {
                strSourceOrder += item.Sysindex + " " + item.SysName + ",";
            }
            strSourceOrder = strSourceOrder.TrimEnd(new char[1] { ',' });
            strSourceOrder = "采集平台顺序：" + strSourceOrder;
            _chooseSourcesShopView.RefreshSourceOrder(strSourceOrder);
        }

        /// <summary>
        /// 重新创建key文件夹
        /// </summary>
        /// <param name="tempFolder"></param>
        private void ClearTempFolder(string tempFolder)
        {
            // Deletion and re-creation are guarded separately, so a failed delete is only logged
            // and creation is still attempted. If the delete succeeded, the folder ends up
            // existing and empty.
            try
            {
                if (Directory.Exists(tempFolder))
                {
                    DeleteFolder(tempFolder);
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(exp);
            }
            try
            {
                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(exp);
            }
        }

        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="directoryPath"></param>
        private void DeleteFolder(string directoryPath)
        {
            // Walks the tree depth first: files are deleted, subfolders recurse, and each folder
            // is removed only after its contents. Directory.Delete without the recursive flag
            // requires an empty directory.
            foreach (string subDirPath in Directory.GetFileSystemEntries(directoryPath))
            {
                if (File.Exists(subDirPath))
                {
                    FileInfo fileInfo = new FileInfo(subDirPath);
                    // Files whose attribute text contains "ReadOnly", such as "ReadOnly, Archive",
                    // are reset to Normal first, because File.Delete refuses read-only files.
                    if (fileInfo.Attributes.ToString().IndexOf("ReadOnly") != -1)
                    {
                        fileInfo.Attributes = FileAttributes.Normal;
                    }
                    File.Delete(subDirPath);
                }
                else
                {
                    DeleteFolder(subDirPath);
                }
            }
            Directory.Delete(directoryPath);
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public void ReStart()
        {
            // Simply reruns Start, so a restart also clears the stored data and the photo folder
            // and shows the view again.
            Start();
        }

        /// <summary>
        /// 采集并保存
        /// </summary>
        /// <param name="listSpCacheItem"></param>
        public void OnNextStep(IList<Sp_CacheitemList> listSpCacheItem)
        {
            //条码、URL、excel采集不用跳下一页面（不用选择采集范围）
            string isGather = ToolServer.ConfigData.GetUserConfig("AppConfig", "BookGather", "IsGather", "");
            // In barcode, Excel and URL modes the rows were already stored through the service, so
            // only the stored count is checked. A count of zero or less shows a message box and
            // stops without navigating.
            if (isGather=="ISBNGathe"||isGather=="ExcelGathe"||isGather=="URLGathe")
            {
                //判断是否采集到数据
                int count=this._chooseSourcesShopService.GetGatherMessageCount();
                if (count <= 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请先采集数据！", "提示信息", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
                // These three modes skip item selection and go straight to the download settings
                // presenter.
                this.DownloadSetPresenter.Start();
            }
            else
            {
                // Every other mode, including an empty IsGather value, relies on the list passed
                // in by the view. An empty list shows a message and stops.
                if (listSpCacheItem.Count <= 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("未采集到数据！", "提示信息", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
                // The candidate list goes unchanged to the item-selection presenter.
                this.ChooseItemPresenter.Start(listSpCacheItem);
            }
        }

        /// <summary>
        /// 文件下载
        /// </summary>
        /// <param name="strUrlFilePath">URL</param>
        /// <param name="strLocalDirPath">下载到本地文件</param>
        /// <returns></returns>
        public bool DownloadExcelModel(string strUrlFilePath, string strLocalDirPath)
        {
            WebClient myWebClient = new WebClient();
            string strLocalfilePath = strUrlFilePath.Substring(strUrlFilePath.LastIndexOf("/"));
            string strLocalPath = strLocalDirPath + strLocalfilePath;
            // Any exception during the download is reported only as a false result, with nothing
            // logged.
            try
            {
                WebRequest request = WebRequest.Create(strUrlFilePath);
                myWebClient.DownloadFile(strUrlFilePath, strLocalPath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存采集的条码基本信息
        /// </summary>
        /// <param name="spGatherMessage"></param>
        public void SaveGatheMessage(Sp_gatherMessage spGatherMessage)
        {
            // This and the next three methods are pass-throughs: the presenter adds no checks
            // before saving, counting, deleting by ISBN or listing gather messages.
            _chooseSourcesShopService.SaveGatheMessage(spGatherMessage);
        }

        /// <summary>
        /// 获取图书数量
        /// </summary>
        /// <returns></returns>
        public int GetGatherMessageCount()
        {
            return _chooseSourcesShopService.GetGatherMessageCount();
        }

        /// <summary>
        /// 当出现相同的ISBN时，删除一个
        /// </summary>
        /// <param name="isbn"></param>
        public void DeleteGatherMessage(string isbn)
        {
            // Deletes by the ISBN exactly as given. Whether one matching row or all of them go is
            // decided by the service.
            _chooseSourcesShopService.DeleteGatherMessage(isbn);
        }

        /// <summary>
        /// 获取数据库中所有的图书基本信息
        /// </summary>
        /// <returns></returns>
        public IList<Sp_gatherMessage> GetSpGatherMessage()
        {
             return _chooseSourcesShopService.GetSpGatherMessage();
        }

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="filePathAndName"></param>
        public IList<Sp_importDefaultValueItem> Import(string filePathAndName, out string errorMsg, out string resultMsg)
        {
            // Returns null for a missing file or a read or layout problem; errorMsg is set in
            // every such case except the missing file. Otherwise it returns the accepted rows,
            // which may be an empty list, and resultMsg holds the counts of skipped rows.
            IList<Sp_gatherMessage> listSpGatherMessage = new List<Sp_gatherMessage>();
            resultMsg = string.Empty;
            errorMsg=string.Empty;
            if (string.IsNullOrEmpty(filePathAndName) || !File.Exists(filePathAndName))
            {
                return null;
            }

            #region 从Excel中获取数据
            string fileName = filePathAndName;
            // A non-empty errorMsg from the reader means the file could not be opened. A null or
            // empty list, which includes a read failure the reader turned into null, gets the
            // fill-in-data message instead.
            List<Dictionary<string, string>> listDataInfo = GetExcelDataList(fileName, out errorMsg);
            if (!string.IsNullOrEmpty(errorMsg))
            {
                return null;
            }
            if (listDataInfo == null || listDataInfo.Count <= 0)
            {
                errorMsg = "请向XLS文件输入相应的数据。";
                return null;
            }
            // Only the first row is checked, and it must carry exactly the seven expected column
            // keys.
            if (listDataInfo[0].Count != 7 || !listDataInfo[0].ContainsKey("ISBN") || !listDataInfo[0].ContainsKey("书名") || !listDataInfo[0].ContainsKey("价格")
                || !listDataInfo[0].ContainsKey("折扣") || !listDataInfo[0].ContainsKey("库存") || !listDataInfo[0].ContainsKey("出版社")
                || !listDataInfo[0].ContainsKey("作者")
                )
            {
                errorMsg = "请选择正确的商品抓取地址XLS文件。";
                return null;
            }

            #endregion

            IList<Sp_importDefaultValueItem> listImporExcelItem = new List<Sp_importDefaultValueItem>();

            #region 初始化
            Sp_importDefaultValueItem importExcelItem = null;
            Sp_gatherMessage spGatherMessage = null;
            // Remembers every ISBN seen so far, valid or not, so the duplicate test compares each
            // row against all earlier rows.
            IList<string> isbnList = new List<string>();
            #endregion

            int isbnRepeatNum = 0;
            int validate = 0;

            #region 模版数据解析
            foreach (Dictionary<string, string> itemData in listDataInfo)
            {
                #region 检测数据合法性
                importExcelItem = new Sp_importDefaultValueItem();
                importExcelItem.Isbn = itemData.ContainsKey("ISBN") ? itemData["ISBN"] : string.Empty;
                // The duplicate test runs before the validity test, so a repeated ISBN counts as a
                // repeat even when it is also invalid. A blank ISBN is never a repeat; it is still
                // added to isbnList and later rejected by CheckoutISBN.
                if (isbnList.Contains(importExcelItem.Isbn) && !string.IsNullOrEmpty(importExcelItem.Isbn))
                {
                    isbnRepeatNum++;
                    continue;
                }
                isbnList.Add(importExcelItem.Isbn);
                //判断ISBN是否是数值类型，不是则不保存
                Regex pattern = new Regex(@"^\d+(\.\d+)?$");
                importExcelItem.Bookname = itemData.ContainsKey("书名") ? itemData["书名"] : string.Empty;
                // A missing 价格 key gives 0; otherwise DataConvert decides the decimal value that
                // the pattern then checks.
                importExcelItem.Price = itemData.ContainsKey("价格") ? DataConvert.ToDecimal(itemData["价格"]) : 0;
                // The price passes only if its text is digits, optionally followed by a single dot
                // and more digits. "12.50" and "5" pass. Anything else falls back to 0.
                Match matchP = pattern.Match(DataConvert.ToString(importExcelItem.Price));
                if (!matchP.Success)
                {
                    importExcelItem.Price = 0;
                }
                importExcelItem.Discount = itemData.ContainsKey("折扣") ? itemData["折扣"] : string.Empty;
                // The discount pattern is unanchored, so the text passes if it contains "0."
                // followed by one to four digits anywhere. For example, "0.85" is kept, while "85"
                // or "" becomes empty.
                pattern = new Regex(@"(?is)0{1}\.{1}\d{1,4}");
                Match matchD = pattern.Match(importExcelItem.Discount);
                if (!matchD.Success)
                {
                    importExcelItem.Discount = string.Empty;
                }
                importExcelItem.Stock = itemData.ContainsKey("库存") ? DataConvert.ToInt(itemData["库存"]) : 0;
                // Stock is converted first, and its printed form must then be plain digits, so a
                // converted value such as -3 is replaced by 0.
                pattern = new Regex(@"^\d+$");
                Match matchS = pattern.Match(DataConvert.ToString(importExcelItem.Stock));
                if (!matchS.Success)
                {
                    importExcelItem.Stock = 0;
                }
                importExcelItem.Author = itemData.ContainsKey("作者") ? itemData["作者"] : string.Empty;
                importExcelItem.Publisher = itemData.ContainsKey("出版社") ? itemData["出版社"] : string.Empty;
                importExcelItem.Createtime = DateTime.Now;
                #endregion
                #region 检查ISBN
                // Rows with a blank ISBN or one of the wrong length are counted in validate and
                // dropped before anything is added to either list.
                if (!CheckoutISBN(importExcelItem.Isbn))
                {
                    validate++;
                    continue;
                }
                // Each accepted row goes into both lists together, so the two lists always hold
                // the same count. The gather message copies ISBN, name and author and sets IsISBN
                // to 0, while UrlGather stores its rows with 1.
                listImporExcelItem.Add(importExcelItem);
                spGatherMessage = new Sp_gatherMessage();
                spGatherMessage.Isbn = importExcelItem.Isbn;
                spGatherMessage.Bookname = importExcelItem.Bookname;
                spGatherMessage.Author = importExcelItem.Author;
                spGatherMessage.IsISBN = 0;
                listSpGatherMessage.Add(spGatherMessage);
                #endregion
            }
            // Both counts are joined with no separator. For example, 2 repeats and 1 bad ISBN give
            // "2条ISBN重复1条无效ISBN(10位或13位)". With no skipped rows, resultMsg stays empty.
            if (isbnRepeatNum > 0)
            {
                resultMsg = isbnRepeatNum + "条ISBN重复";
            }
            if (validate > 0)
            {
                resultMsg += validate + "条无效ISBN(10位或13位)";
            }
            // Nothing is written when no row survives. Otherwise the price and default rows are
            // inserted before the gather messages.
            if (listSpGatherMessage.Count != 0 && listImporExcelItem.Count != 0)
            {
                this._chooseSourcesShopService.InsertDeImportData(listImporExcelItem);
                this._chooseSourcesShopService.SavaExcelImGatherData(listSpGatherMessage);

            }
            #endregion

            return listImporExcelItem;
        }

        /// <summary>
        /// 清空目前采集的图书信息和价格设置信息的数据
        /// </summary>
        public void ClearGatherSavaData()
        {
            // Clears both stores that Import fills: the gather messages first, then the saved
            // price and default rows.
            this._chooseSourcesShopService.ClearGatheMessage();
            this._chooseSourcesShopService.ClearImDeSaveItem();

        }

        /// <summary>
        /// 获取所有价格设置的信息
        /// </summary>
        /// <returns></returns>
        public IList<Sp_importDefaultValueItem> GetAllImDeValueItem()
        {
            // Pass-through listing the rows that Import stored through InsertDeImportData.
            return _chooseSourcesShopService.GetAllImDeValueItem();
        }

        /// <summary>
        /// 检查ISBN
        /// </summary>
        /// <param name="isbn"></param>
        /// <returns></returns>
        private bool CheckoutISBN(string isbn)
        {
            // Only the trimmed length is judged, never the characters. For example, "7111234567"
            // (10 characters) and "9787111234567" (13) pass, " 9787111234567 " also passes after
            // trimming, and "978-7111234567" (14) fails.
            bool result = true;
            //ISBN码为空
            if (string.IsNullOrEmpty(isbn))
            {
                result = false;
            }
            //ISBN码是否是10位或13位
            switch (isbn.Trim().Length)
            {
                case 10:
                    break;
                case 13:
                    break;
                default:
                    result = false;
                    break;
            }
            return result; 
        }

        /// <summary>
        /// URL采集并保存采集商品信息
        /// </summary>
        /// <param name="urlList">商品URL列表</param>
        /// <returns></returns>
        public void UrlGather(string urlList, out string result)
        {
            // urlListIn holds the trimmed URLs already accepted and doubles as the duplicate
            // filter. listSpWaitDownloadItem holds the download rows built from those URLs.
            IList<string> urlListIn = new List<string>();
            IList<Sp_gatherMessage> listSpGatherMessage = new List<Sp_gatherMessage>();
            IList<Sp_waitDownloadItem> listSpWaitDownloadItem = new List<Sp_waitDownloadItem>();
            result = string.Empty;
            // Four URL patterns, tried in this order. Each exposes the product id as the ItemCode
            // group, which becomes the download key.
            List<string> pattern = new List<string>();
            pattern.Add(@"(?is)http(s)?://(product|detail).dangdang.com/(?<ItemCode>\d+).html|http(s)?://product.dangdang.com/Product.aspx[?]product_id=(?<ItemCode>\d+)");
            pattern.Add(@"(?is)http(s)?://item.jd.(com|hk)/(?<ItemCode>\w*)");
            pattern.Add(@"(?is)http(s)?://www.amazon.cn/(?<bookNameAndAuthor>.*?)/dp/(?<ItemCode>.*?)/ref=.*?|(?is)http(s)?://www.amazon.cn/gp/product/(?<ItemCode>.*?)/|(?is)http(s)?://www.amazon.cn/gp/product/(?<ItemCode>[0-9A-Za-z]{10,10})|(?is)http(s)?://www.amazon.cn/(?<bookNameAndAuthor>.*?)/dp/(?<ItemCode>\w+)|(?is)http(s)?://www.amazon.cn/dp/(?<ItemCode>.*?)(/|\?)");
            pattern.Add(@"(?is)http(s)?://www.winxuan.com/product/(?<ItemCode>\d+)|(?is)http(s)?://item.winxuan.com/(?<ItemCode>\d+)");
            // uNInvalidNum counts lines with no scheme or with no matching pattern. rNum counts
            // the patterns tried for the current line, and repeatNum counts lines that were
            // already accepted.
            int uNInvalidNum = 0;
            int rNum = 0;
            int patternNum = pattern.Count;
            int repeatNum = 0;
            if (!string.IsNullOrEmpty(urlList))
            {
                // Input is split on '\n' only, so a trailing '\r' stays on each line; Trim is
                // applied only when a URL goes into or is compared with the duplicate list.
                string[] itemUrls = urlList.Split('\n');
                if (itemUrls == null && itemUrls.Length <= 0)
                {
                    return;
                }
                Sp_waitDownloadItem dItem = null;
                int sysId = 0;
                for (int i = 0; i < itemUrls.Length; i++)
                {
                    if (!itemUrls[i].Contains("http://") && !itemUrls[i].Contains("https://"))
                    {
                        uNInvalidNum++;
                        continue;
                    }
                    // Worked example: a line matching only the third pattern counts rNum 0, 1, 2,
                    // then matches, resets rNum to 0 and breaks. A line matching none runs rNum up
                    // to 4, which equals patternNum and marks it invalid.
                    foreach (string itemPattern in pattern)
                    {
                        if (checkoutUrl(itemUrls[i], itemPattern))
                        {
                            rNum = 0;
                            //防止重复商品
                            if (!urlListIn.Contains(itemUrls[i].Trim()))
                            {
                                #region 商品信息保存
                                dItem = new Sp_waitDownloadItem();
                                // The platform id comes from a substring test in this fixed order,
                                // independent of which pattern matched. sysId is declared outside
                                // the loop, so if no substring occurs it keeps the value from an
                                // earlier line.
                                if (itemUrls[i].Contains("dangdang"))
                                {
                                    sysId = 13;
                                }
                                else if (itemUrls[i].Contains("jd"))
                                {
                                    sysId = 9;
                                }
                                else if (itemUrls[i].Contains("amazon"))
                                {
                                    sysId = 5;
                                }
                                else if (itemUrls[i].Contains("winxuan"))
                                {
                                    sysId = 17;
                                }
                                // The platform table is loaded the first time it is needed. When
                                // the id has no entry, _sysName keeps whatever the last lookup
                                // set.
                                if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
                                {
                                    GetDicSysidAndSysInfo();
                                }
                                if (_dicSysidAndSysInfo != null && _dicSysidAndSysInfo.Count > 0)
                                {
                                    if (_dicSysidAndSysInfo.ContainsKey(sysId))
                                    {
                                        _sysName = _dicSysidAndSysInfo[sysId].Code;
                                    }
                                }
                               
                                // The matched pattern is run again, without IgnoreCase, to extract
                                // ItemCode. A download row is queued only if that group succeeds,
                                // but the URL is added to urlListIn either way.
                                Regex regUrl = new Regex(itemPattern);
                                Match mUrl = regUrl.Match(itemUrls[i]);
                                if (mUrl != null && mUrl.Groups["ItemCode"].Success)
                                {
                                    dItem.Sysid = sysId;
                                    dItem.Modifytime = DateTime.Now;
                                    dItem.Onlinekey = mUrl.Groups["ItemCode"].Value;
                                    // The stored detail URL is rebuilt from the key and the
                                    // platform code rather than copied from the input line.
                                    dItem.Detailurl = CommonOperate.GetItemUrl(dItem.Onlinekey, _sysName);
                                    dItem.Sszgusername = CurrentLoginUser.UserName;
                                    dItem.Downloadstate = (int)NetStepEnum.NotDownload;//未下载
                                    listSpWaitDownloadItem.Add(dItem);
                                }
                                urlListIn.Add(itemUrls[i].Trim());
                                break;
                                #endregion
                            }
                            else
                            {
                                repeatNum++;
                                break;
                            }
                        }
                        rNum++;
                    }
                    //判断URL是否有效
                    if (patternNum == rNum)
                    {
                        rNum = 0;
                        uNInvalidNum++;
                    }
                }
                // Messages are joined as in Import; for example, 2 invalid lines and 1 repeat give
                // "2条图书地址无效1条出现重复".
                if (uNInvalidNum > 0)
                {
                    result = uNInvalidNum + "条图书地址无效";
                }
                if (repeatNum > 0)
                {
                    result += repeatNum + "条出现重复";
                }
            }
            #region 商品信息保存
            // Saving needs at least one queued download row. Then every accepted URL, including
            // any whose ItemCode failed to extract, becomes a gather message with IsISBN set to 1,
            // and the download rows go to the item service.
            if (urlListIn != null && urlListIn.Count > 0 && listSpWaitDownloadItem.Count > 0)
            {
                Sp_gatherMessage item = null;
                foreach (string it in urlListIn)
                {
                    item = new Sp_gatherMessage();
                    item.Detailurl = it;
                    item.IsISBN = 1;
                    listSpGatherMessage.Add(item);
                }
                this._chooseSourcesShopService.SavaExcelImGatherData(listSpGatherMessage);
                this._chooseItemService.InsertSpWaitDownItem(listSpWaitDownloadItem);
            }
            #endregion
        }

        /// <summary>
        /// 从Excel中获取细腻
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private List<Dictionary<string, string>> GetExcelDataList(string fileName, out string errorMsg)
        {
            // Returns null when the file cannot be opened or reading fails. Otherwise it returns
            // one dictionary per row whose ISBN cell is not empty, each holding all seven columns
            // as text.
            List<Dictionary<string, string>> listDataInfo = new List<Dictionary<string, string>>();
            errorMsg = string.Empty;
            //验证打开文件
            StreamReader sr = null;
            try
            {
                // Opening a StreamReader first checks that the file can be read; the error text
                // tells the user to close the file when this fails. The reader stays open until
                // the finally block.
                sr = new StreamReader(fileName);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                errorMsg = "您已经打开了该文件，请先关闭，再导入。";
                return null;
            }
            //读取文件
            DataSet importDS = new DataSet();
            OleDbConnection conn = new OleDbConnection();
            try
            {
                // Jet 4.0 with Excel 8.0 reads .xls workbooks. HDR=YES takes the first sheet row
                // as the column names, which is why rows are later indexed by the Chinese header
                // text, and IMEX=1 reads mixed-type columns as text.
                string dataSource = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName + ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1;\"";

                conn.ConnectionString = dataSource;
                conn.Open();
                //获取Sheet1
                DataTable dtSheetName = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
                OleDbCommand cmdExcel = null;
                OleDbDataAdapter odaExcel = null;
                for (int i = 0; i < dtSheetName.Rows.Count; i++)
                {
                    // Sheet names are bracket-quoted, with any ']' doubled. Each table is filled
                    // into the same DataSet, and the loop stops once Tables[0] holds more than
                    // seven rows. Only Tables[0] is parsed below.
                    cmdExcel = new OleDbCommand(@"select * from [" + dtSheetName.Rows[i]["TABLE_NAME"].ToString().Replace("]", "]]") + "]", conn);
                    odaExcel = new OleDbDataAdapter(cmdExcel);
                    odaExcel.Fill(importDS);
                    if (importDS.Tables[0].Rows.Count > 7)
                    {
                        break;
                    }
                }
                string[] l_arrHeader = { "ISBN", "书名", "价格", "折扣", "库存", "出版社", "作者" };
                int j;
                Dictionary<string, string> dataInfo = null;
                string value = string.Empty;
                // Indexing a row by a header the sheet does not have throws an exception, which
                // the catch turns into a null result.
                foreach (DataRow dr in importDS.Tables[0].Rows)
                {
                    dataInfo = new Dictionary<string, string>();
                    for (j = 0; j < l_arrHeader.Length; j++)
                    {
                        value = dr[l_arrHeader[j]].ToString();
                        // A blank ISBN cell ends the row at once and leaves the dictionary empty,
                        // so the row is skipped. Otherwise all seven columns are copied, with
                        // DBNull cells becoming empty strings.
                        if (string.IsNullOrEmpty(value) && j == 0)
                        {
                            break;
                        }
                        dataInfo[l_arrHeader[j]] = dr[l_arrHeader[j]].ToString();
                    }
                    if (dataInfo.Count > 0)
                    {
                        listDataInfo.Add(dataInfo);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure while connecting or reading is logged and yields null, even if some
                // rows had already been collected.
                Log.WriteLog("导入抓取商品数据包出错", ex);
                listDataInfo = null;
            }
            finally
            {
                // The probe reader and the connection are released here on every path that reached
                // the try. The early return above had no reader to release.
                if (sr != null)
                {
                    sr.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return listDataInfo;
        }

        /// <summary>
        /// URL格式判断
        /// </summary>
        /// <param name="url"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        private bool checkoutUrl(string url, string pattern)
        {
            // Matches case-insensitively anywhere in the URL. The patterns are not anchored, so
            // extra text before or after a match still passes.
            bool isRight = false;
            Regex reg = new Regex(pattern, RegexOptions.IgnoreCase);
            Match m = reg.Match(url);
            if (m.Success)
            {
                isRight = true;
            }
            return isRight;
        }

        /// <summary>
        /// 单品条件采集
        /// </summary>
        /// <param name="Error"></param>
        /// <returns></returns>
        public IList<Sp_CacheitemList> ConditionGather(out string Error)
        {
            Error=string.Empty;
            IList<Sp_CacheitemList> listSpCacheitem=new List<Sp_CacheitemList>();
            string uRL=string.Empty;
            // The platform comes from the saved conTerrace setting. A value of zero or less skips
            // all fetching, and the method ends with the not-found error.
            int sysId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "ConditionGather", "conTerrace", ""));
            string content=string.Empty;
            if (sysId > 0)
            {
                // _sysName has to be set before GetPlatformBookInfo runs, because that parser
                // returns nothing when it is empty and branches on its value.
                if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
                {
                    GetDicSysidAndSysInfo();
                }
                if (_dicSysidAndSysInfo != null && _dicSysidAndSysInfo.Count > 0)
                {
                    if (_dicSysidAndSysInfo.ContainsKey(sysId))
                    {
                        _sysName = _dicSysidAndSysInfo[sysId].Code;
                    }
                }
                int webCode = 0;
                // Only the DangDang case parses its own results. The other three cases only fetch
                // a page into content, using the encoding, HTTP method and flag given for that
                // platform, and the page is parsed below.
                switch (sysId)
                {
                    case (int)SystemTypeEnum.DangDang:
                        listSpCacheitem = DDGather();
                        break;
                    case (int)SystemTypeEnum.WinXuan:
                        uRL = XinHuaWenXuanGatherUrl();
                        content = CommonOperate.GetResponseResultBody(uRL, Encoding.GetEncoding("utf-8"), "GET", true, uRL, ref webCode);
                        break;
                    case (int)SystemTypeEnum.Jingdong:
                        uRL = JDGatherUrl();
                        content = CommonOperate.GetResponseResultBody(uRL, Encoding.GetEncoding("gb2312"), "POST", true, uRL, ref webCode);
                        break;
                    case (int)SystemTypeEnum.Amazon:
                        uRL = YaMaXunGatherUrl();
                        content = CommonOperate.GetResponseResultBody(uRL, Encoding.GetEncoding("utf-8"), "POST", false, uRL, ref webCode);
                        break;
                    default:
                        break;
                }
            }
            // In the DangDang case content stays empty, so the list from DDGather is kept as is.
            if (!string.IsNullOrEmpty(content))
            {
                listSpCacheitem = GetPlatformBookInfo(content);
            }
            if (listSpCacheitem.Count <= 0)
            {
                Error = "没有找到相关商品！";
            }
            return listSpCacheitem;
        }

        /// <summary>
        /// 当当图书活动采集
        /// </summary>
        /// <param name="ddActivityUrls">当当图书活动地址</param>
        /// <param name="Error"></param>
        /// <returns></returns>
        public IList<Sp_CacheitemList> GatherDDActiUrl(string ddActivityUrls,out string Error)
        {
            Error=string.Empty;
            IList<Sp_CacheitemList> listSpCacheitem=new List<Sp_CacheitemList>();
            // Blank input returns an empty list with no error.
            if (!string.IsNullOrEmpty(ddActivityUrls))
            {
                string[] itemUrls = ddActivityUrls.Split('\n');
                if (itemUrls == null && itemUrls.Length <= 0)
                {
                    listSpCacheitem = null;
                    return null;
                }
                List<string> checkUrl = new List<string>();
                for (int i = 0; i < itemUrls.Length; i++)
                {
                    if (itemUrls[i].Contains("http://"))
                    {
                        string pattern = @"(?is)http://baby.dangdang.com/\d.*|http://book.dangdang.com/\d.*|http://t.dangdang.com/\d.*|http://v.dangdang.com/*?|http://book.dangdang.com/\d.*.htm";
                        if (checkoutUrl(itemUrls[i], pattern))
                        {
                            checkUrl.Add(itemUrls[i]);
                        }
                    }
                }
                string content=string.Empty;
                int httpCode=0;
                string body=string.Empty;
                // When no line passes the activity pattern, the only output is the
                // re-enter-address error.
                if (checkUrl != null && checkUrl.Count > 0)
                {
                    Sp_CacheitemList cacheItem = null; 
                    foreach (string itemCheckUrl in checkUrl)
                    {
                        // Each page is requested with its own URL as the last argument and decoded
                        // as GB2312.
                        content = CommonOperate.GetResponseResultBody(itemCheckUrl, Encoding.GetEncoding("gb2312"), "POST", true, itemCheckUrl, ref httpCode);                        
                        if (!string.IsNullOrEmpty(content))
                        {
                            string reStrParen = @"(?is)http://baby.dangdang.com/\d.*";
                            string reStrCate = @"http://book.dangdang.com/\d.*.htm";
                            string reStrPromo = @"(?is)http://book.dangdang.com/\d.*";
                            string reStrActInfo = @"(?is)http://t.dangdang.com/\d.*|http://v.dangdang.com/*?";
                            string strReStrCont = string.Empty;
                            string strReStrCont2 = string.Empty;
                            // Categories are checked in this order, and the first hit picks a
                            // block regex and a link regex. The .htm category must come before the
                            // general book pattern, which also matches .htm addresses. A URL
                            // matching none leaves both patterns empty; the empty block regex then
                            // yields no bookInfo text, so the page adds nothing.
                            if (checkoutUrl(itemCheckUrl, reStrParen))
                            {
                                strReStrCont = @"(?is)<div[^>]*? class=""?con body""?[^>]*?>(?<bookInfo>.*?)</ul>";
                                strReStrCont2 = @"<a[^>]*?title=(?<BookTitle>.*?)class=""?img""? href=(?<BookUrl>.*)target=""?_blank""?[^>]*?><img.*?></a>";
                            }
                            else if (checkoutUrl(itemCheckUrl, reStrCate))
                            {
                                strReStrCont = @"(?is)<ul[^>]*? id=""?bookF\d.*?""?>(?<bookInfo>.*?)</ul>|(?is)<ul[^>]*?class=""?list_aa""?[^>]*?>(?<bookInfo>.*?)</ul>";
                                strReStrCont2 = @"(?is)<a[^>]*?title=""(?<BookTitle>.*?)""\s+[^>]*?href=""(?<BookUrl>.*?)""\s*[^>]*?>";
                            }
                            else if (checkoutUrl(itemCheckUrl, reStrPromo))
                            {
                                strReStrCont = @"(?is)<ul[^>]*? id=""?bookF\d.*?""?>(?<bookInfo>.*?)</ul>|(?is)<div[^>]*?class=""overall"">(?<bookInfo>.*?)</ul>[^<>]*?</div>[^<>]*?</div>|(?is)<ul[^>]*?class=""?(list_aa|clearfix)""?[^>]*?>(?<bookInfo>.*?)</ul>";
                                strReStrCont2 = @"<a[^>]*? href=(?<BookUrl>.*)target=""?_blank""? title=(?<BookTitle>.*)[^>]*?><img.*?></a>|<a[^>]*?title=""(?<BookTitle>.*?)"".*?href=""(?<BookUrl>.*?)""[^>]*?>";
                            }
                            else if (checkoutUrl(itemCheckUrl, reStrActInfo))
                            {
                                strReStrCont = @"(?is)<ul[^>]*?class=""?list_aa""?[^>]*?>(?<bookInfo>.*?)</ul>";
                                strReStrCont2 = @"(?is)<p[^>]*?class=""name""[^>]*?>[^<>]*?<a[^>]*?title=""(?<BookTitle>.*?)""\s+[^>]*?href=""(?<BookUrl>.*?)""\s*[^>]*?>";
                            }
                            // A failure on one page sets Error and is logged, but the remaining
                            // pages are still fetched, so Error can be set while items are still
                            // returned.
                            try
                            {
                                Regex reg = new Regex(strReStrCont);
                                MatchCollection contentCollection = reg.Matches(content);
                                // uList is created once per page, so it filters repeated product
                                // ids within one page only.
                                IList<string> uList = new List<string>();
                                foreach (Match m in contentCollection)
                                {
                                    body = m.Groups["bookInfo"].Value;
                                    if (!string.IsNullOrEmpty(body))
                                    {
                                        reg = new Regex(strReStrCont2);
                                        MatchCollection urlCollection = reg.Matches(body);
                                        string title = string.Empty;
                                        string url = string.Empty;
                                        string author = string.Empty;
                                        if (urlCollection != null && urlCollection.Count > 0)
                                        {
                                            foreach (Match m2 in urlCollection)
                                            {
                                                // Worked example: a decoded title "Foo(Bar 著)" gives
                                                // the book name "Foo", and below, the raw title from
                                                // '(' onwards, "(Bar 著)", becomes the author.
                                                title = HttpUtility.HtmlDecode(m2.Groups["BookTitle"].Value.Replace("\"", "").Trim());
                                                url = m2.Groups["BookUrl"].Value.Replace("\"", "").Trim();
                                                cacheItem = new Sp_CacheitemList();
                                                if (title.Contains("("))
                                                {
                                                    title = title.Substring(0, title.IndexOf('('));
                                                }
                                                // Leftover "&amp" text is removed after decoding.
                                                title = title.Replace("&amp", null);
                                                cacheItem.bookName = title;
                                                cacheItem.detailUrl = url;
                                                cacheItem.sysId = (int)SystemTypeEnum.DangDang;
                                                // Only links matching this http-only product pattern
                                                // yield a key. Other links are dropped.
                                                reg = new Regex(@"(?is)http://product.dangdang.com/(?<ItemCode>\d+).html|http://product.dangdang.com/Product.aspx[?]product_id=(?<ItemCode>\d+)");
                                                Match mItemCode = reg.Match(url);
                                                if (mItemCode != null && mItemCode.Success)
                                                {
                                                    cacheItem.onlineKey=mItemCode.Groups["ItemCode"].Value;
                                                    //防止重复抓到图书
                                                    if (!uList.Contains(cacheItem.onlineKey))
                                                    {
                                                        // The author comes from a BookAuthor group when the
                                                        // link pattern supplies one, with "作者：" replaced by
                                                        // a space. Otherwise it is the title from '('
                                                        // onwards, and it stays unset when the title has no
                                                        // '('.
                                                        if (m2.Groups["BookAuthor"].Success)
                                                        {
                                                            cacheItem.author = m2.Groups["BookAuthor"].Value.Replace("作者：", " ");
                                                        }
                                                        else
                                                        {
                                                            author = m2.Groups["BookTitle"].Value.Replace("\"", "").Trim();
                                                            if (author.Contains("("))
                                                            {
                                                                cacheItem.author = author.Substring(author.IndexOf('('), author.Length - author.IndexOf('('));
                                                            }
                                                        }
                                                        if (!listSpCacheitem.Contains(cacheItem))
                                                        {
                                                            uList.Add(cacheItem.onlineKey);
                                                            listSpCacheitem.Add(cacheItem);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception exp)
                            {
                                Error = "当当活动网址采集，出现未知错误！";
                                Log.WriteLog(exp);
                            }
                        }
                    }
                }
                else
                {
                    Error = "请重新输入地址,没有采集到商品！";
                }
            }
            return listSpCacheitem;
        }

        /// <summary>
        /// 条件采集的条件类
        /// </summary>
        class ConditionInfo
        {
            /// <summary>
            /// 图书名称
            /// </summary>
            public string bName { get; set; }

            /// <summary>
            /// 作者
            /// </summary>
            public string bAuthor { get; set; }

            /// <summary>
            /// 关键字
            /// </summary>
            public string bKeys { get; set; }

            /// <summary>
            /// 出版社
            /// </summary>
            public string publisher { get; set; }
        }

        /// <summary>
        /// 处理URL
        /// </summary>
        /// <param name="strCode"></param>
        /// <returns></returns>
        public string UrlEncode(string strCode)
        {
            // GB2312 percent-encoding, used by DDGather. A Chinese character becomes two %XX bytes
            // here but three under UrlEncodeUtf, and spaces become '+'.
            return HttpUtility.UrlEncode(strCode, System.Text.Encoding.GetEncoding("GB2312"));
        }

        /// <summary>
        /// 当当条件抓取
        /// </summary>
        /// <returns></returns>
        private IList<Sp_CacheitemList> DDGather()
        {
            // Each non-empty saved condition adds one parameter. For example, keywords "abc" and
            // author "X" give "?medium=01&key=abc&category_path=01.00.00.00.00.00&key2=X". With
            // all conditions empty, the bare search URL is fetched.
            IList<Sp_CacheitemList> listSpCacheitem=new List<Sp_CacheitemList>();
            string url = "http://search.dangdang.com/?medium=01";
            string appendStr = string.Empty;
            ConditionInfo strInfo = GetDefalutConfigFile();
            if (!string.IsNullOrEmpty(strInfo.bKeys))
            {
                appendStr = "&key=" + UrlEncode(strInfo.bKeys) + "&category_path=01.00.00.00.00.00";
            }
            if (!string.IsNullOrEmpty(strInfo.bName))
            {
                appendStr = appendStr + "&key1=" + UrlEncode(strInfo.bName);
            }
            if (!string.IsNullOrEmpty(strInfo.bAuthor))
            {
                appendStr = appendStr + "&key2=" + UrlEncode(strInfo.bAuthor);                
            }           
            if (!string.IsNullOrEmpty(strInfo.publisher))
            {
                appendStr = appendStr + "&key3=" + UrlEncode(strInfo.publisher);
            }
            url = url + appendStr;
            Sp_CacheitemList itemCache = null;

            string content = string.Empty;
            int httpCode = 0;
            string ulBody=string.Empty;

            content = CommonOperate.GetResponseResultBody(url, Encoding.GetEncoding("gb2312"), "GET", true, url, ref httpCode);
            if (!string.IsNullOrEmpty(content))
            {
                // Only the first result block is used. If it is missing, ulBody stays empty and no
                // items come back.
                string reStrCont = @"(?is)<div[^>]*? class=""?con shoplist""?[^>]*?>(?<bookInfo>.*?)</ul>";
                Regex reg = new Regex(reStrCont);
                Match m = reg.Match(content);
                if (m != null && m.Groups["bookInfo"].Success)
                {
                    ulBody = m.Groups["bookInfo"].Value;
                }
                // Each link must carry a title, a ddclick attribute and an image. BookUrl is
                // captured greedily up to target, and the quotes are stripped afterwards.
                reg = new Regex(@"<a[^>]*?title=""(?<BookTitle>.*?)""[^>]*?ddclick.*?href=(?<BookUrl>.*)target=""?_blank""?[^>]*?><img.*?></a>",RegexOptions.IgnoreCase);
                MatchCollection mBody = reg.Matches(ulBody);
                string bookTitle=string.Empty;
                string bookUrl = string.Empty;
                // A saved author condition overrides author parsing for every item. Otherwise the
                // author is the raw title from '(' onwards, or unset when there is none.
                string author = ToolServer.ConfigData.GetUserConfig("AppConfig", "ConditionGather", "conAuthor", "");
                foreach (Match m2 in mBody)
                {
                    bookTitle = HttpUtility.HtmlDecode(m2.Groups["BookTitle"].Value.Replace("\"", "").Trim());
                    bookUrl = m2.Groups["BookUrl"].Value.Replace("\"", "").Trim();
                    itemCache = new Sp_CacheitemList();
                    if (bookTitle.Contains("("))
                    {
                        bookTitle = bookTitle.Substring(0, bookTitle.IndexOf('('));
                    }
                    itemCache.bookName = bookTitle;
                    itemCache.detailUrl = bookUrl;
                    itemCache.sysId = (int)SystemTypeEnum.DangDang;
                    reg = new Regex(@"(?is)http://product.dangdang.com/(?<ItemCode>\d+).html|http://product.dangdang.com/Product.aspx[?]product_id=(?<ItemCode>\d+)");
                    Match mItemCode = reg.Match(bookUrl);
                    // Items are kept only when the link yields a product id. No duplicate
                    // filtering is done here.
                    if (mItemCode != null && mItemCode.Success)
                    {
                        itemCache.onlineKey=mItemCode.Groups["ItemCode"].Value;
                        if (string.IsNullOrEmpty(author))
                        {
                            //获取作者
                            string author2 = m2.Groups["BookTitle"].Value.Replace("\"", "").Trim();
                            if (author2.Contains("("))
                            {
                                itemCache.author = author2.Substring(author2.IndexOf('('), author2.Length - author2.IndexOf('('));
                            }
                        }
                        else
                        {
                            itemCache.author = author;
                        }
                        listSpCacheitem.Add(itemCache);
                    }
                }
            }
            return listSpCacheitem;
        }

       /// <summary>
        /// 获取默认配置信息（配置文件）
        /// </summary>
        /// <returns></returns>
        private ConditionInfo GetDefalutConfigFile()
        {
            // Reads the four saved conditions fresh on every call, each defaulting to an empty
            // string.
            ConditionInfo strInfo = new ConditionInfo();
            strInfo.bName = ToolServer.ConfigData.GetUserConfig("AppConfig", "ConditionGather", "conBookName", "");
            strInfo.bAuthor = ToolServer.ConfigData.GetUserConfig("AppConfig", "ConditionGather", "conAuthor", "");
            strInfo.bKeys = ToolServer.ConfigData.GetUserConfig("AppConfig", "ConditionGather", "conKeys", "");
            strInfo.publisher = ToolServer.ConfigData.GetUserConfig("AppConfig", "ConditionGather", "conPublisher", "");
            return strInfo;
        }

        /// <summary>
        /// 京东条件采集（POST）所需要的采集地址
        /// </summary>
        /// <returns></returns>
        private string JDGatherUrl()
        {
            // Each present condition ends with '&', so the final enc=utf-8 always closes the
            // query. For example, name "A" and publisher "B" give
            // "...?keyword=A&publisher=B&enc=utf-8". The keywords condition is not used in this
            // builder.
            string gatherUrl = "http://search.jd.com/bookadvsearch?";
            string append = string.Empty;
            ConditionInfo strInfo = GetDefalutConfigFile();
            if (!string.IsNullOrEmpty(strInfo.bName))
            {
                append = "keyword=" + UrlEncodeUtf(strInfo.bName) + "&";
            }
            if (!string.IsNullOrEmpty(strInfo.bAuthor))
            {
                append = append + "author=" + UrlEncodeUtf(strInfo.bAuthor) + "&";
            }
            if (!string.IsNullOrEmpty(strInfo.publisher))
            {
                append = append + "publisher=" + UrlEncodeUtf(strInfo.publisher) + "&";
            }
            gatherUrl = gatherUrl + append + "enc=utf-8";
            return gatherUrl;
        }

        /// <summary>
        /// 亚马逊中国条件采集（POST）所需要的采集地址
        /// </summary>
        /// <returns></returns>
        private string YaMaXunGatherUrl()
        {           
            // Conditions are appended as &field-... parameters after the fixed ones, and all four
            // are used. Values are UTF-8 encoded.
            string gatherUrl = "http://www.amazon.cn/gp/search/ref=sr_adv_b/?search-alias=stripbooks&unfiltered=1";
            string append = string.Empty;
            ConditionInfo strInfo = GetDefalutConfigFile();
            if (!string.IsNullOrEmpty(strInfo.bName))
            {
                append = "&field-title=" + UrlEncodeUtf(strInfo.bName);
            }
            if (!string.IsNullOrEmpty(strInfo.bAuthor))
            {
                append = append + "&field-author=" + UrlEncodeUtf(strInfo.bAuthor);
            }
            if (!string.IsNullOrEmpty(strInfo.bKeys))
            {
                append = append + "&field-keywords=" + UrlEncodeUtf(strInfo.bKeys);
            }
            if (!string.IsNullOrEmpty(strInfo.publisher))
            {
                append = append + "&field-publisher=" + UrlEncodeUtf(strInfo.publisher);
            }
            gatherUrl += append;
            return gatherUrl;
        }

        /// <summary>
        /// 新华文轩条件采集（GET）所需要的采集地址
        /// </summary>
        /// <returns></returns>
        private string XinHuaWenXuanGatherUrl()
        {
            // Same shape as JDGatherUrl: name, author and manufacturer each end with '&', and
            // code=1 closes the query. The keywords condition is not used.
            string gatherUrl = "http://search.winxuan.com/search?";
            string append = string.Empty;
            ConditionInfo strInfo = GetDefalutConfigFile();
            if (!string.IsNullOrEmpty(strInfo.bName))
            {
                append = "name=" + UrlEncodeUtf(strInfo.bName) + "&";
            }
            if (!string.IsNullOrEmpty(strInfo.bAuthor))
            {
                append = append + "author=" + UrlEncodeUtf(strInfo.bAuthor) + "&";
            }
            if (!string.IsNullOrEmpty(strInfo.publisher))
            {
                append = append + "manufacturer=" + UrlEncodeUtf(strInfo.publisher) + "&";
            }
            gatherUrl = gatherUrl + append + "code=1";
            return gatherUrl;
        }

        /// <summary>
        /// 处理URL
        /// </summary>
        /// <param name="strCode"></param>
        /// <returns></returns>
        private string UrlEncodeUtf(string strCode)
        {
            // UTF-8 percent-encoding, used by the three URL builders that do not use UrlEncode.
            return HttpUtility.UrlEncode(strCode, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// 单品采集时找出图书信息
        /// </summary>
        /// <param name="content">图书信息</param>
        /// <returns></returns>
        private IList<Sp_CacheitemList> GetPlatformBookInfo(string content)
        {
            IList<Sp_CacheitemList> listSpCacheitem = new List<Sp_CacheitemList>();
            // Empty content or an unset _sysName gives an empty list. The codes "Jingdong" and
            // "Amazon" go to the config-driven parser, and any other code is parsed with the fixed
            // list markup below and tagged as WinXuan.
            if (string.IsNullOrEmpty(content) || string.IsNullOrEmpty(_sysName))
            {
                return listSpCacheitem;
            }
            Sp_CacheitemList itemCache = null;
            if (_sysName == "Jingdong" || _sysName == "Amazon")
            {
                listSpCacheitem = GetSpGathemList(content);
            }
            else
            {
                string reStrCont = @"(?is)<ul[^>]*? id=""?list""? class=""?list list-m-dotted""?[^>]*?>(?<bookInfos>.*?)</ul>";
                Regex reg = new Regex(reStrCont);
                Match m = reg.Match(content);
                // If the list block is not found, the whole page is searched for <li> items
                // instead.
                if (m != null && m.Groups["bookInfos"].Success)
                {
                    content = m.Groups["bookInfos"].Value;
                }
                // The lookbehind and lookahead capture each item's body without the li tags
                // themselves.
                reg = new Regex(@"(?<=<li>)(?<BookInfo>[\s\S]*?)(?=</li>)", RegexOptions.IgnoreCase);
                MatchCollection mBody = reg.Matches(content);
                string info = string.Empty;
                string author = ToolServer.ConfigData.GetUserConfig("AppConfig", "ConditionGather", "conAuthor", "");
                //获取各个图书信息
                foreach (Match m1 in mBody)
                {
                    itemCache = new Sp_CacheitemList();
                    info = m1.Groups["BookInfo"].Value;
                    if (!string.IsNullOrEmpty(info))
                    {
                        reg = new Regex(@"<a[^>]*?href=(?<BookUrl>.*?)target=""?_blank""? title=(?<BookTitle>.*)[^>]*?><img.*?></a>");
                        Match m2 = reg.Match(info);
                        // Regex.Match never returns null, so this test always passes. When nothing
                        // matched, the groups are empty and the item ends up with no key, so it is
                        // dropped below.
                        if (m2 != null)
                        {
                            System.IO.StringWriter writer = new System.IO.StringWriter();
                            // Quotes and "&amp" are stripped before the title is HTML-decoded into
                            // a StringWriter.
                            HttpUtility.HtmlDecode(m2.Groups["BookTitle"].Value.Replace("\"", "").Replace("&amp", null).Trim(), writer);
                            itemCache.bookName = writer.ToString();
                            itemCache.detailUrl = m2.Groups["BookUrl"].Value.Replace("\"", "").Trim();
                            reg = new Regex(@"(?is)http://www.winxuan.com/product/(?<ItemCode>\d+)");
                            if (!string.IsNullOrEmpty(itemCache.detailUrl))
                            {
                                itemCache.onlineKey = reg.Match(itemCache.detailUrl).Groups["ItemCode"].Value;
                            }                            
                        }
                        string strAuthor = string.Empty;
                        string chileAuthor = string.Empty;
                        // Worked example: an author div holding links A and B builds "A,B,", and
                        // the last comma is removed to give "A,B". A saved author condition
                        // replaces this parsing.
                        if (string.IsNullOrEmpty(author))
                        {
                            reg = new Regex(@"<div[^>]*?class=""?author""?>(?<Author>.*?)</div>");
                            Match m3 = reg.Match(info);
                            reg = new Regex(@"<a.*?>(?<BookAuthor>.*?)</a>");
                            if (!string.IsNullOrEmpty(m3.Groups["Author"].Value))
                            {
                                MatchCollection m4 = reg.Matches(m3.Groups["Author"].Value);
                                foreach (Match m5 in m4)
                                {
                                    chileAuthor = m5.Groups["BookAuthor"].Value + ",";
                                    strAuthor += chileAuthor;
                                }
                                if (!string.IsNullOrEmpty(strAuthor))
                                {
                                    itemCache.author = strAuthor.Remove(strAuthor.LastIndexOf(","), 1);
                                }
                            }
                        }
                        else
                        {
                            itemCache.author=author;
                        }
                        itemCache.sysId = (int)SystemTypeEnum.WinXuan;
                        // Items without a key are skipped.
                        if (!string.IsNullOrEmpty(itemCache.onlineKey))
                        {
                            listSpCacheitem.Add(itemCache);
                        }
                    }
                }
            }
            return listSpCacheitem;
        }

        /// <summary>
        /// 亚马逊中国、京东条件采集时图书信息
        /// </summary>
        /// <param name="content">搜索的目标地址内容</param>
        /// <returns></returns>
        private IList<Sp_CacheitemList> GetSpGathemList(string content)
        {
            IList<Sp_CacheitemList> listSpCacheitem = new List<Sp_CacheitemList>();
            // Both regexes come from system configuration under the _sysName section.
            // GetItemBooksPage must expose a booksPage group, and GetItemBookMessage must expose
            // the itemName, shopUrl, itemCode and itemAuthor groups.
            string reStrCont = ToolServer.ConfigData.GetSysConfig("AppConfig", _sysName, "GetItemBooksPage", "");
            Regex reg = new Regex(reStrCont);
            MatchCollection mContent = reg.Matches(content);
            if (mContent != null && mContent.Count > 0)
            {
                Sp_CacheitemList itemCache = null;
                // content is reused to hold each captured page fragment in turn.
                content = string.Empty;
                foreach (Match m1 in mContent)
                {
                    if (m1.Success && !string.IsNullOrEmpty(m1.Groups["booksPage"].Value))
                    {
                        content = m1.Groups["booksPage"].Value;
                        string reStrContChi = ToolServer.ConfigData.GetSysConfig("AppConfig", _sysName, "GetItemBookMessage", "");
                        reg = new Regex(reStrContChi);
                        MatchCollection mContentChi = reg.Matches(content);
                        string itemName = string.Empty;
                        // The saved author condition is re-read for each fragment, and when set it
                        // overrides the parsed authors.
                        string author= ToolServer.ConfigData.GetUserConfig("AppConfig", "ConditionGather", "conAuthor", "");
                        foreach (Match m in mContentChi)
                        {
                            itemCache = new Sp_CacheitemList();
                            itemName = m.Groups["itemName"].Value;
                            itemCache.detailUrl = m.Groups["shopUrl"].Value;
                            itemCache.onlineKey = m.Groups["itemCode"].Value;
                            // Names are HTML-decoded only for Amazon. Jingdong names are stored as
                            // captured.
                            if (_sysName == "Jingdong")
                            {
                                itemCache.bookName = itemName;
                                itemCache.sysId = (int)SystemTypeEnum.Jingdong;
                            }
                            else if (_sysName == "Amazon")
                            {
                                System.IO.StringWriter writer = new System.IO.StringWriter();
                                HttpUtility.HtmlDecode(itemName, writer);
                                itemCache.bookName = writer.ToString();
                                itemCache.sysId = (int)SystemTypeEnum.Amazon;
                            }
                            if (string.IsNullOrEmpty(author))
                            {
                                if (_sysName == "Jingdong")
                                {
                                    itemCache.author = m.Groups["itemAuthor"].Value;
                                }
                                else if (_sysName == "Amazon")
                                {
                                    string StrAuthor = string.Empty;
                                    string author2 = string.Empty;
                                    //获取作者
                                    if (!string.IsNullOrEmpty(m.Groups["itemAuthor"].Value))
                                    {
                                        // Amazon authors are the texts of all non-empty spans
                                        // inside itemAuthor, joined with no separator. For
                                        // example, spans "A" and " B" give "A B".
                                        reg = new Regex(@"<span.*?>(?<BookAuthor>.*?)</span>");
                                        MatchCollection mAuthor = reg.Matches(m.Groups["itemAuthor"].Value);
                                        foreach (Match m2 in mAuthor)
                                        {                                                                                      
                                            if (!string.IsNullOrEmpty(m2.Groups["BookAuthor"].Value))
                                            {
                                                author2 = m2.Groups["BookAuthor"].Value;
                                                StrAuthor = StrAuthor + author2;
                                            }
                                        }
                                        if (!string.IsNullOrEmpty(StrAuthor))
                                        {
                                            itemCache.author = StrAuthor;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                itemCache.author = author;
                            }
                            // Items without an itemCode are skipped.
                            if (!string.IsNullOrEmpty(itemCache.onlineKey))
                            {
                                listSpCacheitem.Add(itemCache);
                            }
                        }
                    }
                }
            }
            return listSpCacheitem;
        }

        /// <summary>
        /// 获得系统id 对应 系统实体信息
        /// </summary>
        private void GetDicSysidAndSysInfo()
        {
            // Loads only while the cache is null or empty, so an empty load is retried on the next
            // call. Entries are stored through the indexer, so a repeated Id keeps the last item
            // instead of throwing.
            if (_dicSysidAndSysInfo == null || _dicSysidAndSysInfo.Count <= 0)
            {
                _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
                IList<Sys_sysInfo> listSysSysInfos = ToolServer.SysData.GetSysInfos();
                if (listSysSysInfos != null && listSysSysInfos.Count > 0)
                {
                    _dicSysidAndSysInfo = new Dictionary<int, Sys_sysInfo>();
                    foreach (Sys_sysInfo item in listSysSysInfos)
                    {
                        this._dicSysidAndSysInfo[item.Id] = item;
                    }
                }
            }
        }
    }
}
