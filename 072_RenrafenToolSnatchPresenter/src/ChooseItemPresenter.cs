/*
 * Gathers product links from the browsing view into an in-memory pending list and then hands that
 * list to the download presenter. Links can come from the current page, a batch of page products,
 * a whole shop fetched through the platform services, or a file read by Import. GetPrdInfo matches
 * each URL against per-platform regex patterns to find the platform id and the item code. Every
 * add path skips items the download service already holds as pending, and items whose Onlinekey is
 * already in _waitDownLoadList, then rebinds the grid. Start and OnReturn fill the view, and
 * OnNextStep persists the new items, starts the download presenter and releases the view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.Tool.Snatch.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.Snatch.Presenter
{
    /// <summary>
    /// 所需抓取项
    /// </summary>
    public class ChooseItemPresenter : IChooseItemPresenter, IPresenterBase
    {
        /// <summary>
        /// Whether the view offers whole-shop snatching. Start sets it from the cached user config
        /// or from the user service response, and every ShowControl call passes it on.
        /// </summary>
        private bool _isShowSnatchShop;
        ISpWaitDownloadItemService _downloadItemService;
        IChooseItemView _chooseItemView;
        /// <summary>
        /// Pending items shown in the grid. The add paths append here after their duplicate checks,
        /// OnReturn replaces the whole list, and DeleteWaitDownLoad removes entries from it.
        /// </summary>
        IList<Sp_waitDownloadItem> _waitDownLoadList;
        /// <summary>
        /// Items that came back through OnReturn, keyed by Onlinekey. OnNextStep does not Add items
        /// whose key is here, and DeleteWaitDownLoad drops keys from it.
        /// </summary>
        Dictionary<string, Sp_waitDownloadItem> _dic = new Dictionary<string, Sp_waitDownloadItem>();
        IPaipaiShopService _paipaiShopService;
        ITaobaoService _taobaoService;
        IAlibabaService _alibabaService;
        /// <summary>
        /// Starts empty, and OnPayByLklb does nothing while it stays empty.
        /// </summary>
        string _serviceCode = string.Empty;
        ISpItemService _spItemService;
        IOperateService _operateService;
        IDownloadItemsPresrnter _downLoadPresenter;
        /// <summary>
        /// Stamps every service with the current tool code and registers this presenter on the view
        /// so the view can call back into it. _waitDownLoadList starts as an empty list, so the add
        /// methods can append without a null check.
        /// </summary>
        public ChooseItemPresenter(ISpWaitDownloadItemService downloadItemService, IChooseItemView chooseItemView,
            IPaipaiShopService paipaiShopService, ITaobaoService taobaoSerivce, IAlibabaService alibabaService, IOperateService operateService
            , ISpItemService spItemService)
        {
            _downloadItemService = downloadItemService;
            _downloadItemService.ToolCode = CommonData.ToolCode;
            _chooseItemView = chooseItemView;
            _chooseItemView.Presenter = this;
            _waitDownLoadList = new List<Sp_waitDownloadItem>();
            _paipaiShopService = paipaiShopService;
            _paipaiShopService.ToolCode = CommonData.ToolCode;
            _taobaoService = taobaoSerivce;
            _taobaoService.ToolCode = CommonData.ToolCode;
            _alibabaService = alibabaService;
            _alibabaService.ToolCode = CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
        }
        /// <summary>
        /// 下载控制对象
        /// </summary>
        public IDownloadItemsPresrnter DownLoadPresenter
        {
            get
            {
                // Resolved lazily through ObjectGetter on first read, unless the setter has
                // already injected an instance.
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
        /// 图片水印地址
        /// </summary>
        public string WaterPicPath
        {
            get
            {
                // Built from the application directory, the WaterPic subfolder and the tool code,
                // so each tool gets its own watermark folder.
                return AppConfig.CurrentDomainDirectory + "WaterPic\\" + CommonData.ToolCode;
            }
        }
        /// <summary>
        /// 清空临时文件夹
        /// </summary>
        /// <param name="tempFolder">临时文件夹名</param>
        private void ClearTempFolder(string tempFolder)
        {
            // Deletion and creation sit in two separate try blocks, so creation still runs when
            // deletion fails partway. Both failures are only logged, so the caller cannot tell
            // whether the folder was really emptied.
            try
            {
                if (Directory.Exists(tempFolder))
                {
                    DeleteFolder(tempFolder);
                }
            }
            catch (Exception ex)
            {
                //不管出现什么错误，都不引发异常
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
                //不管出现什么错误，都不引发异常
                Log.WriteLog(ex);
            }
        }
        /// <summary>
        /// 递归删除文件夹目录及文件
        /// </summary>
        /// <param name="directoryPath"></param>
        private void DeleteFolder(string directoryPath)
        {

            // Walks files and subfolders together. Files are deleted directly, and folders
            // recurse, so each folder is empty by the time Directory.Delete removes it.
            foreach (string d in Directory.GetFileSystemEntries(directoryPath))
            {
                if (File.Exists(d))
                {
                    //直接删除其中的文件　　　　　　
                    FileInfo fi = new FileInfo(d);
                    // For combined flags Attributes.ToString gives a comma list such as "ReadOnly,
                    // Archive", so the IndexOf test still finds ReadOnly. File.Delete refuses
                    // read-only files, so the attribute is reset to Normal first.
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                    {
                        fi.Attributes = FileAttributes.Normal;
                    }
                    File.Delete(d);
                }
                else
                {
                    //递归删除子文件夹　　
                    DeleteFolder(d);
                }
            }
            //删除已空文件夹
            Directory.Delete(directoryPath);
        }
        /// <summary>
        /// 开始进入抓取页面
        /// </summary>
        public void Start()
        {
            // Clears the recorded operation steps first, so each session starts without leftover
            // steps.
            ClearOperation();
            // Resets the watermark flag for this tool code to "false" on every start.
            ConfigData.SetUserConfig("AppConfig", "ThisIsWaterPic", CommonData.ToolCode, "false");
            // Cached shop-snatching permission for the logged-in user. An empty value means it has
            // not been determined yet, so the user service is asked.
            string snatchShopAuth = ConfigData.GetUserConfig("AppConfig", CurrentLoginUser.UserName, "pohShctanSwohSsi", string.Empty);
            if (string.IsNullOrEmpty(snatchShopAuth))
            {
                string toolCode = CommonData.ToolCode.ToUpper();
                GetUserServiceResponse response = RenrafenData.GetUserService(toolCode, false);
                // Both dates must be present. If any check fails, nothing is cached, and the next
                // Start queries the service again.
                if (response != null && response.IsOk && !string.IsNullOrEmpty(response.EffectiveDate)
                        && !string.IsNullOrEmpty(response.ExpiryDate))
                {
                    // Only a service that became effective before a fixed cutoff date gets shop
                    // snatching, and its expiry date is cached so later starts can check it
                    // locally.
                    if (DataConvert.ToDateTime(response.EffectiveDate) < DataConvert.ToDateTime("2013-04-16"))
                    {
                        _isShowSnatchShop = true;
                        ConfigData.SetUserConfig("AppConfig", CurrentLoginUser.UserName, "ExpiryDate", response.ExpiryDate);
                    }
                    // The result, true or false, is cached, so later starts skip the service call.
                    ConfigData.SetUserConfig("AppConfig", CurrentLoginUser.UserName, "pohShctanSwohSsi", DataConvert.ToString(_isShowSnatchShop));
                }
            }
            else
            {
                if (DataConvert.ToBoolean(snatchShopAuth))
                {
                    string expiryDate = ConfigData.GetUserConfig("AppConfig", CurrentLoginUser.UserName, "ExpiryDate", string.Empty);
                    // Once the cached expiry has passed, the cache is turned to "false". Later
                    // starts then take the false branch and never read the expiry again.
                    if (DataConvert.ToDateTime(expiryDate) < DateTime.Now)
                    {
                        ConfigData.SetUserConfig("AppConfig", CurrentLoginUser.UserName, "pohShctanSwohSsi", "false");
                        _isShowSnatchShop = false;
                    }
                    else
                    {
                        _isShowSnatchShop = DataConvert.ToBoolean(snatchShopAuth);
                    }
                }
                else
                {
                    _isShowSnatchShop = DataConvert.ToBoolean(snatchShopAuth);
                }
            }
            // Fills the address box from the URL history file. GetFile creates that file if it is
            // missing.
            string[] urls = GetUrls();
            _chooseItemView.ShowControl(urls, _isShowSnatchShop);
            // The tips view appears unless the NoShowTipView setting has been saved as true.
            string noShowTipViewStr = ConfigData.GetUserConfig("AppConfig", "Snatch", "NoShowTipView", "false");
            if (!DataConvert.ToBoolean(noShowTipViewStr))
            {
                _chooseItemView.ShowTipsView();
            }
        }
        /// <summary>
        /// 只显示Url
        /// </summary>
        public void ShowUrls()
        {
            // Refreshes only the address list and reuses the current _isShowSnatchShop without
            // checking permission again.
            var urls = GetUrls();
            _chooseItemView.ShowControl(urls, _isShowSnatchShop);
        }
        private string[] GetUrls()
        {
            string xmlFile = GetFile();
            try
            {
                XmlConfigUtil tool = new XmlConfigUtil(xmlFile);
                if (tool != null)
                {
                    // Returns the entries stored under urlAddress. On any exception the view
                    // receives null instead of an array.
                    string[] ss = tool.GetXmlConfigs("urlAddress");
                    return ss;
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        private void GetPayMessage()
        {
        }
        /// <summary>
        /// 刷新付费信息
        /// </summary>
        public void RefGetPayMessage()
        {
            GetPayMessage();
        }
        /// <summary>
        /// 拉卡拉卡付款
        /// </summary>
        public void OnPayByLklb()
        {
            if (!string.IsNullOrEmpty(_serviceCode))
            {
                _chooseItemView.PayByLklb(_serviceCode);
            }
        }
        /// <summary>
        /// 当前抓取
        /// </summary>
        /// <param name="linkInfo"></param>
        public void OnDownloadCurrentItem(LinkInfo linkInfo)
        {
            // An empty URL means the view could not read the page address, so nothing is added.
            if (string.IsNullOrEmpty(linkInfo.LinkUrl))
            {
                XtraMessageBox.Show("进行此次操作，未获取到正确的商品页面地址！", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }
            // GetPrdInfo returns null when no platform pattern matches, and that case is reported
            // as "not a product page".
            ProductInfo productInfo = GetPrdInfo(linkInfo.LinkUrl, false);
            if (productInfo != null)
            {
                // GetProAndInsert appends to the list it is given and returns the same list, so
                // the reassignment keeps the field pointing at it.
                _waitDownLoadList = GetProAndInsert(productInfo, _waitDownLoadList, linkInfo);
            }
            else
            {
                XtraMessageBox.Show("进行此次操作，须进入具体的商品页面！", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }
            // The grid is rebound only when the list is non-empty, so an empty list leaves the
            // grid as it was.
            if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
            {
                _chooseItemView.BindGridView(_waitDownLoadList);
            }
        }
        /// <summary>
        /// 当前抓取
        /// </summary>
        /// <param name="productInfo"></param>
        public void OnDownloadCurrentItem(ProductInfo productInfo)
        {
            // Builds a LinkInfo from the product, so GetProAndInsert can use the product name as
            // the title to trim.
            LinkInfo linkInfo = new LinkInfo();
            linkInfo.LinkUrl = productInfo.Url;
            linkInfo.LinkName = productInfo.Name;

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
        /// 本页批量抓取
        /// </summary>
        /// <param name="dic">本页商品数据</param>
        public void OnDownLoadPageItems(Dictionary<string, ProductInfo> dic)
        {
            // Only the dictionary values are used, and its keys are ignored.
            if (dic.Count > 0)
            {
                foreach (ProductInfo item in dic.Values)
                {
                    // Two duplicate checks run in order. The first skips items the download
                    // service already holds as pending, and the second skips items already in the
                    // in-memory list.
                    if (!_downloadItemService.GetHasWaitDownLoad(item.ItemCode))
                    {
                        Sp_waitDownloadItem waitDownItem = new Sp_waitDownloadItem();
                        waitDownItem.Sysid = item.SysId;
                        waitDownItem.Onlinekey = item.ItemCode;
                        waitDownItem.Name = item.Name;
                        waitDownItem.Detailurl = item.Url;
                        // An item without a name falls back to its URL, so its grid row still has
                        // a label.
                        if (string.IsNullOrEmpty(waitDownItem.Name))
                        {
                            waitDownItem.Name = waitDownItem.Detailurl;
                        }
                        waitDownItem.Modifytime = DateTime.Now;
                        waitDownItem.Sszgusername = CurrentLoginUser.UserName;

                        if (!this.CheckExists(waitDownItem, _waitDownLoadList))
                        {
                            _waitDownLoadList.Add(waitDownItem);
                        }
                    }
                }
                if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
                {
                    _chooseItemView.BindGridView(_waitDownLoadList);
                }
            }
        }
        /// <summary>
        /// 本店抓取
        /// </summary>
        public void OnDownLoadShopItems(string nick, int sysId, bool isTmall)
        {
            IList<ProductInfo> productInfoList = new List<ProductInfo>();
            if (!string.IsNullOrEmpty(nick))
            {
                // Dispatches by platform id. An empty nick or an unknown sysId leaves the list
                // empty, so nothing is added.
                switch (sysId)
                {
                    case (int)SysEnumSnatch.Taobao:
                        // ExcuteUseProgessBar runs the fetch under a progress caption and returns
                        // an object. The "as" cast yields null for any other type, and the null
                        // check below covers that. Passing only two parameters makes
                        // GetTaobaoItems fetch without a category filter.
                        productInfoList = ExcuteUseProgessBar.Excute("获取淘宝店铺商品", this.GetTaobaoItems, new object[] { nick, isTmall }) as IList<ProductInfo>;
                        break;
                    case (int)SysEnumSnatch.Paipai:
                        productInfoList = ExcuteUseProgessBar.Excute("获取拍拍店铺商品", this.GetPaipaiItems, nick) as IList<ProductInfo>;
                        break;
                    case (int)SysEnumSnatch.Alibaba:
                        productInfoList = ExcuteUseProgessBar.Excute("获取阿里巴巴店铺商品", this.GetAlibabaItems, nick) as IList<ProductInfo>;
                        break;
                }
            }
            if (productInfoList != null)
            {
                for (int i = 0; i < productInfoList.Count; i++)
                {
                    // Uses the same two duplicate checks as the page path. Unlike that path, an
                    // empty name is not replaced by the URL here.
                    if (!_downloadItemService.GetHasWaitDownLoad(productInfoList[i].ItemCode))
                    {
                        Sp_waitDownloadItem waitDownItem = new Sp_waitDownloadItem();
                        waitDownItem.Sysid = productInfoList[i].SysId;
                        waitDownItem.Onlinekey = productInfoList[i].ItemCode;
                        waitDownItem.Name = productInfoList[i].Name;
                        waitDownItem.Detailurl = productInfoList[i].Url;
                        waitDownItem.Modifytime = DateTime.Now;
                        waitDownItem.Sszgusername = CurrentLoginUser.UserName;

                        if (!this.CheckExists(waitDownItem, _waitDownLoadList))
                        {
                            _waitDownLoadList.Add(waitDownItem);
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
        /// The parameters are laid out as nick, isTmall and an optional category id list, and a
        /// third element selects the category-filtered fetch. If that element is not a
        /// List&lt;long&gt;, the "as" cast gives null.
        /// </summary>
        private object GetTaobaoItems(params object[] parms)
        {
            IList<ProductInfo> productInfoList = new List<ProductInfo>();
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }
            string nick = DataConvert.ToString(parms[0]);
            bool isTmall = DataConvert.ToBoolean(parms[1]);
            if (parms.Length > 2)
            {
                List<long> categoryIdList = parms[2] as List<long>;
                productInfoList = _taobaoService.GetItems(nick, isTmall, categoryIdList);
            }
            else
            {
                productInfoList = _taobaoService.GetItems(nick, isTmall);
            }
            return productInfoList;
        }
        /// <summary>
        /// The parameters are nick plus an optional category id list. A second element selects the
        /// category-filtered fetch.
        /// </summary>
        private object GetPaipaiItems(params object[] parms)
        {
            IList<ProductInfo> productInfoList = new List<ProductInfo>();
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }
            string nick = DataConvert.ToString(parms[0]);

            if (parms.Length > 1)
            {
                List<long> categoryIdList = parms[1] as List<long>;
                productInfoList = _paipaiShopService.GetItems(nick, categoryIdList);
            }
            else
            {
                productInfoList = _paipaiShopService.GetItems(nick);
            }
            return productInfoList;
        }
        /// <summary>
        /// Only the nick is used. The service is always called with an empty second argument, so
        /// categories never apply to this platform.
        /// </summary>
        private object GetAlibabaItems(params object[] parms)
        {
            IList<ProductInfo> productInfoList = new List<ProductInfo>();
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }
            string nick = DataConvert.ToString(parms[0]);
            productInfoList = _alibabaService.GetItems(nick, string.Empty);
            return productInfoList;
        }
        /// <summary>
        /// Scans the list on Onlinekey using ordinal, case-sensitive string equality. Each call is
        /// O(n), so adding n shop items costs about n²/2 comparisons.
        /// </summary>
        private bool CheckExists(Sp_waitDownloadItem item, IList<Sp_waitDownloadItem> waitDownLoadList)
        {
            foreach (var downItem in waitDownLoadList)
            {
                if (downItem.Onlinekey == item.Onlinekey)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 删除待下载商品
        /// </summary>
        public void DeleteWaitDownLoad(string keys)
        {
            if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
            {
                foreach (Sp_waitDownloadItem item in _waitDownLoadList)
                {
                    // Removes only the first item whose key matches.
                    if (item.Onlinekey == keys)
                    {
                        // The break right after Remove is required, because continuing a foreach
                        // over a List<T> after removing an item would throw
                        // InvalidOperationException.
                        _waitDownLoadList.Remove(item);
                        // The item is also removed from the download service and the item service
                        // by its online key, so the deletion lasts beyond this screen.
                        _downloadItemService.RealDetele(item.Onlinekey);
                        _spItemService.DeleteByOnlineKey(keys);
                        if (_dic.ContainsKey(keys))
                        {
                            _dic.Remove(keys);
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 下一步
        /// </summary>
        public bool OnNextStep(IList<Sp_waitDownloadItem> itemList)
        {
            bool isRemind = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "ToolSpeedSet", "IsRemindSpeedSet", "false"));
            if (itemList != null && itemList.Count > 0)
            {
                foreach (Sp_waitDownloadItem item in itemList)
                {
                    if (_dic != null)
                    {
                        // Items whose keys were recorded by OnReturn are not added again. Every
                        // other item is stamped with the current user and Downloadstate 0 before
                        // Add.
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
            // Starts the download presenter only after all items are added, resolving it lazily if
            // needed.
            DownLoadPresenter.Start();
            // The view reference is dropped, so ChooseItemView returns null afterwards. This
            // method returns true in every case.
            this._chooseItemView = null;
            return true;
        }
        /// <summary>
        /// 获取字符串Url链接，解析概述主要为商品信息
        /// </summary>
        /// <param name="productInfo"></param>
        /// <returns></returns>
        private IList<Sp_waitDownloadItem> GetProAndInsert(ProductInfo productInfo, IList<Sp_waitDownloadItem> list, LinkInfo linkInfo)
        {
            // Needs a product and a non-empty link name. Otherwise the list comes back unchanged.
            if (productInfo != null && !string.IsNullOrEmpty(linkInfo.LinkName) && linkInfo != null)
            {
                string linkName = linkInfo.LinkName;
                if (productInfo.SysId == (int)SysEnumSnatch.Taobao)
                {
                    // Cuts the page-title suffix after the last dash, for example "Red shoe-Shop
                    // X" becomes "Red shoe". A dash at index 0, or no dash, leaves the name
                    // unchanged.
                    if (linkName.LastIndexOf("-") > 0)
                    {
                        linkName = linkName.Substring(0, linkName.LastIndexOf("-"));
                    }
                }
                else if (productInfo.SysId == (int)SysEnumSnatch.Paipai)
                {
                    // Works the same way as the dash case but uses the last "|", for example
                    // "Bag|Store" becomes "Bag".
                    if (linkName.LastIndexOf("|") > 0)
                    {
                        linkName = linkName.Substring(0, linkName.LastIndexOf("|"));
                    }
                }
                // Overwrites the caller's ProductInfo.Name with the trimmed title.
                productInfo.Name = linkName;
                if (!_downloadItemService.GetHasWaitDownLoad(productInfo.ItemCode))
                {
                    Sp_waitDownloadItem waitDownItem = new Sp_waitDownloadItem();
                    waitDownItem.Sysid = productInfo.SysId;
                    waitDownItem.Onlinekey = productInfo.ItemCode;
                    waitDownItem.Name = productInfo.Name;
                    waitDownItem.Detailurl = productInfo.Url;
                    waitDownItem.Modifytime = DateTime.Now;
                    waitDownItem.Sszgusername = CurrentLoginUser.UserName;

                    // Callers in this class pass _waitDownLoadList as list, so the check and the
                    // Add act on the same collection.
                    if (!this.CheckExists(waitDownItem, _waitDownLoadList))
                    {
                        list.Add(waitDownItem);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 获取商品基本数据
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public ProductInfo GetPrdInfo(string url, bool needCheckSpecificSuffix)
        {
            // A sysId of 0 means every platform is tried.
            int sysId = 0;
            return GetPrdInfo(url, ref sysId, needCheckSpecificSuffix);
        }
        /// <summary>
        /// 获取商品基本数据
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public ProductInfo GetPrdInfo(string url, ref int sysId, bool needCheckSpecificSuffix)
        {
            ProductInfo result = null;
            string pattern = string.Empty;
            // Platforms are tried in the order Taobao, Paipai, Alibaba, HuoyuanShop, and the first
            // match wins. A non-zero sysId limits matching to that platform. A SnatchUrl value in
            // the system config overrides each built-in pattern.
            if (sysId == 0 || sysId == (int)SysEnumSnatch.Taobao)
            {
                pattern = ConfigData.GetSysConfig("AppConfig", "Taobao", "SnatchUrl", "");
                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = PublicParameter.taobaoPattern;
                }
                result = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (result != null)
                {
                    // Only a Taobao match writes back through the ref sysId. The other branches
                    // set just result.SysId.
                    sysId = (int)SysEnumSnatch.Taobao;
                    result.SysId = sysId;
                    return result;
                }
            }
            if (sysId == 0 || sysId == (int)SysEnumSnatch.Paipai)
            {
                pattern = pattern = ConfigData.GetSysConfig("AppConfig", "Paipai", "SnatchUrl", "");
                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = PublicParameter.paipaiPattern;
                }
                result = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (result != null)
                {
                    result.SysId = (int)SysEnumSnatch.Paipai;
                    return result;
                }
            }
            if (sysId == 0 || sysId == (int)SysEnumSnatch.Alibaba)
            {
                pattern = pattern = ConfigData.GetSysConfig("AppConfig", "Alibaba", "SnatchUrl", "");
                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = PublicParameter.alibabaPattern;
                }
                result = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (result != null)
                {
                    result.SysId = (int)SysEnumSnatch.Alibaba;
                    return result;
                }
            }//火源网数据直接抓取
            if (sysId == 0 || sysId == (int)SysEnumSnatch.HuoyuanShop)
            {
                pattern = pattern = ConfigData.GetSysConfig("AppConfig", "Huoyuan", "SnatchUrl", "");
                if (string.IsNullOrEmpty(pattern))
                {
                    // The built-in fallback for HuoyuanShop captures the numeric path segment in
                    // the itemCode group.
                    pattern = @"http(s)?://goods-source.example/good/details/(?<itemCode>\d+)";
                }
                result = GetPrdInfo(url, pattern, needCheckSpecificSuffix);
                if (result != null)
                {
                    result.SysId = (int)SysEnumSnatch.HuoyuanShop;
                    return result;
                }
            }
            // Returns null when no tried pattern matches the URL.
            return null;
        }
        public ProductInfo GetPrdInfo(string url, string pattern, bool needCheckSpecificSuffix)
        {
            // Matching ignores case and can succeed anywhere inside the URL unless the pattern
            // itself is anchored. A new Regex is built on every call.
            Regex reg = new Regex(pattern, RegexOptions.IgnoreCase);
            Match m = reg.Match(url);
            if (m.Success)
            {
                ProductInfo result = new ProductInfo();
                result.Url = url;
                // ItemCode is set only when the pattern has an itemCode group that matched.
                // Otherwise it stays unset, and the duplicate checks then compare that unset
                // value.
                if (m.Groups["itemCode"].Success)
                {
                    result.ItemCode = m.Groups["itemCode"].Value;
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// 选择抓取项视图
        /// </summary>
        public UserControl ChooseItemView
        {
            get
            {
                // Yields null when the view is not a UserControl, or after OnNextStep has released
                // it.
                return _chooseItemView as UserControl;
            }
        }
        public void OnNavigateNewUrl(string url)
        {
            // Keeps a history of up to 10 distinct visited URLs in the XML file, comparing them
            // without regard to case.
            string xmlFile = GetFile();
            XmlDocument myXmlDocument = new XmlDocument();
            myXmlDocument.Load(xmlFile);

            //遍历所有节点与输入值比较
            XmlNodeList xnxc = myXmlDocument.DocumentElement.ChildNodes;
            bool flag = false;
            if (xnxc.Count > 0)
            {
                foreach (XmlNode x in xnxc)
                {
                    // Case-insensitive comparison, so two URLs that differ only in letter case
                    // count as one entry.
                    if (string.Compare(x.InnerText, url, true) == 0)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            if (!flag)
            {
                // Finds the root element, because GetFile creates the document with a urlAddress
                // root.
                XmlNode xxx = myXmlDocument.SelectSingleNode("urlAddress");

                int i = xxx.ChildNodes.Count;
                // Under 10 entries the URL is simply appended. For example, with 9 entries the
                // 10th is added.
                if (i < 10)
                {
                    XmlElement xn1 = myXmlDocument.CreateElement("option");
                    xn1.InnerText = url;
                    xxx.AppendChild(xn1);
                    myXmlDocument.Save(xmlFile);
                }
                else
                {
                    // At 10 entries the oldest entry (the first child) is removed before
                    // appending, so the count stays at 10.
                    XmlNode xn2 = xxx.ChildNodes[0];
                    xxx.RemoveChild(xn2);
                    XmlElement xn3 = myXmlDocument.CreateElement("option");
                    xn3.InnerText = url;
                    xxx.AppendChild(xn3);
                    myXmlDocument.Save(xmlFile);
                }
            }
        }
        private void ClearOperation()
        {
            _operateService.ClearAllStep();
        }
        private string GetFile()
        {
            // The history file lives in the executing assembly's directory.
            string currentDomainDirectory = GetCurrentDomainDirectory();
            string xmlFile = currentDomainDirectory + "XMLUrl.xml";
            if (!File.Exists(xmlFile))
            {
                // A missing file is created with a urlAddress root and two default option entries,
                // so GetUrls always has something to read.
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("urlAddress");
                doc.AppendChild(root);
                XmlElement element = doc.CreateElement("option");
                element.InnerText = "http://www.taobao.com";
                root.AppendChild(element);
                XmlElement element1 = doc.CreateElement("option");
                element1.InnerText = "http://www.paipai.com";
                root.AppendChild(element1);
                doc.Save(currentDomainDirectory + "XMLUrl.xml");
            }
            return xmlFile;
        }
        /// <summary>
        /// 获取当前域对应的目录名
        /// </summary>
        /// <returns></returns>
        private string GetCurrentDomainDirectory()
        {
            // Uses the folder of the assembly's first module rather than the working directory.
            string modulePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            // Makes sure the path ends with a separator, so the file name can be appended
            // directly, for example "...\App" plus "XMLUrl.xml" gives "...\App\XMLUrl.xml".
            if (!modulePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                modulePath += Path.DirectorySeparatorChar;
            }
            return modulePath;
        }

        public void OnReturn(IList<Sp_waitDownloadItem> waitDownLoadItemList)
        {
            // Takes over the list handed back from the download step as the pending list.
            this._waitDownLoadList = waitDownLoadItemList;
            foreach (Sp_waitDownloadItem item in waitDownLoadItemList)
            {
                // Uses indexer assignment, so a repeated Onlinekey overwrites the earlier entry
                // instead of throwing.
                _dic[item.Onlinekey] = item;
            }
            ClearOperation();
            string[] urls = GetUrls();
            // This ShowControl overload also receives the returned items, so the grid shows them
            // again.
            _chooseItemView.ShowControl(urls, waitDownLoadItemList, _isShowSnatchShop);

        }
        public void OnDownLoadShopItems(string nick, int sysId, bool isTmall, List<long> categoryIdList)
        {
            IList<ProductInfo> productInfoList = new List<ProductInfo>();
            if (!string.IsNullOrEmpty(nick))
            {
                switch (sysId)
                {
                    case (int)SysEnumSnatch.Taobao:
                        // Three parameters send GetTaobaoItems down its category branch. Paipai
                        // gets two parameters for the same effect, and Alibaba receives only the
                        // nick, so categories do not apply there.
                        productInfoList = ExcuteUseProgessBar.Excute("获取淘宝店铺商品", this.GetTaobaoItems, new object[] { nick, isTmall,categoryIdList }) as IList<ProductInfo>;
                        break;
                    case (int)SysEnumSnatch.Paipai:
                        productInfoList = ExcuteUseProgessBar.Excute("获取拍拍店铺商品", this.GetPaipaiItems, new object[] { nick,  categoryIdList }) as IList<ProductInfo>;
                        break;
                    case (int)SysEnumSnatch.Alibaba:
                        productInfoList = ExcuteUseProgessBar.Excute("获取阿里巴巴店铺商品", this.GetAlibabaItems, nick) as IList<ProductInfo>;
                        break;
                }
            }
            if (productInfoList != null)
            {
                for (int i = 0; i < productInfoList.Count; i++)
                {
                    if (!_downloadItemService.GetHasWaitDownLoad(productInfoList[i].ItemCode))
                    {
                        Sp_waitDownloadItem waitDownItem = new Sp_waitDownloadItem();
                        waitDownItem.Sysid = productInfoList[i].SysId;
                        waitDownItem.Onlinekey = productInfoList[i].ItemCode;
                        waitDownItem.Name = productInfoList[i].Name;
                        waitDownItem.Detailurl = productInfoList[i].Url;
                        waitDownItem.Modifytime = DateTime.Now;
                        waitDownItem.Sszgusername = CurrentLoginUser.UserName;

                        if (!this.CheckExists(waitDownItem, _waitDownLoadList))
                        {
                            _waitDownLoadList.Add(waitDownItem);
                        }
                    }
                }
            }
            if (_waitDownLoadList != null && _waitDownLoadList.Count > 0)
            {
                _chooseItemView.BindGridView(_waitDownLoadList);
            }
        }
        public void ReStart()
        {
            // Clears all entries in the item service before running the normal Start sequence.
            _spItemService.ClearAll();
            Start();
        }
        public void Export(string filePathAndName, List<LinkInfo> listLinkInfo)
        {
            // A missing path or an empty list writes nothing.
            if (string.IsNullOrEmpty(filePathAndName) || listLinkInfo == null || listLinkInfo.Count <= 0)
            {
                return;
            }
            // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark. Each line holds
            // a name and a link separated by a tab.
            StreamWriter writer = new StreamWriter(filePathAndName, false, Encoding.Unicode);
            // The header row is inserted into the caller's own list, so that list grows by one on
            // every call. Import expects exactly these two header names.
            listLinkInfo.Insert(0, new LinkInfo { LinkName = "商品名称", LinkUrl = "商品链接" });
            foreach (LinkInfo linkInfo in listLinkInfo)
            {
                writer.WriteLine(linkInfo.LinkName + "\t" + linkInfo.LinkUrl);
            }
            writer.Flush();
            writer.Close();
        }
        /// <summary>
        /// 从导入数据中获取商品链接信息
        /// </summary>
        /// <param name="filePathAndName"></param>
        /// <returns></returns>
        public List<LinkInfo> Import(string filePathAndName, out string errorMsg)
        {
            errorMsg = string.Empty;
            // A missing file returns null with an empty errorMsg.
            if (string.IsNullOrEmpty(filePathAndName) || !File.Exists(filePathAndName))
            {
                return null;
            }
            List<Dictionary<string, string>> dicList = ConvertFileToDic(filePathAndName, out errorMsg);
            if (!string.IsNullOrEmpty(errorMsg))
            {
                return null;
            }
            // This also covers a parse failure. GetFileToDic returns null there without setting a
            // message, so the user sees this generic one.
            if (dicList == null || dicList.Count <= 0)
            {
                errorMsg = "请选择正确的商品抓取地址Csv文件。";
                return null;
            }
            // The first row must hold exactly the two header keys, or the file is rejected.
            if (dicList[0].Count != 2 || !dicList[0].ContainsKey("商品名称") || !dicList[0].ContainsKey("商品链接"))
            {
                errorMsg = "请选择正确的商品抓取地址Csv文件。";
                return null;
            }
            List<LinkInfo> listLinkInfo = new List<LinkInfo>();
            LinkInfo info = new LinkInfo();
            foreach (Dictionary<string, string> d in dicList)
            {
                info = new LinkInfo();

                info.LinkUrl = d.ContainsKey("商品链接") ? d["商品链接"] : string.Empty;
                // A missing name falls back to the URL.
                info.LinkName = d.ContainsKey("商品名称") ? d["商品名称"] : info.LinkUrl;
                listLinkInfo.Add(info);
            }
            return listLinkInfo;
        }
        /// <summary>
        /// 获取Csv文件编码方式
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private Encoding GetFileEncoding(string fileName)
        {
            Encoding fileEncoding;
            string letter = string.Empty;
            if (!string.IsNullOrEmpty(fileName))
            {
                TxtFileEncoding te = new TxtFileEncoding();
                Encoding encoding = te.GetEncoding(fileName);
                // The detected encoding is looked up again by its BodyName.
                letter = encoding.BodyName.ToString();
            }
            if (!string.IsNullOrEmpty(letter))
            {
                fileEncoding = Encoding.GetEncoding(letter);
            }
            else
            {
                // With no file name, the system default code page is used.
                fileEncoding = System.Text.Encoding.Default;
            }
            return fileEncoding;
        }
        /// <summary>
        /// 1.得到文件的编码方式：先从TxtFileEncoding中获取，如果未读取到数据，再用utf-8
        /// 2.将csv文件内容转换为dictionary并返回。若不存在，返回null
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private List<Dictionary<string, string>> ConvertFileToDic(string fileName, out string errorMsg)
        {
            //1.得到文件的编码方式：先从TxtFileEncoding中获取
            Encoding fileEncoding = GetFileEncoding(fileName);

            //2.获取文本内容
            List<Dictionary<string, string>> dicList = new List<Dictionary<string, string>>();
            // The detected encoding is tried first.
            dicList = GetFileToDic(fileName, out errorMsg, fileEncoding);

            if ((dicList == null || dicList.Count <= 0))
            {
                // A null or empty result triggers one retry with UTF-8, and errorMsg then reflects
                // that second attempt.
                fileEncoding = System.Text.Encoding.UTF8;

                dicList = GetFileToDic(fileName, out errorMsg, fileEncoding);
            }
            return dicList;
        }

        /// <summary>
        /// Tries separators in turn until the header row splits into more than one field. It then
        /// reads each row into a dictionary keyed by header, and only when the header is exactly
        /// the name column followed by the link column. Any unexpected exception returns null.
        /// </summary>
        private List<Dictionary<string, string>> GetFileToDic(string fileName, out string errorMsg, Encoding fileEncoding)
        {
            List<Dictionary<string, string>> dicList = new List<Dictionary<string, string>>();
            errorMsg = string.Empty;
            char splitChar = ',';
            CsvReader reader = null;
            StreamReader stream = null;
            try
            {
                // A file that cannot be opened, for example one locked by another program, returns
                // a message asking the user to close it.
                stream = new StreamReader(fileName, fileEncoding);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                errorMsg = "您已经打开了该文件，请先关闭，再导入。";
                return null;
            }
            try
            {
                // The first attempt uses a comma, and the true argument treats the first line as
                // headers.
                using (reader = new CsvReader(stream, true, splitChar))
                {
                    reader.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                    int fieldCount = 0;
                    try
                    {
                        // Reading FieldCount parses the header line. If that throws, the file is
                        // reopened with a tab separator.
                        fieldCount = reader.FieldCount;
                    }
                    catch (Exception)
                    {
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose(); stream = null;
                        }
                        stream = new StreamReader(fileName, fileEncoding);
                        if (reader != null) reader.Dispose();
                        // splitChar is ',', so this expression picks '\t'.
                        reader = new CsvReader(stream, true, splitChar == '\t' ? ',' : '\t');
                        fieldCount = reader.FieldCount;
                    }
                    // A tab-separated file such as the one Export writes reads as a single comma
                    // field, so it is reopened with a tab and then yields 2 fields.
                    if (reader.FieldCount <= 1)
                    {
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose(); stream = null;
                        }
                        stream = new StreamReader(fileName, fileEncoding);
                        if (reader != null) reader.Dispose();
                        reader = new CsvReader(stream, true, splitChar == '\t' ? ',' : '\t');
                        fieldCount = reader.FieldCount;
                        // If a tab also gives one field or fewer, the file is reopened with a
                        // comma again.
                        if (fieldCount <= 1)
                        {
                            if (stream != null)
                            {
                                stream.Close();
                                stream.Dispose(); stream = null;
                            }
                            stream = new StreamReader(fileName, fileEncoding);
                            if (reader != null) reader.Dispose();
                            reader = new CsvReader(stream, true, ',');
                            fieldCount = reader.FieldCount;
                        }
                    }
                    // Headers must be exactly two, in the name-then-link order. Otherwise no rows
                    // are read.
                    string[] arrayStr = reader.GetFieldHeaders();
                    if (arrayStr.Length == 2 && arrayStr[0].Equals("商品名称") && arrayStr[1].Equals("商品链接"))
                    {
                        while (reader.ReadNextRecord())
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();

                            // A row that fails to read is logged and skipped, and the rest of the
                            // file is still read.
                            try
                            {
                                for (int i = 0; i < arrayStr.Length; i++)
                                {
                                    dic[arrayStr[i]] = reader[i];
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex);
                                continue;
                            }
                            dicList.Add(dic);
                        }
                    }
                }
                // If nothing was collected, or the rows hold a single entry, the file is read once
                // more with a comma separator.
                if (dicList.Count == 0 || dicList[0].Count == 1)
                {
                    dicList.Clear();
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose(); stream = null;
                    }
                    stream = new StreamReader(fileName, fileEncoding);
                    if (reader != null) reader.Dispose();
                    using (reader = new CsvReader(stream, true, ','))
                    {
                        reader.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                        int fieldCount = reader.FieldCount;
                        string[] arrayStr = reader.GetFieldHeaders();
                        if (arrayStr.Length == 2 && arrayStr[0].Equals("商品名称") && arrayStr[1].Equals("商品链接"))
                        {
                            while (reader.ReadNextRecord())
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                for (int i = 0; i < arrayStr.Length; i++)
                                {
                                    dic[arrayStr[i]] = reader[i];
                                }
                                dicList.Add(dic);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("导入抓取商品数据包出错", ex);
                // Any failure returns null. ConvertFileToDic then retries with UTF-8, and Import
                // reports its generic message.
                dicList = null;
            }
            finally
            {
                // Disposes whichever reader and stream are current after all the reopening.
                if (reader != null) reader.Dispose();
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose(); stream = null;
                }
            }
            return dicList;
        }
        /// <summary>
        /// 是否需要专业版抓取
        /// </summary>
        /// <returns></returns>
        public bool NeedOrderHighVer()
        {
            // Defers entirely to the shared service check for the promotional-price snatching
            // feature.
            return RenrafenData.NeedOrderHighVer(CommonData.ToolCode, "抓取促销价格", 2, "专业版", true);
        }
    }
}
