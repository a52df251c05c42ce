/*
 * Backs a product-picking screen that gathers product pages and whole shops from Taobao/Tmall,
 * Paipai and Alibaba into an in-memory waiting list, shows that list in the view's grid, and hands
 * it to the download presenter. Single pages are recognised by matching their URL against regex
 * patterns. Whole shops are fetched through the platform services behind a progress bar, and
 * Taobao can fall back to a cloud snatch task that is polled until it finishes. Every add path
 * skips items already persisted as waiting (GetHasWaitDownLoad) or already in the list
 * (CheckExists, by Onlinekey) before rebinding the grid. A small XML file next to the assembly
 * keeps recently visited URLs, and CSV/tab text files import and export name/link pairs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using System.Collections;
using System.Reflection;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ToAlibaba.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ToAlibaba.View;
using System.Windows.Forms;
using System.Web;
using Newtonsoft.Json;
using System.Text;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ToAlibaba.Presenter
{
    /// <summary>
    /// Presenter that owns the waiting list shown in the view; the view gets a back-reference to it
    /// in the constructor, and OnReturn feeds edited items back in from the download step.
    /// </summary>
    public class ChooseItemPresenter : IChooseItemPresenter
    {
        /// <summary>
        /// Items currently shown in the grid; every add path appends here, OnReturn replaces it,
        /// and the category-based shop download clears it first.
        /// </summary>
        private IList<Sp_waitDownloadItem> _waitDownLoadList;
        private IPaipaiShopService _paipaiShopService;
        private ITaobaoService _taobaoService;
        private IAlibabaService _alibabaService;
        private ISpItemService _spItemService;
        private IOperateService _operateService;
        private IChooseItemView _chooseItemView;
        private ISpWaitDownloadItemService _downloadItemService;
        /// <summary>
        /// While true, GetPrdInfo never tries the Paipai URL pattern.
        /// </summary>
        private bool _isOnlyShowAlibaba = true;
        private ITryUsePresenter _tryUsePresenter;
        private string _serviceCode = string.Empty;

        /// <summary>
        /// Decides whether the view offers the shop-snatch controls; set in Start from the per-user
        /// config and passed to every ShowControl call.
        /// </summary>
        private bool _isShowSnatchShop;
        /// <summary>
        /// Only read by DownloadWholeShop, where false blocks Paipai shop downloads.
        /// </summary>
        private bool _isCanSnatchPaipai;

        public ChooseItemPresenter(ISpWaitDownloadItemService downloadItemService, IChooseItemView chooseItemView,
            IPaipaiShopService paipaiShopService, ITaobaoService taobaoSerivce, IAlibabaService alibabaService, 
            IOperateService operateService, ISpItemService spItemService)
        {
            // Each service gets the tool code right after injection, before any call that might
            // depend on it.
            _downloadItemService = downloadItemService;
            _downloadItemService.ToolCode = Common.CommonData.ToolCode;
            _chooseItemView = chooseItemView;
            // Registers this presenter with the view so view events can call back into it.
            _chooseItemView.Presenter = this;
            _waitDownLoadList = new List<Sp_waitDownloadItem>();
            _paipaiShopService = paipaiShopService;
            _paipaiShopService.ToolCode = Common.CommonData.ToolCode;
            _taobaoService = taobaoSerivce;
            _taobaoService.ToolCode = Common.CommonData.ToolCode;
            _alibabaService = alibabaService;
            _alibabaService.ToolCode = Common.CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = Common.CommonData.ToolCode;
            _spItemService = spItemService;
            _spItemService.ToolCode = Common.CommonData.ToolCode;
        }

        private IDownloadItemsPresrnter _downLoadPresenter;
        /// <summary>
        /// Lazily fetched from ObjectGetter on first use, so OnNextStep can start the download step
        /// without constructor wiring; a setter lets a caller inject one instead.
        /// </summary>
        public IDownloadItemsPresrnter DownLoadPresenter
        {
            get
            {
                if (_downLoadPresenter == null)
                {
                    _downLoadPresenter = ObjectGetter.GetPresenter<IDownloadItemsPresrnter>();
                }
                return _downLoadPresenter;
            }
            set
            {
                _downLoadPresenter = value;
            }
        }

        /// <summary>
        /// Clears prior operation steps, works out the snatch-shop flag, then shows the saved URLs
        /// and, unless the user turned it off, the tips view.
        /// </summary>
        public void Start()
        {
            ClearOperation();
            // A missing value means the flag was never stored for this user, so it is computed
            // from the service record below.
            string isShowSnatchShop = ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", CurrentLoginUser.UserName, "pohShctanSwohSsi", string.Empty);
            if (string.IsNullOrEmpty(isShowSnatchShop))
            {
                //获取该工具的服务信息
                string strToolCode = Common.CommonData.ToolCode.ToUpper();
                GetUserServiceResponse response = ToolBox.Tool.ToolServer.RenrafenData.GetUserService(strToolCode, false);
                // The flag is only stored when the service call succeeded with both dates present;
                // otherwise it stays unset and this branch runs again on the next Start.
                if (response != null && response.IsOk && !string.IsNullOrEmpty(response.EffectiveDate) && !string.IsNullOrEmpty(response.ExpiryDate))
                {
                    // Accounts whose service took effect before a fixed cutoff date get the
                    // snatch-shop controls; their expiry date is stored so later starts can check
                    // it without calling the service.
                    if (DataConvert.ToDateTime(response.EffectiveDate) < DataConvert.ToDateTime("2013-04-16"))
                    {
                        _isShowSnatchShop = true;
                        ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", CurrentLoginUser.UserName, "ExpiryDate", response.ExpiryDate);
                    }
                    ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", CurrentLoginUser.UserName, "pohShctanSwohSsi", DataConvert.ToString(_isShowSnatchShop));
                }
            }
            else
            {
                // With the flag already stored as true, the stored expiry date is compared with
                // now and the stored flag is reset to "false" once it has passed.
                if (DataConvert.ToBoolean(isShowSnatchShop))
                {
                    string strExpiryDateTime = ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", CurrentLoginUser.UserName, "ExpiryDate", string.Empty);
                    if (DataConvert.ToDateTime(strExpiryDateTime) < DateTime.Now)
                    {
                        ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", CurrentLoginUser.UserName, "pohShctanSwohSsi", "false");
                        _isShowSnatchShop = false;
                    }
                    _isShowSnatchShop = DataConvert.ToBoolean(isShowSnatchShop);
                }
                else
                {
                    _isShowSnatchShop = DataConvert.ToBoolean(isShowSnatchShop);
                }
            }
            string[] urls = GetUrls();
            _chooseItemView.ShowControl(urls, _isShowSnatchShop);
            // The tips view setting is read from a shared "ToAlibaba" section rather than a
            // per-user one.
            string NoShowTipView = ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig",
                       "ToAlibaba",
                       "NoShowTipView", "false");
            if (!DataConvert.ToBoolean(NoShowTipView))
            {
                _chooseItemView.ShowTipsView();
            } 
        }

        /// <summary>
        /// Re-reads the saved URL history and redraws the view controls with the current
        /// snatch-shop flag.
        /// </summary>
        public void ShowUrls()
        {
            string[] urls = GetUrls();
            _chooseItemView.ShowControl(urls, _isShowSnatchShop);
        }

        /// <summary>
        /// Reads every "urlAddress" entry from the XML history file; GetFile creates that file
        /// first if it is missing.
        /// </summary>
        private string[] GetUrls()
        {
            string filePath = GetFile();
            XmlConfigUtil xmlUtil = new XmlConfigUtil(filePath);
            if (xmlUtil != null)
            {
                string[] urls = xmlUtil.GetXmlConfigs("urlAddress");
                return urls;
            }
            return null;
        }

        /// <summary>
        /// Adds the page the user is viewing; it fails with a message box if the link has no name
        /// or URL, or if the URL matches no product pattern.
        /// </summary>
        public void OnDownloadCurrentItem(LinkInfo linkInfo)
        {
            if (string.IsNullOrEmpty(linkInfo.LinkName) || string.IsNullOrEmpty(linkInfo.LinkUrl))
            {
                XtraMessageBox.Show("进行此次操作，未获取到正确的商品页面地址！", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }
            
            // false skips the suffix check; sysId defaults to 0, so every enabled platform pattern
            // is tried in turn.
            ProductInfo prd = GetPrdInfo(linkInfo.LinkUrl, false);

            if (prd != null)
            {
                // GetProAndInsert trims the platform suffix from the page title and appends the
                // item unless it is already waiting.
                _waitDownLoadList = GetProAndInsert(prd, _waitDownLoadList, linkInfo);
            }
            else
            {
                XtraMessageBox.Show("进行此次操作，须进入具体的商品页面！", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }
          
            {
                // The grid is rebound only when the list has at least one item, so an empty list
                // leaves the grid as it was.
                if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
                {
                    _chooseItemView.BindGridView(_waitDownLoadList);
                }
            }
        }

        /// <summary>
        /// Variant for a ProductInfo that is already parsed: its URL and name are wrapped in a
        /// LinkInfo so GetProAndInsert can apply the same title trimming.
        /// </summary>
        public void OnDownloadCurrentItem(ProductInfo productInfo)
        {
            LinkInfo linkInfo = new LinkInfo();
            linkInfo.LinkUrl = productInfo.Url;
            linkInfo.LinkName = productInfo.Name;
            if (productInfo != null)
            {
                _waitDownLoadList = GetProAndInsert(productInfo, _waitDownLoadList, linkInfo);
            }

            {
                if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
                {
                    _chooseItemView.BindGridView(_waitDownLoadList);
                }
            }
        }

        /// <summary>
        /// Adds every product collected from a listing page, keyed by item code, and does nothing
        /// when the dictionary is empty.
        /// </summary>
        public void OnDownLoadPageItems(Dictionary<string, ProductInfo> dic)
        {
            if (dic.Count > 0)
            {
                foreach (ProductInfo prd in dic.Values)
                {
                    if (!_downloadItemService.GetHasWaitDownLoad(prd.ItemCode))
                    {
                        Sp_waitDownloadItem item = new Sp_waitDownloadItem();
                        item.Sysid = prd.SysId;
                        item.Onlinekey = prd.ItemCode;
                        item.Name = prd.Name;
                        item.Detailurl = prd.Url;
                        // A product with no name shows its detail URL in the grid instead of a
                        // blank cell.
                        if (string.IsNullOrEmpty(item.Name))
                        {
                            item.Name = item.Detailurl;
                        }
                        item.Modifytime = DateTime.Now;
                        item.Sszgusername = CurrentLoginUser.UserName;
                        if (!CheckExists(item, _waitDownLoadList))
                        {
                            _waitDownLoadList.Add(item);
                        }
                    }
                }
                {
                    if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
                    {
                        _chooseItemView.BindGridView(_waitDownLoadList);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches an entire shop (no category filter) for the given platform and appends the
        /// results to the existing waiting list.
        /// </summary>
        public void OnDownLoadShopItems(string nick, int sysId, bool isTmall, string homePageUr)
        {
            IList<ProductInfo> list = new List<ProductInfo>();
            if (!string.IsNullOrEmpty(nick))
            {
                // The params handed to Excute must match the positional layout each Get*Items
                // method reads: Taobao [nick, isTmall], Paipai [nick], Alibaba [nick, homeUrl].
                switch (sysId)
                {
                    case (int)SysEnum.淘宝:
                        string doingTaobao = "获取淘宝店铺商品";
                        ExcuteDelegate taobaoExcute = new ExcuteDelegate(GetTaobaoItems);
                        // The cast with as yields null if the delegate returns null or something
                        // other than an IList<ProductInfo>; the null check below then skips the
                        // add loop.
                        list = ExcuteUseProgessBar.Excute(doingTaobao, taobaoExcute, nick, isTmall) as IList<ProductInfo>;
                    break;
                    case (int)SysEnum.拍拍:
                        string doingPaipai = "获取拍拍店铺商品";
                        ExcuteDelegate paipaiExcute = new ExcuteDelegate(GetPaipaiItems);
                        list = ExcuteUseProgessBar.Excute(doingPaipai, paipaiExcute, nick) as IList<ProductInfo>;
                        break;
                    case (int)SysEnum.阿里巴巴:
                        string doingAlibaba = "获取阿里巴巴店铺商品";
                        ExcuteDelegate alibabaExcute = new ExcuteDelegate(GetAlibabaItems);
                        list = ExcuteUseProgessBar.Excute(doingAlibaba, alibabaExcute, nick, homePageUr) as IList<ProductInfo>;
                        break;
                }
            }

            // Items already persisted as waiting, or already in the in-memory list, are skipped,
            // so repeating a shop download adds only new item codes.
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (!_downloadItemService.GetHasWaitDownLoad(list[i].ItemCode))
                    {
                        Sp_waitDownloadItem item = new Sp_waitDownloadItem();
                        item.Sysid = list[i].SysId;
                        item.Onlinekey = list[i].ItemCode;
                        item.Name = list[i].Name;
                        item.Detailurl = list[i].Url;
                        item.Modifytime = DateTime.Now;
                        item.Sszgusername = CurrentLoginUser.UserName;
                        if (!CheckExists(item, _waitDownLoadList))
                        {
                            _waitDownLoadList.Add(item);
                        }
                    }
                }
            }
            {
                if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
                {
                    _chooseItemView.BindGridView(_waitDownLoadList);
                }
            }
        }

        /// <summary>
        /// Fetches Taobao/Tmall shop items directly and falls back to a cloud snatch task when the
        /// direct call returns nothing quickly. Expects params [nick, isTmall] with an optional
        /// third List&lt;long&gt; of category ids.
        /// </summary>
        private object GetTaobaoItems(params object[] parms)
        {
            IList<ProductInfo> list = new List<ProductInfo>();
            if (parms == null || parms.Length <= 0) return null;

            string nick = DataConvert.ToString(parms[0]);

            // parms[1] is read without a length check, so callers must always pass isTmall after
            // the nick.
            bool isTmaill = DataConvert.ToBoolean(parms[1]);

            List<long> categoryIdList = null;
            if (parms.Length > 2)
            {
                categoryIdList = parms[2] as List<long>;
            }
            if (categoryIdList == null)
            {
                categoryIdList = new List<long>();
            }

            // The direct call is timed so a slow empty result is not followed by a second long
            // wait in the cloud task.
            DateTime dt1 = DateTime.Now;
            if (categoryIdList.Count > 0)
            {
                list = _taobaoService.GetItems(nick, isTmaill, categoryIdList);
            }
            else
            {
                list = _taobaoService.GetItems(nick, isTmaill);
            }
            DateTime dt2 = DateTime.Now;

            if (list != null && list.Count > 0)
            {
                return list;
            }

            TimeSpan ts = dt2 - dt1;
            // An empty result that took over 120 seconds is returned as is, so the cloud task runs
            // only after a fast failure, e.g. empty after 10 s.
            if (ts.TotalSeconds > 120)
            {
                return list;
            } 
     
            string[] categoryIds = null;
            // Category ids go to the cloud task as strings; with no categories a single "0" is
            // sent, e.g. [12, 34] becomes {"12","34"} and an empty list becomes {"0"}.
            if (categoryIdList.Count > 0)
            { 
                categoryIds = new string[categoryIdList.Count];
                for (int i = 0; i < categoryIdList.Count; i++)
                {
                    categoryIds[i] = categoryIdList[i].ToString();
                } 
            }
            else
            {
                categoryIds = new string[1];
                categoryIds[0] = "0";
            }

            // The returned task id is polled by WaitDownloadFinish, which returns an empty list at
            // once for ids of zero or less.
            int taskId = ToolBox.Tool.ToolServer.CloudSnatch.SubmitSnatchTask(1, Common.CommonData.ToolCode, categoryIds, 1, nick, isTmaill ? 1: 0);
            list = WaitDownloadFinish(taskId);
            return list;  
        }

        /// <summary>
        /// Polls the cloud snatch task every 5 seconds, collecting parsed products and marking each
        /// fetched record as operated so it is not returned again.
        /// </summary>
        private IList<ProductInfo> WaitDownloadFinish(int taskId)
        {
            IList<ProductInfo> list = new List<ProductInfo>();
            if (taskId <= 0)
            {
                return list;
            }

            // Tracks item codes across polls so a product reported in several batches is added
            // once.
            Dictionary<string, string> dicOnlineKey = new Dictionary<string, string>();

            // Time of the last poll that returned records; the idle timeout counts from here.
            DateTime dtLast = DateTime.Now;
            while (true)
            { 
                bool isFinish = false;
                try
                { 
                    int status = 0;
                    int totalPage = 0;
                    int totalItmCnt = 0;
                    int totalNoOpeItm = 0;
                    // The finish flag is read before the pending items are fetched, so the batch
                    // fetched in the same round is still processed before the loop exits on
                    // isFinish.
                    isFinish = ToolBox.Tool.ToolServer.CloudSnatch.SnatchTaskIsFinish(taskId, out status, out totalPage, out totalItmCnt, out totalNoOpeItm);
                    IList<Snatch_item> itemList = ToolBox.Tool.ToolServer.CloudSnatch.GetItemNoOperate(taskId);
                    if (itemList != null && itemList.Count > 0)
                    {
                        dtLast = DateTime.Now;
                    }

                    IList<ProductInfo> listRes = OperateSnatchItem(itemList);
                    if (listRes != null && listRes.Count >= 0)
                    {
                        for (int i = 0; i < listRes.Count; i++)
                        {
                            if (!dicOnlineKey.ContainsKey(listRes[i].ItemCode))
                            {
                                dicOnlineKey[listRes[i].ItemCode] = listRes[i].ItemCode;
                                list.Add(listRes[i]);
                            }
                        }
                    }

                    // Each fetched record is flagged as operated after parsing, even ones
                    // OperateSnatchItem skipped or failed to parse.
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        ToolBox.Tool.ToolServer.CloudSnatch.SetItemHasOperate(itemList[i].Id);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("刷新商品下载状态出现异常", ex);
                }
                if (isFinish)
                {
                    break;
                }

                // Stops after 5 minutes with no new records; at one poll every 5 seconds that is
                // about 60 empty polls in a row.
                if ((DateTime.Now - dtLast).TotalMinutes > 5)
                {
                    break;
                }

                System.Threading.Thread.Sleep(5000);
            }

            return list; 
        }

        /// <summary>
        /// Turns snatch records into products: each usable record carries a Base64 JSON array of
        /// ProductInfo in Resultcontent, and products are de-duplicated by item code within this
        /// batch.
        /// </summary>
        private IList<ProductInfo> OperateSnatchItem(IList<Snatch_item> itemList)
        {
            IList<ProductInfo> list = new List<ProductInfo>();
            if (itemList == null || itemList.Count <= 0)
            {
                return list;
            }

            Dictionary<string, string> dicOnlineKey = new Dictionary<string, string>();

            IList<ProductInfo> productInfoList = new List<ProductInfo>();
            JsonSerializer json = new JsonSerializer();
            for (int i = 0; i < itemList.Count; i++)
            {
                // Skips records already operated, not snatched, or whose initial status is 0.
                if (itemList[i].Hasoperate == 1 || itemList[i].Snatchstate == 0 || itemList[i].InitialStatus == 0)
                {
                    continue;
                }

                string onlienKey = itemList[i].Itemonlinekey;
                try
                {
                    List<ProductInfo> listProduct = null;
                    string str = string.Empty;
                    if (!string.IsNullOrEmpty(itemList[i].Resultcontent))
                    {
                        str = itemList[i].Resultcontent;
                        str = DecodeBase64String(str);
                        JsonReader reader = new JsonTextReader(new StringReader(str));
                        listProduct = json.Deserialize<List<ProductInfo>>(reader);
                        reader.Close();
                    }

                    string msg = string.Empty;
                    // An empty Resultcontent leaves listProduct null, so that record is logged and
                    // skipped like a failed parse.
                    if (listProduct == null)
                    {
                        msg = "listResponse请求失败";
                        Log.WriteLog(msg);
                        continue;
                    }

                    productInfoList = listProduct;
 
                    if (productInfoList != null && productInfoList.Count >= 0)
                    {
                        for (int j = 0; j < productInfoList.Count; j++)
                        {
                            if (!dicOnlineKey.ContainsKey(productInfoList[j].ItemCode))
                            {
                                dicOnlineKey[productInfoList[j].ItemCode] = productInfoList[j].ItemCode;
                                list.Add(productInfoList[j]);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string msg = "处理listResponse结果失败";
                    Log.WriteLog(msg, ex);
                }

            }

            return list;
        }

        /// <summary>
        /// Undoes percent-encoding of the three Base64 characters that URL encoding changes, then
        /// Base64-decodes; e.g. "YQ%3D%3D" becomes "YQ==" before decoding.
        /// </summary>
        private string DecodeBase64String(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            str = str.Replace("%3D", "=");
            str = str.Replace("%2F", "/");
            str = str.Replace("%2B", "+");
            str = Base64.FromBase64(str);

            return str;
        }

        /// <summary>
        /// Fetches Paipai shop items with params [nick] or [nick, List&lt;long&gt; categories]; a
        /// missing nick returns null and an empty or absent category list fetches the whole shop.
        /// </summary>
        private object GetPaipaiItems(params object[] parms)
        {
            IList<ProductInfo> list = new List<ProductInfo>();
            if (parms == null || parms.Length <= 0) return null;

            string nick = DataConvert.ToString(parms[0]);
            if (string.IsNullOrEmpty(nick))
            {
                return null;
            }
            if (parms.Length > 1)
            {
                var reParms = parms[1] as List<long>;
                if (reParms != null && reParms.Count > 0)
                {
                    list = _paipaiShopService.GetItems(nick, reParms);
                }
                else
                {
                    list = _paipaiShopService.GetItems(nick);
                }
            }
            else
            {
                list = _paipaiShopService.GetItems(nick);
            }
            return list;
        }

        /// <summary>
        /// Fetches Alibaba shop items with params [nick, homeUrl] or [nick, homeUrl,
        /// List&lt;long&gt; categories]; a missing nick returns null.
        /// </summary>
        private object GetAlibabaItems(params object[] parms)
        {
            IList<ProductInfo> list = new List<ProductInfo>();
            if (parms == null || parms.Length <= 0) return null;

            string nick = DataConvert.ToString(parms[0]);
            if (string.IsNullOrEmpty(nick))
            {
                return null;
            }
            string homeUrl = string.Empty;
            List<string> categoryIdList = new List<string>();
            // Exactly two params means no category filter; an empty home URL is passed to the
            // service as string.Empty.
            if (parms.Length > 1 && parms.Length < 3)
            {
                homeUrl = parms[1].ToString();
                if (!string.IsNullOrEmpty(homeUrl))
                {
                    list = _alibabaService.GetItems(nick, homeUrl);
                }
                else
                {
                    list = _alibabaService.GetItems(nick, string.Empty);
                }
            }
            else if (parms.Length > 2)
            {
                homeUrl = parms[1].ToString();
                // With three params the category ids are turned into strings; e.g. [5, 9] becomes
                // ["5","9"] and selects the category overload of GetItems.
                var reParms = parms[2] as List<long>;
                foreach (long cId in reParms)
                {
                    categoryIdList.Add(cId.ToString());
                }

                if (categoryIdList != null && categoryIdList.Count > 0 && !string.IsNullOrEmpty(homeUrl))
                {
                    list = _alibabaService.GetItems(nick, categoryIdList, homeUrl);
                }
                else if (categoryIdList != null && categoryIdList.Count > 0 && string.IsNullOrEmpty(homeUrl))
                {
                    list = _alibabaService.GetItems(nick, categoryIdList, string.Empty);
                }
                else
                {
                    list = _alibabaService.GetItems(nick, string.Empty);
                }
            }
            else
            {
                list = _alibabaService.GetItems(nick, string.Empty);
            }

            return list;
        }

        /// <summary>
        /// Linear search of the waiting list by Onlinekey, called once per candidate item, so
        /// adding n items costs about n²/2 comparisons.
        /// </summary>
        private bool CheckExists(Sp_waitDownloadItem item, IList<Sp_waitDownloadItem> waitDownLoadList)
        {
            foreach (Sp_waitDownloadItem w in waitDownLoadList)
            {
                if (w.Onlinekey == item.Onlinekey)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the first waiting item with the given online key from the list, from the
        /// waiting-download store, from the item store and from the returned-items map.
        /// </summary>
        public void DeleteWaitDownLoad(string keys)
        {
            if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
            {
                foreach (Sp_waitDownloadItem item in _waitDownLoadList)
                {
                    if (item.Onlinekey == keys)
                    {
                        _waitDownLoadList.Remove(item);
                        _downloadItemService.Delete(item.Onlinekey);
                        _spItemService.DeleteByOnlineKey(keys);
                        if (_dic.ContainsKey(keys))
                        {
                            _dic.Remove(keys);
                        }
                        // Stopping right after Remove keeps the foreach from advancing over the
                        // changed collection, which for a List<T> would throw.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the selected items as waiting downloads with state 0, then starts the download
        /// presenter.
        /// </summary>
        public void OnNextStep(IList<Sp_waitDownloadItem> itemList)
        {
            if (itemList != null && itemList.Count > 0)
            {
                foreach (Sp_waitDownloadItem item in itemList)
                {
                    if (_dic != null)
                    {
                        // Keys in _dic came back through OnReturn and were saved on an earlier
                        // step, so only items not in it are added again.
                        if (!_dic.ContainsKey(item.Onlinekey))
                        {
                            item.Sszgusername = CurrentLoginUser.UserName;
                            item.Downloadstate = 0;
                            _downloadItemService.Add(item);
                        }
                    }
                    else
                    {
                        item.Sszgusername = CurrentLoginUser.UserName;
                        item.Downloadstate = 0;
                        _downloadItemService.Add(item);
                    }
                }
            }
            DownLoadPresenter.Start();
        }

        /// <summary>
        /// 解析商品信息并插入等待列表
        /// </summary>
        /// <param name="productInfo">商品信息</param>
        /// <param name="list">等待列表集合</param>
        /// <param name="link">链接列表集合</param>
        /// <returns></returns>
        IList<Sp_waitDownloadItem> GetProAndInsert(ProductInfo productInfo, IList<Sp_waitDownloadItem> list, LinkInfo linkInfo)
        {
            // Only acts when a product and a link name are present; otherwise the list is returned
            // unchanged.
            if (productInfo != null && !string.IsNullOrEmpty(linkInfo.LinkName) && linkInfo != null)
            {
                string name = linkInfo.LinkName;
                if (productInfo.SysId == (int)SysEnumSnatch.淘宝)
                {
                    // Drops the text after the last "-" only when the dash is past the first
                    // character, e.g. "Shirt-Shop" becomes "Shirt" while "-Shirt" stays whole.
                    if (name.LastIndexOf("-") > 0)
                    {
                        name = name.Substring(0, name.LastIndexOf("-"));//去除-淘宝网
                    }
                }
                else if (productInfo.SysId == (int)SysEnumSnatch.拍拍)
                {
                    if (name.LastIndexOf("|") > 0)
                    {
                        name = name.Substring(0, name.LastIndexOf("|"));//去除-拍拍网
                    }
                }
                productInfo.Name = name;
                if (!_downloadItemService.GetHasWaitDownLoad(productInfo.ItemCode))
                {
                    Sp_waitDownloadItem item = new Sp_waitDownloadItem();
                    item.Sysid = productInfo.SysId;
                    item.Onlinekey = productInfo.ItemCode;
                    item.Name = productInfo.Name;
                    item.Detailurl = productInfo.Url;
                    item.Modifytime = DateTime.Now;
                    item.Sszgusername = CurrentLoginUser.UserName;
                    // Duplicates are checked against the presenter's _waitDownLoadList, which is
                    // the same list every caller passes in.
                    if (!CheckExists(item, _waitDownLoadList))
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Convenience overload that tries every enabled platform pattern (sysId 0).
        /// </summary>
        public ProductInfo GetPrdInfo(string url, bool needCheckSpecificSuffix)
        {
            int sysId = 0;
            return GetPrdInfo(url, ref sysId, needCheckSpecificSuffix);
        }

        /// <summary>
        /// Tries platform URL patterns in order (Paipai if enabled, Taobao, Alibaba) and returns
        /// the first match tagged with its SysId; a non-zero sysId limits the search to that
        /// platform, e.g. 7 tries only Alibaba.
        /// </summary>
        public ProductInfo GetPrdInfo(string url, ref int sysId, bool needCheckSpecificSuffix)
        {
            ProductInfo pInfo = null;
            string pattern = string.Empty;
            if (!_isOnlyShowAlibaba)//false展示拍拍，目前都是true
            {
                if (sysId == 0 || sysId == 2) //拍拍
                {
                    pattern = @"http://auction\d.paipai.com/search/0/(?<itemCode>\w*)|http://auction\d.paipai.com/(?<itemCode>\w*)|http://beauty.paipai.com/.*[?&]info=(?<itemCode>\w*)";
                    pInfo = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                    if (pInfo != null)
                    {
                        pInfo.SysId = (int)SysEnumSnatch.拍拍;
                        return pInfo;
                    }
                }
            }
            if (sysId == 0 || sysId == 1)
            {
                // Taobao and Alibaba product patterns come from system config, so recognised URL
                // shapes can change without a code change.
                pattern = ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "SnatchUrl", "");
                pInfo = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (pInfo != null)
                {
                    // Only the Taobao branch writes the platform back through the ref sysId; the
                    // other branches only set it on the product.
                    sysId = (int)SysEnumSnatch.淘宝;
                    pInfo.SysId = sysId;
                    return pInfo;
                }
            }
            if (sysId == 0 || sysId == 7)//阿里巴巴
            {
                pattern = ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", 
                    "Alibaba", "SnatchUrl", "");
                pInfo = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (pInfo != null)
                {
                    pInfo.SysId = (int)SysEnumSnatch.阿里巴巴;
                    return pInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据格式获得信息
        /// </summary>
        /// <param name="url"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public ProductInfo GetPrdInfo(string url, string pattern, bool needCheckSpecificSuffix)
        {
            // Matches case-insensitively and keeps the whole URL; ItemCode is set only when the
            // pattern's named group "itemCode" matched, otherwise it stays unset.
            Regex reg = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = reg.Match(url);
            if (match.Success)
            {
                ProductInfo p = new ProductInfo();
                p.Url = url;
                if (match.Groups["itemCode"].Success)
                {
                    p.ItemCode = match.Groups["itemCode"].Value;
                }
                return p;
            }
            return null;
        }

        /// <summary>
        /// The view cast with as; null if the view is not a UserControl.
        /// </summary>
        public UserControl ChooseItemView
        {
            get { return _chooseItemView as UserControl; }
        }

        /// <summary>
        /// Adds a newly visited URL to the history file unless it is already there (compared
        /// case-insensitively), keeping at most 10 entries.
        /// </summary>
        public void OnNavigateNewUrl(string url)
        {
            string filePath = GetFile();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filePath);

            XmlNodeList nodes = xmlDoc.DocumentElement.ChildNodes;
            bool exists = false;
            if (nodes.Count > 0)
            {
                foreach (XmlNode node in nodes)
                {
                    if (string.Compare(node.InnerText, url, true) == 0)
                    {
                        exists = true;
                        break;
                    }
                }
            }
            if (!exists)
            {
                XmlNode parent = xmlDoc.SelectSingleNode("urlAddress");
                int count = parent.ChildNodes.Count;
                // Below 10 entries the URL is appended; at 10 the first, oldest, entry is dropped
                // before appending, so the count stays at 10.
                if (count < 10)
                {
                    XmlElement urlAdd = xmlDoc.CreateElement("option");
                    urlAdd.InnerText = url;
                    parent.AppendChild(urlAdd);

                    xmlDoc.Save(filePath);
                }
                else
                {
                    XmlNode urlNode = parent.ChildNodes[0];
                    parent.RemoveChild(urlNode);
                    XmlElement urlAdd = xmlDoc.CreateElement("option");
                    urlAdd.InnerText = url;
                    parent.AppendChild(urlAdd);
                    xmlDoc.Save(filePath);
                }
            }
        }

        /// <summary>
        /// Resets every recorded operation step; Start and OnReturn both call this before redrawing
        /// the view.
        /// </summary>
        void ClearOperation()
        {
            _operateService.ClearAllStep();
        }

        /// <summary>
        /// Returns the history file path next to the assembly, creating it with a "urlAddress" root
        /// and two default site entries when it does not exist.
        /// </summary>
        private string GetFile()
        {
            string currentDomainDirectory = GetCurrentDomainDirectory();
            string fileName = currentDomainDirectory + "XMLUrl.xml";
            if (!File.Exists(fileName))
            {
                XmlDocument doc = new XmlDocument();
                XmlElement parent = doc.CreateElement("urlAddress");
                doc.AppendChild(parent);

                XmlElement o1 = doc.CreateElement("option");
                o1.InnerText = "http://www.taobao.com";
                parent.AppendChild(o1);

                XmlElement o2 = doc.CreateElement("option");
                o2.InnerText = "http://www.paipai.com";
                parent.AppendChild(o2);

                doc.Save(currentDomainDirectory + "XMLUrl.xml");
            }
            return fileName;
        }

        private string GetCurrentDomainDirectory() // 获取当前运行程序路径 
        {
            // Uses the folder of the executing assembly's first module and makes sure it ends with
            // a separator, so file names can be appended with plain concatenation.
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            if (!directory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                directory += Path.DirectorySeparatorChar;
            }
            return directory;
        }

        /// <summary>
        /// Called when the user goes back from the download step: restores that step's list into
        /// the grid and records every item in _dic so OnNextStep does not save them again.
        /// </summary>
        public void OnReturn(IList<Sp_waitDownloadItem> waitDownLoadItemList)
        {
            _waitDownLoadList = waitDownLoadItemList;
            foreach (Sp_waitDownloadItem item in waitDownLoadItemList)
            {
                _dic[item.Onlinekey] = item;
            }
            ClearOperation();
            {
                string[] urls = GetUrls();
                _chooseItemView.ShowControl(urls, waitDownLoadItemList, _isShowSnatchShop);
            }
        }

        /// <summary>
        /// Online keys of items that came back through OnReturn; OnNextStep skips these and
        /// DeleteWaitDownLoad removes entries from it.
        /// </summary>
        Dictionary<string, Sp_waitDownloadItem> _dic = new Dictionary<string, Sp_waitDownloadItem>();


        /// <summary>
        /// Category-filtered shop download; unlike the other overload it clears the waiting list
        /// first, so the grid shows only this shop's selected categories.
        /// </summary>
        public void OnDownLoadShopItems(string nick, int sysId, bool isTmall, List<long> categoryIdList, string homePageUr)
        {
            IList<ProductInfo> list = new List<ProductInfo>();
            if (!string.IsNullOrEmpty(nick))
            {
                switch (sysId)
                {
                    case (int)SysEnum.淘宝:
                        string doingTaobao = "获取淘宝店铺商品";
                        ExcuteDelegate taobaoExcute = new ExcuteDelegate(GetTaobaoItems);
                        // Categories go last in each param array, matching the three-element
                        // layouts read by GetTaobaoItems and GetAlibabaItems and the two-element
                        // one read by GetPaipaiItems.
                        list = ExcuteUseProgessBar.Excute(doingTaobao, taobaoExcute, nick, isTmall, categoryIdList) as IList<ProductInfo>;
                        break;
                    case (int)SysEnum.拍拍:
                        string doingPaipai = "获取拍拍店铺商品";
                        ExcuteDelegate paipaiExcute = new ExcuteDelegate(GetPaipaiItems);
                        list = ExcuteUseProgessBar.Excute(doingPaipai, paipaiExcute, nick, categoryIdList) as IList<ProductInfo>;
                        break;
                    case (int)SysEnum.阿里巴巴:
                        string doingAlibaba = "获取阿里巴巴店铺商品";
                        ExcuteDelegate alibabaExcute = new ExcuteDelegate(GetAlibabaItems);
                        list = ExcuteUseProgessBar.Excute(doingAlibaba, alibabaExcute, nick, homePageUr, categoryIdList) as IList<ProductInfo>;
                        break;
                }
            }

            if (list != null)
            {
                // The list is cleared only when the fetch returned a list; a null result leaves
                // the old items in place.
                _waitDownLoadList.Clear();
                for (int i = 0; i < list.Count; i++)
                {
                    if (!_downloadItemService.GetHasWaitDownLoad(list[i].ItemCode))
                    {
                        Sp_waitDownloadItem item = new Sp_waitDownloadItem();
                        item.Sysid = list[i].SysId;
                        item.Onlinekey = list[i].ItemCode;
                        item.Name = list[i].Name;
                        item.Detailurl = list[i].Url;
                        item.Modifytime = DateTime.Now;
                        item.Sszgusername = CurrentLoginUser.UserName;
                        if (!CheckExists(item, _waitDownLoadList))
                        {
                            _waitDownLoadList.Add(item);
                        }
                    }
                }
            }
            {
                if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
                {
                    _chooseItemView.BindGridView(_waitDownLoadList);
                }
            }
        }

        /// <summary>
        /// Empties the stored items and Alibaba items before running Start again.
        /// </summary>
        public void ReStart()
        {
            _spItemService.ClearAll();
            _spItemService.DeleteSpAlibabaItem();
            Start();
        }

        /// <summary>
        /// Writes a UTF-16 tab-separated file with a header row of name and link columns; an empty
        /// path or empty list writes nothing.
        /// </summary>
        public void Export(string filePathAndName, List<LinkInfo> listLinkInfo)
        {
            if (string.IsNullOrEmpty(filePathAndName) || listLinkInfo == null || listLinkInfo.Count <= 0)
            {
                return;
            }
            StreamWriter sw = new StreamWriter(filePathAndName, false, System.Text.Encoding.Unicode);
            // The header row is inserted into the caller's own list, so the list the caller holds
            // grows by one entry.
            listLinkInfo.Insert(0, new LinkInfo() { LinkName = "商品名称", LinkUrl = "商品链接" });
            foreach (LinkInfo link in listLinkInfo)
            {
                sw.WriteLine(link.LinkName + "\t" + link.LinkUrl);
            }
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Reads a name/link file back into LinkInfo entries; returns null with a message when
        /// parsing fails or the two expected headers are missing, and null with no message when the
        /// file does not exist.
        /// </summary>
        public List<LinkInfo> Import(string filePathAndName, out string errorMsg)
        {
            errorMsg = string.Empty;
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

            {
                // Every row dictionary comes from the same header line, so checking the first row
                // is enough to validate the whole file.
                if (dicList[0].Count != 2
                    || !dicList[0].ContainsKey("商品名称")
                    || !dicList[0].ContainsKey("商品链接"))
                {
                    errorMsg = "请选择正确的商品抓取地址Csv文件。";
                    return null;
                }
            }

            List<LinkInfo> listInfo = new List<LinkInfo>();
            LinkInfo info = new LinkInfo();
            foreach (Dictionary<string, string> dic in dicList)
            {
                info = new LinkInfo();
                info.LinkUrl = dic.ContainsKey("商品链接") ? dic["商品链接"] : string.Empty;
                // A row with no name column uses its URL as the display name.
                info.LinkName = dic.ContainsKey("商品名称") ? dic["商品名称"] : info.LinkUrl;
                listInfo.Add(info);
            }

            return listInfo;
        }

        /// <summary>
        /// 获取txt文件的编码格式
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private Encoding GetFileEncoding(string fileName)
        {
            // Asks TxtFileEncoding for the file's encoding and falls back to the system default
            // when no name is found.
            Encoding fileEncoding;
            string encodingName = string.Empty;
            if (!String.IsNullOrEmpty(fileName))
            {
                ComModule.Commom.TxtFileEncoding fileEncoding1 = new ComModule.Commom.TxtFileEncoding();
                Encoding encode = fileEncoding1.GetEncoding(fileName);
                encodingName = encode.BodyName.ToString();
            }
            if (!string.IsNullOrEmpty(encodingName))
            {
                fileEncoding = Encoding.GetEncoding(encodingName);
            }
            else
            {
                fileEncoding = Encoding.Default;
            }

            return fileEncoding;
        }

        /// <summary>
        /// Parses with the detected encoding and retries as UTF-8 only when that gave an empty
        /// list; a null result, which means an error, is returned without a retry.
        /// </summary>
        private List<Dictionary<string, string>> ConvertFileToDic(string fileName, out string errorMsg)
        {
            Encoding fileEncoding = GetFileEncoding(fileName); ;
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            list = GetFileToDic(fileName, out errorMsg, fileEncoding);
            if (list != null && list.Count <= 0)
            {
                fileEncoding = Encoding.UTF8;
                list = GetFileToDic(fileName, out errorMsg, fileEncoding);
            }

            return list;
        }

        /// <summary>
        /// Reads the file as delimited text and accepts it only when the header row is exactly the
        /// name and link columns; returns null on a read error and an empty list when no row
        /// qualifies.
        /// </summary>
        private List<Dictionary<string, string>> GetFileToDic(string fileName, out string errorMsg, Encoding fileEncoding)
        {
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();

            errorMsg = string.Empty;

            char fileSplit = ',';

            ComModule.Commom.CsvReader csvReader = null;

            StreamReader myReader = null;
            try
            {
                // Opening fails when another program holds the file, hence the message asking the
                // user to close it.
                myReader = new StreamReader(fileName, fileEncoding);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                errorMsg = "您已经打开了该文件，请先关闭，再导入。";
                return null;
            }

            try
            {
                using (csvReader = new ComModule.Commom.CsvReader(myReader, true, fileSplit))
                {
                    csvReader.MissingFieldAction = ComModule.Commom.MissingFieldAction.ReplaceByEmpty;

                    int fieldCount = 0;
                    try
                    {
                        // If reading the field count throws, the file is reopened and parsed with
                        // tab as the delimiter.
                        fieldCount = csvReader.FieldCount;
                    }
                    catch (Exception)
                    {
                        if (myReader != null)
                        {
                            myReader.Close();
                            myReader.Dispose();
                            myReader = null;
                        }
                        myReader = new StreamReader(fileName, fileEncoding);

                        if (csvReader != null)
                        {
                            csvReader.Dispose();
                        }
                        // fileSplit is always ',', so this expression always picks '\t'.
                        csvReader = new ComModule.Commom.CsvReader(myReader, true, fileSplit == '\t' ? ',' : '\t');
                        fieldCount = csvReader.FieldCount;
                    }
                    // One field or fewer means the delimiter did not split the header, so tab is
                    // tried and then comma once more.
                    if (csvReader.FieldCount <= 1)
                    {
                        if (myReader != null)
                        {
                            myReader.Close();
                            myReader.Dispose();
                            myReader = null;
                        }
                        myReader = new StreamReader(fileName, fileEncoding);

                        if (csvReader != null)
                        {
                            csvReader.Dispose();
                        }
                        csvReader = new ComModule.Commom.CsvReader(myReader, true, fileSplit == '\t' ? ',' : '\t');
                        fieldCount = csvReader.FieldCount;
                        if (fieldCount <= 1)
                        {
                            if (myReader != null)
                            {
                                myReader.Close();
                                myReader.Dispose();
                                myReader = null;
                            }
                            myReader = new StreamReader(fileName, fileEncoding);

                            if (csvReader != null)
                            {
                                csvReader.Dispose();
                            }
                            csvReader = new ComModule.Commom.CsvReader(myReader, true, ',');
                            fieldCount = csvReader.FieldCount;
                        }
                    }

                    string[] headers = csvReader.GetFieldHeaders();
                    // Headers must be exactly the two expected names in this order; any other file
                    // yields no rows here.
                    if (headers.Length == 2 && headers[0].Equals("商品名称") && headers[1].Equals("商品链接"))
                    { 
                        while (csvReader.ReadNextRecord())
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            try
                            {
                                for (int j = 0; j < headers.Length; j++)
                                {
                                    dic[headers[j]] = csvReader[j];
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex);
                                // A record that cannot be read is logged and skipped, and the
                                // remaining rows are still imported.
                                continue;
                            }
                            list.Add(dic);
                        }
                    }
                }
                // Nothing read, or a first row with a single column, triggers one last full pass
                // using comma as the delimiter.
                if (list.Count == 0 || list[0].Count == 1)
                {
                    list.Clear();

                    if (myReader != null)
                    {
                        myReader.Close();
                        myReader.Dispose();
                        myReader = null;
                    }
                    myReader = new StreamReader(fileName, fileEncoding);

                    if (csvReader != null)
                    {
                        csvReader.Dispose();
                    }
                    using (csvReader = new ComModule.Commom.CsvReader(myReader, true, ','))
                    {
                        csvReader.MissingFieldAction = ComModule.Commom.MissingFieldAction.ReplaceByEmpty;

                        int fieldCount = 0;
                        fieldCount = csvReader.FieldCount;
 
                        string[] headers = csvReader.GetFieldHeaders();
                        if (headers.Length == 2 && headers[0].Equals("商品名称") && headers[1].Equals("商品链接"))
                        {
                            while (csvReader.ReadNextRecord())
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();

                                for (int j = 0; j < headers.Length; j++)
                                {
                                    dic[headers[j]] = csvReader[j];
                                }
                                list.Add(dic);
                            }
                        } 
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("导入抓取商品数据包出错", ex);
                list = null;
            }
            finally
            {
                // The readers are disposed again here because the retries above replace them and
                // the last ones may be left open.
                if (csvReader != null)
                {
                    csvReader.Dispose();
                }

                if (myReader != null)
                {
                    myReader.Close();
                    myReader.Dispose();
                    myReader = null;
                }
            }
            return list;
        }

        /// <summary>
        /// 获取网店名称信息
        /// </summary>
        /// <param name="SysID">选择的平台ID</param>
        /// <param name="shopNameOrUrl">旺旺名称或网址</param>
        /// <param name="isNick">是否是旺旺</param>
        /// <param name="isTmall">是否是天猫</param>
        /// <param name="homePageUr">阿里巴巴首页</param>
        /// <returns></returns>
        public string GetShopName(int SysID, string shopNameOrUrl, out bool isNick, out bool isTmall, out string homePageUr)
        {
            // For a URL, resolves the shop nick through the platform service and sets isNick
            // false; for anything else the input is taken as the nick itself. Exceptions are
            // logged and whatever nick was found is returned.
            isTmall = false;
            isNick = false;
            string strShopNick = string.Empty;
            homePageUr = string.Empty;
            try
            {
                switch (SysID)
                {
                    case (int)SysEnum.淘宝:
                        if (shopNameOrUrl.Contains("http://") || shopNameOrUrl.Contains("https://"))
                        {
                            // Tmall is inferred from the ".tmall.com" domain; a URL with neither
                            // domain keeps isTmall false.
                            if (shopNameOrUrl.Contains(".taobao.com"))
                            {
                                isTmall = false;
                            }
                            else if (shopNameOrUrl.Contains(".tmall.com"))
                            {
                                isTmall = true;
                            }
                            strShopNick = _taobaoService.GetShopName(shopNameOrUrl);
                            isNick = false;
                        }
                        else
                        {
                            strShopNick = shopNameOrUrl;
                            isNick = true;
                        }
                        break;
                    case (int)SysEnum.拍拍:
                        if (shopNameOrUrl.Contains("http://") || shopNameOrUrl.Contains("https://"))
                        {
                            strShopNick = _paipaiShopService.GetShopName(shopNameOrUrl);
                            isNick = false;
                        }
                        else
                        {
                            strShopNick = shopNameOrUrl;
                            isNick = true;
                        }
                        break;
                    case (int)SysEnum.阿里巴巴:
                        if (shopNameOrUrl.Contains("http://") || shopNameOrUrl.Contains("https://"))
                        {
                            ExcuteDelegate GetAlibabaDelegate = new ExcuteDelegate(this.GetAlibabaNick);
                            string alibabaDoing = "获取阿里巴巴店铺帐号";
                            strShopNick = ExcuteUseProgessBar.Excute(alibabaDoing, GetAlibabaDelegate, shopNameOrUrl) as string;
                            // The Alibaba nick comes back URL-encoded and is decoded before use;
                            // the home page URL was stored by GetAlibabaNick in the call just
                            // above.
                            strShopNick = HttpUtility.UrlDecode(strShopNick);
                            homePageUr = _homePageUrl;
                            isNick = false;
                        }
                        else
                        {
                            strShopNick = shopNameOrUrl;
                            isNick = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return strShopNick;
        }

        /// <summary>
        /// Lazily fetched trial-use presenter; the tool code is set only when it is created here,
        /// not for one injected through the setter.
        /// </summary>
        public ITryUsePresenter TryUsePresenter
        {
            get
            {
                if (_tryUsePresenter == null)
                {
                    _tryUsePresenter = ObjectGetter.GetPresenter<ITryUsePresenter>();
                    _tryUsePresenter.ToolCode = Common.CommonData.ToolCode;
                }
                return _tryUsePresenter;
            }
            set
            {
                _tryUsePresenter = value;
            }
        }

        /// <summary>
        /// Alibaba shop home page URL, written by GetAlibabaNick and read by GetShopName and
        /// DownloadWholeShop after that call returns.
        /// </summary>
        string _homePageUrl = string.Empty;
        /// <summary>
        /// Progress-bar delegate that resolves an Alibaba nick from a URL and, as a side effect,
        /// stores the shop home page in _homePageUrl.
        /// </summary>
        private object GetAlibabaNick(params object[] parms)
        {
            string shopNameOrUrl = string.Empty;
            if (parms != null && parms.Length > 0)
            {
                shopNameOrUrl = DataConvert.ToString(parms[0]);
            }
            return _alibabaService.GetShopName(shopNameOrUrl, out _homePageUrl);
        }

        /// <summary>
        /// Downloads a shop from a pasted URL: it checks the trial state, finds the platform and
        /// nick from the domain, asks the user when that fails, then shows the category picker.
        /// </summary>
        public void DownloadWholeShop(string url)
        {
            // Without an ordered service the trial presenter decides; if it shows its trial prompt
            // the download stops.
            if (!ToolBox.Tool.ToolServer.RenrafenData.ServiceIsOrder(Common.CommonData.ToolCode))
            {
                bool isShowTryUse = TryUsePresenter.IsShowTryUse();
                if (isShowTryUse) return;
            }

            bool isTmaill = false;
            string shopNick = string.Empty;
            int sysID = 0;
            string shopUrl = url;
            bool isHttpUrl = shopUrl.Contains("http://") || shopUrl.Contains("https://");
            // Platform codes set below are 1 for Taobao/Tmall, 2 for Paipai and 7 for Alibaba,
            // matching the values GetPrdInfo uses.
            if (isHttpUrl && (shopUrl.Contains(".taobao.com") || shopUrl.Contains(".tmall.com")))
            {
                if (shopUrl.Contains(".taobao.com"))
                {
                    isTmaill = false;
                }
                else if (shopUrl.Contains(".tmall.com"))
                {
                    isTmaill = true;
                }
                shopNick = _taobaoService.GetShopName(shopUrl);
                sysID = 1;
            }
            else if (isHttpUrl && (shopUrl.Contains("paipai.com") || shopUrl.Contains("wanggou.com")))
            {
                shopNick = _paipaiShopService.GetShopName(shopUrl);
                sysID = 2;
                if (!_isCanSnatchPaipai)
                {
                    XtraMessageBox.Show("该工具不支持抓取拍拍商品。");
                    return;
                }
            }
            else if (isHttpUrl && (shopUrl.Contains("1688.com") || shopUrl.Contains("alibaba")))
            {
                ExcuteDelegate excuteDelegate = new ExcuteDelegate(this.GetAlibabaNick);
                string searchShopNameDes = "获取阿里巴巴店铺帐号";
                shopNick = ExcuteUseProgessBar.Excute(searchShopNameDes, excuteDelegate, shopUrl) as string;
                sysID = 7;
            }

            // When no nick was found, a dialog asks for the shop, preset to the detected platform,
            // or to Alibaba when the domain was not recognised; its results replace the nick,
            // platform, Tmall flag and home page.
            if (string.IsNullOrEmpty(shopNick))
            {
                GetShopIDForm form;
                if (sysID != 0)
                {
                    form = new GetShopIDForm(sysID, true, this);
                    form.ShowDialog();
                }
                else
                {
                    form = new GetShopIDForm((int)SysEnum.阿里巴巴, true, this);//阿里巴巴
                    form.ShowDialog();
                }
                shopNick = form.ShopNick;
                sysID = form.SysID;
                isTmaill = form.IsTamll;
                _homePageUrl = form.HomePageUr;
            }
            if (!string.IsNullOrEmpty(shopNick) && sysID > 0)
            {
                ShowCategoryView categoryView = new ShowCategoryView(shopNick, sysID, _homePageUrl);
                DialogResult result = categoryView.ShowDialog();
                // OK with at least one selected category downloads only those categories,
                // replacing the list; Yes downloads the whole shop and appends; any other result
                // does nothing.
                if (result == DialogResult.OK)
                {
                    List<long> selectedCategoryList = categoryView._selectedCategoryList;
                    if (selectedCategoryList != null && selectedCategoryList.Count > 0)
                    {
                        OnDownLoadShopItems(shopNick, sysID, isTmaill, selectedCategoryList, _homePageUrl);
                    }
                }
                else if (result == DialogResult.Yes)
                {
                    OnDownLoadShopItems(shopNick, sysID, isTmaill, _homePageUrl);
                }
            }
        }
    }
}
