/*
 * Builds and shows the list of products waiting to be downloaded, then hands that list to the
 * download step. Each entry point records the current operation step and gathers products from one
 * of three places: a shop fetch (with a polling cloud task as a fallback for the Taobao fetch), a
 * product list passed in by the caller, or a URL matched against a regex. It turns those products
 * into wait-download records, skipping any already in the download service or already in the
 * in-memory list, saves them through _spItemListService and binds them to the view, filtered
 * against history data when the user config asks for it. OnNextStep replaces all stored records
 * with the chosen list and starts the download-details presenter. The service properties are
 * created lazily through ObjectGetter, and most of them are given CommonData.ToolCode on first
 * use.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Threading;
using System.IO;
using Newtonsoft.Json;
using Renrafen.ToolBox.DbEntity;


namespace Renrafen.Tool.CreateVideo.Presenter
{
    /// <summary>
    /// 选择商品表现者
    /// </summary>
    public class ChooseItemPresenter : IChooseItemPresenter
    {
        #region 字段属性

        /// <summary>
        /// 要下载的商品列表
        /// </summary>
        private IList<Sp_waitDownloadItem> _waitDownLoadList = new List<Sp_waitDownloadItem>();
        /// <summary>
        /// 监控商品服务
        /// </summary>
        private ISpWaitDownloadItemService _downloadItemService;
        /// <summary>
        /// Set only by the five-argument Start, before any fetch runs, and read by GetAlibabaItems.
        /// An Alibaba fetch therefore uses the home page URL from the latest Start call, and the
        /// field stays empty if that overload was never called.
        /// </summary>
        private string _homePageUrl = string.Empty;
        /// <summary>
        /// 未订购时允许的最大商品数
        /// </summary>
        private int _maxNum = 5;
        /// <summary>
        /// 要下载的商品服务，监控商品服务
        /// </summary>
        private ISpWaitDownloadItemService DownloadItemService
        {
            get
            {
                // The instance is created on first access and stamped with ToolCode once. An
                // instance assigned through the setter is used as given, without any ToolCode
                // assignment here.
                if (_downloadItemService == null)
                {
                    _downloadItemService = ObjectGetter.GetService<ISpWaitDownloadItemService>();
                    _downloadItemService.ToolCode = CommonData.ToolCode;
                }
                return _downloadItemService;
            }
            set
            {
                _downloadItemService = value;
            }
        }

        /// <summary>
        /// 选择商品服务
        /// </summary>
        private IChooseItemService _chooseItemService;
        /// <summary>
        /// 选择商品服务
        /// </summary>
        public IChooseItemService ChooseItemService
        {
            get
            {
                if (_chooseItemService == null)
                {
                    // Unlike the other lazily created services, no ToolCode is assigned here. The
                    // instance is used exactly as ObjectGetter returns it.
                    _chooseItemService = ObjectGetter.GetService<IChooseItemService>();
                }
                return _chooseItemService;
            }
        }

        private ISpItemService _spItemService; 
        /// <summary>
        /// Used only in OnNextStep, to clear all stored items before the new wait list is written.
        /// </summary>
        private ISpItemService SpItemService
        {
            get
            {
                if (_spItemService == null)
                {
                    _spItemService = ObjectGetter.GetService<ISpItemService>();
                    _spItemService.ToolCode = CommonData.ToolCode;
                }
                return _spItemService;
            }
            set
            {
                _spItemService = value;
            }
        }

        private IPaipaiShopService _paipaiShopService;
        /// <summary>
        /// Backs GetPaipaiItems, which calls it with or without a list of numeric category ids.
        /// </summary>
        private IPaipaiShopService PaipaiShopService
        {
            get
            {
                if (_paipaiShopService == null)
                {
                    _paipaiShopService = ObjectGetter.GetService<IPaipaiShopService>();
                    _paipaiShopService.ToolCode = CommonData.ToolCode;
                }
                return _paipaiShopService;
            }
            set
            {
                _paipaiShopService = value;
            }
        }

        private IAlibabaService _alibabaService;
        /// <summary>
        /// Backs GetAlibabaItems, which always passes _homePageUrl along with the nick.
        /// </summary>
        private IAlibabaService AlibabaService
        {
            get
            {
                if (_alibabaService == null)
                {
                    _alibabaService = ObjectGetter.GetService<IAlibabaService>();
                    _alibabaService.ToolCode = CommonData.ToolCode;
                }
                return _alibabaService;
            }
            set
            {
                _alibabaService = value;
            }
        }

        private ITaobaoService _taobaoService; 
        /// <summary>
        /// Backs the direct fetch in GetTaobaoItems. The cloud task fallback runs only when this
        /// fetch returns nothing.
        /// </summary>
        private ITaobaoService TaobaoService
        {
            get
            {
                if (_taobaoService == null)
                {
                    _taobaoService = ObjectGetter.GetService<ITaobaoService>();
                    _taobaoService.ToolCode = CommonData.ToolCode;
                }
                return _taobaoService;
            }
            set
            {
                _taobaoService = value;
            }
        }

        /// <summary>
        /// Started at the very end of OnNextStep, whether or not any items were written.
        /// </summary>
        private IDownloadDetailsPresenter _downLoadPresenter;
        /// <summary>
        /// 下载详情表现者
        /// </summary>
        public IDownloadDetailsPresenter DownLoadPresenter
        {
            get
            {
                if (_downLoadPresenter == null)
                {
                    _downLoadPresenter = ObjectGetter.GetPresenter<IDownloadDetailsPresenter>();
                }
                return _downLoadPresenter;
            }
            set
            {
                _downLoadPresenter = value;
            }
        }

        /// <summary>
        /// Each Start overload reads the last step from here, sets its Option and stores it again
        /// through AddStep.
        /// </summary>
        private IOperateService _operateService;
        /// <summary>
        /// 操作服务，记录当前的操作
        /// </summary>
        public IOperateService OperateService
        {
            get
            {
                if (_operateService == null)
                {
                    _operateService = ObjectGetter.GetService<IOperateService>();
                    _operateService.ToolCode = CommonData.ToolCode;
                }
                return _operateService;
            }
            set
            {
                _operateService = value;
            }
        }

        /// <summary>
        /// Supplies the history records that GetNewItemListByHistoryData filters against, and
        /// clears them in OnClearHistoryData.
        /// </summary>
        private ICommonService _commonService;
        /// <summary>
        /// 公用服务
        /// </summary>
        public ICommonService CommonService
        {
            get
            {
                if (_commonService == null)
                {
                    _commonService = ObjectGetter.GetService<ICommonService>();
                    _commonService.ToolCode = CommonData.ToolCode;
                }
                return _commonService;
            }
            set
            {
                _commonService = value;
            }
        }

        /// <summary>
        /// Consulted only from OnNextStep, when the tool is not ordered and the chosen list is
        /// longer than _maxNum.
        /// </summary>
        private ITryUsePresenter _tryUsePresenter;
        /// <summary>
        /// 试用表现者
        /// </summary>
        public ITryUsePresenter TryUsePresenter
        {
            get
            {
                if (_tryUsePresenter == null)
                {
                    _tryUsePresenter = ObjectGetter.GetPresenter<ITryUsePresenter>();
                    _tryUsePresenter.ToolCode = CommonData.ToolCode;
                }
                return _tryUsePresenter;
            }
            set
            {
                _tryUsePresenter = value;
            }
        }


        #endregion

        #region 构造函数
        private IChooseItemView _chooseItemView;
        /// <summary>
        /// Holds the saved wait list that OnShowSpItemList and GetSpWaitDownloadItemForSpItemList
        /// reload; the Start overloads write to it.
        /// </summary>
        private ISpItemListService _spItemListService;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="chooseItemView">选择商品界面</param>
        /// <param name="spItemListService">监控商品列表业务</param>
        public ChooseItemPresenter(IChooseItemView chooseItemView, ISpItemListService spItemListService)
        {
            _chooseItemView = chooseItemView;
            // Gives the view a reference back to this presenter, so the view object must already
            // exist when the presenter is constructed.
            _chooseItemView.ChooseItemPresenter = this;
            _spItemListService = spItemListService;
        }
        #endregion

        #region 公有方法
        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // Reuses the last recorded step when there is one; otherwise it creates a new step
            // stamped with the current time and user. Either way Option is overwritten with 2
            // before the step is added.
            OperationData step = OperateService.GetLastStep();
            if (step == null)
            {
                step = new OperationData();
                step.ModifyTime = DateTime.Now;
                step.RenrafenUserName = CurrentLoginUser.UserName;
            }
            step.Option = 2;
            OperateService.AddStep(step);
            // The config value is read as a string with a default of "false". An empty value
            // leaves the flag false; any other value goes through DataConvert.ToBoolean.
            string isExcludeHistoryDataCfg = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, "false");
            bool isExcludeHistoryData = false;
            if (!string.IsNullOrEmpty(isExcludeHistoryDataCfg))
            {
                isExcludeHistoryData = DataConvert.ToBoolean(isExcludeHistoryDataCfg);
            }
            // Only reloads and shows the saved list; this overload fetches and saves nothing.
            OnShowSpItemList(isExcludeHistoryData);
        }
        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="nick">掌柜名</param>
        /// <param name="isTmall">是否天猫</param>
        /// <param name="categoryIdList">分类ID列表</param>
        /// <param name="homePageUrl">主要Url的主页Url</param>
        public void Start(int sysId, string nick, bool isTmall, List<string> categoryIdList, string homePageUrl)
        {
            // Stored before fetching because GetAlibabaItems reads this field while the
            // progress-bar fetch runs.
            _homePageUrl = homePageUrl;
            
            OperationData step = OperateService.GetLastStep();
            if (step == null)
            {
                step = new OperationData();
                step.ModifyTime = DateTime.Now;
                step.RenrafenUserName = CurrentLoginUser.UserName;
            }
            step.Option = 2;
            OperateService.AddStep(step);

            IList<ProductInfo> proList = new List<ProductInfo>();
            // An empty nick skips every fetch. proList stays an empty list, so only the current
            // contents of _waitDownLoadList are saved again.
            if (!string.IsNullOrEmpty(nick))
            {
                // sysId 1 routes to the Taobao fetch, 2 to the Paipai fetch and the ShopType.阿里巴巴
                // value to the Alibaba fetch. Any other value leaves proList empty.
                switch (sysId)
                {
                    case 1:
                        // The delegate receives this object array as its params, in the order it
                        // unpacks them. The result is cast with as, so a null or non-list result
                        // makes proList null, which the check below skips.
                        proList = ExcuteUseProgessBar.Excute("获取淘宝店铺商品", GetTaobaoItems, new object[] { nick, isTmall, categoryIdList }) as IList<ProductInfo>;
                        break;
                    case 2:
                        proList = ExcuteUseProgessBar.Excute("获取拍拍店铺商品", GetPaipaiItems, new object[] { nick, categoryIdList }) as IList<ProductInfo>;
                        break;
                    case (int)ShopType.阿里巴巴:
                        proList = ExcuteUseProgessBar.Excute("获取阿里巴巴店铺商品", GetAlibabaItems, new object[] { nick, categoryIdList }) as IList<ProductInfo>;
                        break;
                    default:
                        break;
                }
            }

            if (proList != null)
            {
                for (int i = 0; i < proList.Count; i++)
                {
                    // Two duplicate checks run in turn: first against records the download service
                    // already holds by ItemCode, then against the in-memory list by Onlinekey.
                    // Example: incoming codes A, B, A with none stored gives A added, B added and
                    // the second A rejected by CheckExists, so two records result.
                    if (!DownloadItemService.GetHasWaitDownLoad(proList[i].ItemCode))
                    {
                        Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem();
                        waitItem.Sysid = proList[i].SysId;
                        waitItem.Onlinekey = proList[i].ItemCode;
                        waitItem.Name = proList[i].Name;
                        // Every new record starts with Downloadstate 0 and is stamped with the
                        // current user and time.
                        waitItem.Downloadstate = 0;
                        waitItem.Detailurl = proList[i].Url;
                        waitItem.Modifytime = DateTime.Now;
                        waitItem.Sszgusername = CurrentLoginUser.UserName;
                        if (!CheckExists(waitItem, _waitDownLoadList))
                        {
                            _waitDownLoadList.Add(waitItem);
                        }
                    }
                }
            }

            // Saves the whole field, not just this call's additions. The field still holds
            // whatever OnShowSpItemList last loaded, so earlier entries are saved again together
            // with the new ones.
            _spItemListService.SaveList(_waitDownLoadList);

            string isExcludeHistoryDataCfg = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, "false");
            bool isExcludeHistoryData = false;
            if (!string.IsNullOrEmpty(isExcludeHistoryDataCfg))
            {
                isExcludeHistoryData = DataConvert.ToBoolean(isExcludeHistoryDataCfg);
            }
            OnShowSpItemList(isExcludeHistoryData);
        }
        /// <summary>
        /// 开始商品详情信息下载（以制定的商品详细信息下载）
        /// </summary>
        /// <param name="proList">商品详细信息列表</param>
        public void StartWithProductInfo(List<ProductInfo> proList)
        {
            // Follows the same flow as the five-argument Start, but takes products from the caller
            // instead of fetching a shop, and caps the text lengths before queuing.
            OperationData step = OperateService.GetLastStep();
            if (step == null)
            {
                step = new OperationData();
                step.ModifyTime = DateTime.Now;
                step.RenrafenUserName = CurrentLoginUser.UserName;
            }
            step.Option = 2;
            OperateService.AddStep(step);

            if (proList != null)
            {
                for (int i = 0; i < proList.Count; i++)
                {
                    if (!DownloadItemService.GetHasWaitDownLoad(proList[i].ItemCode))
                    {
                        Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem();
                        waitItem.Sysid = proList[i].SysId;
                        waitItem.Onlinekey = proList[i].ItemCode;
                        waitItem.Name = proList[i].Name;
                        waitItem.Downloadstate = 0;
                        waitItem.Detailurl = proList[i].Url;
                        waitItem.Modifytime = DateTime.Now;
                        waitItem.Sszgusername = CurrentLoginUser.UserName;

                        //截取指定长度的字符
                        if (waitItem.Name.Length > 255)
                        {
                            // The text is HTML-decoded first because decoding entities shortens
                            // it, and it is cut only if it is still over 255 characters. Example:
                            // a 300-character name whose entities decode to 250 characters is kept
                            // whole; a 300-character plain name keeps its first 255 characters.
                            waitItem.Name = HttpUtility.HtmlDecode(waitItem.Name);
                            if (waitItem.Name.Length > 255)
                                waitItem.Name = waitItem.Name.Substring(0, 255);
                        }
                        // Detailurl gets the same decode-then-truncate treatment, which keeps it
                        // within 255 characters.
                        if (waitItem.Detailurl.Length > 255)
                        {
                            waitItem.Detailurl = HttpUtility.HtmlDecode(waitItem.Detailurl);
                            if (waitItem.Detailurl.Length > 255)
                                waitItem.Detailurl = waitItem.Detailurl.Substring(0, 255);
                        }

                        if (!CheckExists(waitItem, _waitDownLoadList))
                        {
                            _waitDownLoadList.Add(waitItem);
                        }
                    }
                }
            }
            // As in Start, this saves the full field, including entries loaded before the call.
            _spItemListService.SaveList(_waitDownLoadList);

            string isExcludeHistoryDataCfg = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, "false");
            bool isExcludeHistoryData = false;
            if (!string.IsNullOrEmpty(isExcludeHistoryDataCfg))
            {
                isExcludeHistoryData = DataConvert.ToBoolean(isExcludeHistoryDataCfg);
            }
            OnShowSpItemList(isExcludeHistoryData);
        }
        /// <summary>
        /// 从链接地址中获取商品编号
        /// </summary>
        /// <param name="url">链接地址</param>
        /// <returns></returns>
        public ProductInfo GetPrdInfo(string url, bool needCheckSpecificSuffix)
        {
            // A sysId of 0 makes the ref overload try all three platform patterns.
            int sysId = 0;
            return GetPrdInfo(url, ref sysId, needCheckSpecificSuffix);
        }

        /// <summary>
        ///从链接地址中获取商品编号
        /// </summary>
        /// <param name="url">链接地址</param>
        /// <param name="sysId">系统ID</param>
        /// <returns></returns>
        public ProductInfo GetPrdInfo(string url, ref int sysId, bool needCheckSpecificSuffix)
        {
            ProductInfo product = null;
            string pattern = string.Empty;
            // A platform block runs when sysId names that platform or is 0. The blocks are tried
            // in the order Taobao, Paipai, Alibaba, and the first pattern that matches wins. Each
            // pattern comes from sys config and falls back to the PublicParameter default when the
            // config value is empty.
            if (sysId == (int)ShopType.淘宝 || sysId == 0)
            {
                pattern = ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "SnatchUrl", "");
                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = PublicParameter.taobaoPattern;
                }
                product = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (product != null)
                {
                    // Only this branch writes the platform back through ref sysId. The Paipai and
                    // Alibaba branches set product.SysId only, so for a Paipai URL with sysId 0
                    // the product's SysId is set but the caller's sysId stays 0.
                    sysId = (int)ShopType.淘宝;
                    product.SysId = sysId;
                    return product;
                }
            }

            if (sysId == (int)ShopType.拍拍 || sysId == 0)
            {
                // Reached with sysId 0 only when the Taobao pattern did not match.
                pattern = pattern = ToolServer.ConfigData.GetSysConfig("AppConfig", "Paipai", "SnatchUrl", "");
                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = PublicParameter.paipaiPattern;
                }
                product = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (product != null)
                {
                    product.SysId = (int)ShopType.拍拍;
                    return product;
                }
            }

            if (sysId == 0 || sysId == (int)ShopType.阿里巴巴)
            {
                pattern = pattern = ToolServer.ConfigData.GetSysConfig("AppConfig", "Alibaba", "SnatchUrl", "");
                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = PublicParameter.alibabaPattern;
                }
                product = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (product != null)
                {
                    product.SysId = (int)ShopType.阿里巴巴;
                    return product;
                }
            }

            // Reached when no tried pattern matched, or when sysId named none of the three
            // platforms.
            return null;
            
        }
        /// <summary>
        /// 从链接地址中获取商品编号
        /// </summary>
        /// <param name="url">链接地址</param>
        /// <param name="pattern">验证字符串</param>
        /// <returns></returns>
        public ProductInfo GetPrdInfo(string url, string pattern, bool needCheckSpecificSuffix)
        {
            // Matching ignores case. ItemCode is filled only when the pattern defines a named
            // group itemCode that took part in the match; otherwise a product is still returned
            // with ItemCode unset. Name and Url are both set to the raw URL.
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = regex.Match(url);
            if (match.Success)
            {
                ProductInfo product = new ProductInfo();
                product.Url = url;
                product.Name = url;

                if (match.Groups["itemCode"].Success)
                {
                    product.ItemCode = match.Groups["itemCode"].Value;
                }

                return product;
            }
            return null;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 获取淘宝商品
        /// </summary>
        /// <param name="parms">参数</param>
        /// <returns></returns>
        private object GetTaobaoItems(params object[] parms)
        {
            // parms arrive in the order Start builds them: nick, the isTmall flag and the category
            // id strings.
            IList<ProductInfo> proList = new List<ProductInfo>();
            // Null or empty parms return null, which Start's null check treats as no products.
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }
            string nick = DataConvert.ToString(parms[0]);
            bool isTmall = DataConvert.ToBoolean(parms[1]);
            List<string> proStrList = parms[2] as List<string>;

            List<long> categoryIdList = new List<long>();
            // The start time is taken here so that the duration of the direct service call can
            // decide below whether the cloud fallback runs.
            DateTime startTime = DateTime.Now;
            if (proStrList != null && proStrList.Count > 0)
            {
                foreach (var item in proStrList)
                {
                    categoryIdList.Add(DataConvert.ToLong(item));
                }

                proList = TaobaoService.GetItems(nick, isTmall, categoryIdList);
            }
            else
            {
                proList = TaobaoService.GetItems(nick, isTmall);
            }

            DateTime endTime = DateTime.Now;
            // A non-empty direct result is returned at once; the fallback is considered only for
            // an empty or null result.
            if (proList != null && proList.Count > 0)
            {
                return proList;
            }

            TimeSpan ts = endTime - startTime;

            // The cloud task is submitted only if the empty result came back within 20 seconds.
            // Example: an empty result after 5 seconds triggers the task, while an empty result
            // after 30 seconds is returned as is.
            if (ts.TotalSeconds <= 20.0)
            {
                if (proStrList == null)
                {
                    proStrList = new List<string>();
                }

                // The category strings are copied into an array. With no categories, a single "0"
                // entry is sent instead.
                string[] list = null;
                if (proStrList.Count > 0)
                {
                    list = new string[proStrList.Count];
                    for (int i = 0; i < proStrList.Count; ++i)
                    {
                        list[i] = proStrList[i];
                    }
                }
                else
                {
                    list = new string[1];
                    list[0] = "0";
                }

                // isTmall is passed as 1 or 0; the other literal arguments are passed exactly as
                // written. The returned task id then drives the blocking poll below.
                int taskId = ToolServer.CloudSnatch.SubmitSnatchTask(1, CommonData.ToolCode, list, 1, nick, (isTmall ? 1 : 0));
                proList = WaitDownloadFinish(taskId);
            }

            return proList;
        }
        /// <summary>
        /// 等待下载完成
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <returns></returns>
        private IList<ProductInfo> WaitDownloadFinish(int taskId)
        {
            IList<ProductInfo> proList = new List<ProductInfo>();
            // A non-positive task id returns an empty list without polling.
            if (taskId <= 0)
            {
                return proList;
            }
            // Keyed by ItemCode to remove duplicates across all polls, whereas OperateSnatchItem
            // only removes duplicates within one batch.
            Dictionary<string, string> items = new Dictionary<string, string>();
            // Acts as an idle timer: it is reset whenever a poll returns unprocessed rows.
            DateTime startDoTime = DateTime.Now;
            while (true)
            {
                bool finishFlag = false;
                try
                {
                    int successNum = 0;
                    int failureNum = 0;
                    int finishNum = 0;
                    int totalNum = 0;
                    // Only the finish flag is used; the four counts are discarded.
                    finishFlag = ToolServer.CloudSnatch.SnatchTaskIsFinish(taskId, out successNum, out failureNum, out finishNum, out totalNum);
                    IList<Snatch_item> spItems = ToolServer.CloudSnatch.GetItemNoOperate(taskId);
                    if (spItems != null && spItems.Count > 0)
                    {
                        startDoTime = DateTime.Now;
                    }

                    IList<ProductInfo> pros = OperateSnatchItem(spItems);
                    if (pros != null && pros.Count >= 0)
                    {
                        for (int i = 0; i < pros.Count; i++)
                        {
                            if (!items.ContainsKey(pros[i].ItemCode))
                            {
                                items[pros[i].ItemCode] = pros[i].ItemCode;
                                proList.Add(pros[i]);
                            }
                        }
                    }

                    // After their products are collected, each fetched row is flagged through
                    // SetItemHasOperate by its Id.
                    for (int i = 0; i < spItems.Count; i++)
                    {
                        ToolServer.CloudSnatch.SetItemHasOperate(spItems[i].Id);
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and polling continues. finishFlag stays false in this
                    // case, so the loop can then end only through the idle timeout.
                    Log.WriteLog("刷新商品下载状态出现异常", ex);
                }

                if (finishFlag)
                {
                    break; // 完成了
                }

                TimeSpan noDoItemTime = DateTime.Now - startDoTime;
                // The loop ends after more than 5 minutes without new rows, with a 5-second sleep
                // between polls. Example: rows arrive at minutes 0 and 2 and then stop, so the
                // loop ends shortly after minute 7 unless the task reports finished first.
                if (noDoItemTime.TotalMinutes > 5)
                {
                    /* 5分钟没有下载到商品 */
                    break;
                }
                //等待5秒
                System.Threading.Thread.Sleep(5000);
            }

            return proList;
        }
        /// <summary>
        /// 处理抓取结果
        /// </summary>
        /// <param name="itemList">商品列表</param>
        private IList<ProductInfo> OperateSnatchItem(IList<Snatch_item> itemList)
        {
            IList<ProductInfo> proList = new List<ProductInfo>();
            // A null or empty batch yields an empty list, not null.
            if (itemList == null || itemList.Count <= 0)
            {
                return proList;
            }

            Dictionary<string, string> items = new Dictionary<string, string>();
            IList<ProductInfo> pros = new List<ProductInfo>();
            JsonSerializer serializer = new JsonSerializer();
            for (int i = 0; i < itemList.Count; i++)
            {
                // Three kinds of row are skipped: rows already flagged as operated (Hasoperate 1),
                // rows with Snatchstate 0 and rows with InitialStatus 0.
                if (itemList[i].Hasoperate == 1)
                {/* 已经经过处理了 */
                    continue;
                }
                if (itemList[i].Snatchstate == 0)
                { /*还没有抓取成功*/
                    continue;
                }

                if (itemList[i].InitialStatus == 0)
                { /* 抓取还没有开始*/
                    continue;
                }
                string sid = itemList[i].Itemonlinekey;
                try
                {
                    List<ProductInfo> responseResult = null;
                    string content = string.Empty;
                    // Resultcontent holds a base64 string, decoded and then deserialized as a JSON
                    // list of ProductInfo. Empty content leaves responseResult null, so that row
                    // is logged and skipped.
                    if (!string.IsNullOrEmpty(itemList[i].Resultcontent))
                    {
                        content = itemList[i].Resultcontent;
                        content = DecodeBase64String(content);
                        JsonReader reader = new JsonTextReader(new StringReader(content));
                        responseResult = serializer.Deserialize<List<ProductInfo>>(reader);
                        reader.Close();
                    }
                    string strMsg = string.Empty;
                    if (responseResult == null)
                    {
                        strMsg = "listResponse请求失败";
                        Log.WriteLog(strMsg);
                        continue;
                    }

                    pros = responseResult;

                    if (pros != null && pros.Count >= 0)
                    {
                        for (int x = 0; x < pros.Count; x++)
                        {
                            // Products from several rows with the same ItemCode are kept once,
                            // first occurrence wins.
                            if (!items.ContainsKey(pros[x].ItemCode))
                            {
                                items[pros[x].ItemCode] = pros[x].ItemCode;
                                proList.Add(pros[x]);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one row is logged, and the loop moves on to the remaining rows.
                    string strError = "处理listResponse结果失败";
                    Log.WriteLog(strError, ex);
                }
            }

            return proList;
        }
        /// <summary>
        /// 解码base64字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string DecodeBase64String(string str)
        {
            // Null or empty input returns an empty string without decoding.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // Percent-encoded forms of the three base64 symbols are turned back into =, / and +
            // before decoding. Example: "ab%2Bc%3D" becomes "ab+c=".
            str = str.Replace("%3D", "=");
            str = str.Replace("%2F", "/");
            str = str.Replace("%2B", "+");
            str = Base64.FromBase64(str);
            return str;
        }
        /// <summary>
        /// 获取阿里巴巴商品
        /// </summary>
        /// <param name="parms">参数</param>
        /// <returns></returns>
        private object GetAlibabaItems(params object[] parms)
        {
            // parms arrive as nick and category strings. Unlike the Taobao and Paipai paths, the
            // strings are passed through unconverted, together with _homePageUrl.
            IList<ProductInfo> proList = new List<ProductInfo>();

            if (parms == null || parms.Length <= 0)
            {
                return null;
            }
            string nick = DataConvert.ToString(parms[0]);
            List<string> proStrList = parms[1] as List<string>;
            if (proStrList != null && proStrList.Count > 0)
            {
                proList = AlibabaService.GetItems(nick, proStrList, _homePageUrl);
            }
            else
            {
                proList = AlibabaService.GetItems(nick, _homePageUrl);
            }
            return proList;
        }
        /// <summary>
        /// 获取拍拍商品
        /// </summary>
        /// <param name="parms">参数</param>
        /// <returns></returns>
        private object GetPaipaiItems(params object[] parms)
        {
            IList<ProductInfo> proList = new List<ProductInfo>();

            if (parms == null || parms.Length <= 0)
            {
                return null;
            }
            string nick = DataConvert.ToString(parms[0]);
            List<string> proStrList = parms[1] as List<string>;
            // The category strings are converted to long one by one through DataConvert.ToLong
            // before the service call.
            List<long> categoryIdList = new List<long>();
            if (proStrList != null && proStrList.Count > 0)
            {
                foreach (var item in proStrList)
                {
                    categoryIdList.Add(DataConvert.ToLong(item));
                }

                proList = PaipaiShopService.GetItems(nick, categoryIdList);
            }
            else
            {
                proList = PaipaiShopService.GetItems(nick);
            }

            return proList;
        }
        /// <summary>
        /// 检查要监控的商品是否已经存在
        /// </summary>
        /// <param name="item">监控商品</param>
        /// <param name="waitDownLoadList"></param>
        /// <returns></returns>
        private bool CheckExists(Sp_waitDownloadItem item, IList<Sp_waitDownloadItem> waitDownLoadList)
        {
            // Two records count as the same only when their Onlinekey values are equal; names are
            // not compared. The scan is linear over the list.
            if (waitDownLoadList == null || waitDownLoadList.Count <= 0)
            {
                return false;
            }
            foreach (Sp_waitDownloadItem _item in waitDownLoadList)
            {
                if (_item.Onlinekey == item.Onlinekey)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// 获取待下载商品监控商品列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_waitDownloadItem> GetSpWaitDownloadItem()
        {
            // Queries the download service directly for the current user, passing 1 as the second
            // argument.
            int num = 1;
            return DownloadItemService.GetUnDownLoadList(CurrentLoginUser.UserName, num);
        }

        /// <summary>
        /// 按照是否排除历史数据，获取待下载监控商品列表
        /// </summary>
        /// <param name="isExcludeHistoryData">是否排除历史数据</param>
        /// <returns></returns>
        public IList<Sp_waitDownloadItem> GetSpWaitDownloadItemForSpItemList(bool isExcludeHistoryData)
        {
            // Reads the saved list from _spItemListService, not the in-memory field, and filters
            // it only when asked.
            IList<Sp_waitDownloadItem> currentSourceItemList = _spItemListService.GetWaitDownLoadList();
            if (!isExcludeHistoryData)
            {
                return currentSourceItemList;
            }

            List<Sp_waitDownloadItem> newItemList = GetNewItemListByHistoryData(currentSourceItemList);

            return newItemList;
        }

        public void OnRestart()
        {
            IChooseSourcesShopPresenter chooseSourcesShopPresenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
            // Hands control back to the source-shop presenter to start over.
            chooseSourcesShopPresenter.ReStart();
        }
        /// <summary>
        /// 表示ChooseItemView的下一步操作
        /// </summary>
        /// <param name="waitDownloadItemList">商品</param>
        public void OnNextStep(IList<Sp_waitDownloadItem> waitDownloadItemList)
        {
            // The trial check applies only when the tool is not ordered and more than _maxNum
            // items are chosen. Example: 6 items on an unordered tool ask TryUsePresenter, and a
            // true answer stops here without saving or starting; 5 items go straight through.
            if (!ToolServer.RenrafenData.ServiceIsOrder(CommonData.ToolCode))
            {
                if (waitDownloadItemList.Count > _maxNum)
                {
                    bool isShowTryUse = TryUsePresenter.IsShowTryUse();
                    if (isShowTryUse)
                    {
                        return;
                    }
                }
            }

            // For a non-empty list, all stored items, wait records and video details are removed
            // before the new list is added. An empty list leaves stored data untouched, yet the
            // download presenter still starts.
            if (waitDownloadItemList != null && waitDownloadItemList.Count > 0)
            {
                SpItemService.ClearAll();
                DownloadItemService.DeleteAll();
                ChooseItemService.DeleteAllVideoDetails();
                DownloadItemService.AddList(waitDownloadItemList);
            }

            DownLoadPresenter.Start();
        }
        /// <summary>
        /// 显示已经加入监控的商品列表界面
        /// </summary>
        public void OnShowSpItemList(bool isExcludeHistoryData)
        {
            // Replaces the in-memory field with the saved list, so later Start calls deduplicate
            // against what was just loaded.
            _waitDownLoadList = _spItemListService.GetWaitDownLoadList();

            if (!isExcludeHistoryData)
            {
                _chooseItemView.BindGridView(_waitDownLoadList,isExcludeHistoryData);
            }
            else
            {
                // The filtered list is shown, but the field keeps the unfiltered list.
                List<Sp_waitDownloadItem> newItemList = GetNewItemListByHistoryData(_waitDownLoadList);

                _chooseItemView.BindGridView(newItemList, isExcludeHistoryData);
            }

            _chooseItemView.ShowView();
        }

        /// <summary>
        /// An item is dropped when its non-empty Name equals any history Itemname, or its non-empty
        /// Onlinekey equals any history Onlinekey. Example: history holds name "X" with key "1",
        /// and the items ("X","2"), ("Y","1") and ("Y","3") leave only ("Y","3"). The lookups use
        /// List.Contains, so the cost grows with items times history size.
        /// </summary>
        private List<Sp_waitDownloadItem> GetNewItemListByHistoryData(IList<Sp_waitDownloadItem> _waitDownLoadList)
        {
            List<Sp_waitDownloadItem> newItemList = new List<Sp_waitDownloadItem>();
            //获取历史数据
            IList<Historydata> allHistoryData = CommonService.GetAllHistoryData();
            List<string> sidlist = new List<string>();
            List<string> titlelist = new List<string>();
            if (allHistoryData != null && allHistoryData.Count > 0)
            {
                foreach (var item in allHistoryData)
                {
                    if (!string.IsNullOrEmpty(item.Itemname))
                    {
                        titlelist.Add(item.Itemname);
                    }
                    if (!string.IsNullOrEmpty(item.Onlinekey))
                    {
                        sidlist.Add(item.Onlinekey);
                    }
                }
            }
            // A null list yields an empty result; the order of the kept items is preserved.
            if (_waitDownLoadList != null && _waitDownLoadList.Count >= 0)
            {
                foreach (var item in _waitDownLoadList)
                {
                    if (!string.IsNullOrEmpty(item.Name) && titlelist.Contains(item.Name))
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(item.Onlinekey) && sidlist.Contains(item.Onlinekey))
                    {
                        continue;
                    }
                    newItemList.Add(item);
                }
            }

            return newItemList;
        }
        /// <summary>
        /// 清除历史
        /// </summary>
        public void OnClearHistoryData()
        {
            // Clears the stored history, so the next filtered view keeps every wait item.
            CommonService.ClearHistoryData();
        }
        /// <summary>
        /// 是否需要提示下单复制促销价格功能高级版
        /// </summary>
        public bool NeedOrderHighVer()
        {
            // Passes fixed arguments to the ordering check for this tool and returns its answer
            // unchanged.
            return ToolServer.RenrafenData.NeedOrderHighVer(CommonData.ToolCode
                , "复制促销价格", 2
                , "专业版", true);
        }
        #endregion
    }
}
