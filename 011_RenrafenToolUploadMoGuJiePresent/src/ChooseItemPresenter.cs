// Per-tool copy of 049 ChooseItemPresenter (Taobao and 1688 sources only) (QuaveZa), with the Mogujie names.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    /// <summary>
    /// 选择要搬到蘑菇街的商品：整店（淘宝、阿里巴巴）或商品地址，放入待下载列表
    /// </summary>
    public class ChooseItemPresenter : IChooseItemPresenter
    {
        /// <summary>
        /// Every service here gets its ToolCode in the constructor, before any call, so its reads
        /// and writes are tied to this tool's code.
        /// </summary>
        private ISpWaitDownloadItemService _downloadItemService;
        private IChooseItemView _chooseItemView;
        private ITaobaoService _taobaoService;
        private IAlibabaService _alibabaService;
        private IOperateService _operateService;
        private ISpItemService _spItemService;
        private IDownloadItemsPresrnter _downLoadPresenter;
        /// <summary>
        /// This is the in-memory list bound to the grid. It holds items not yet saved, plus
        /// whatever OnReturn passes back. Start and OnReturn replace it instead of clearing it.
        /// </summary>
        private IList<Sp_waitDownloadItem> _waitDownLoadList = new List<Sp_waitDownloadItem>();

        /// <summary>
        /// 商品地址中的商品编号：淘宝/天猫 id=，阿里巴巴 offer/编号.html
        /// </summary>
        private static readonly Regex TaobaoUrl = new Regex(@"(taobao|tmall)\.com/.*[?&]id=(?<key>\d+)", RegexOptions.IgnoreCase);
        /// <summary>
        /// Taobao is tried first. Example: a Tmall address whose query contains "&amp;id=123" gives
        /// key 123, and a 1688 address ending in offer/456.html gives 456.
        /// </summary>
        private static readonly Regex AlibabaUrl = new Regex(@"1688\.com/offer/(?<key>\d+)\.html", RegexOptions.IgnoreCase);

        public ChooseItemPresenter(ISpWaitDownloadItemService downloadItemService, IChooseItemView chooseItemView,
            ITaobaoService taobaoService, IAlibabaService alibabaService, IOperateService operateService, ISpItemService spItemService)
        {
            _downloadItemService = downloadItemService;
            _downloadItemService.ToolCode = CommonData.ToolCode;
            _chooseItemView = chooseItemView;
            // Setting the view's Presenter lets the view call back into this instance.
            _chooseItemView.Presenter = this;
            _taobaoService = taobaoService;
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
                // The presenter is fetched from ObjectGetter on first use, unless one was given
                // through the setter.
                if (_downLoadPresenter == null)
                {
                    _downLoadPresenter = ObjectGetter.GetPresenter<IDownloadItemsPresrnter>();
                }
                return _downLoadPresenter;
            }
            set { _downLoadPresenter = value; }
        }

        /// <summary>
        /// 进入选择商品页面：清除保存的步骤，待下载列表从空开始
        /// </summary>
        public void Start()
        {
            // Saved waiting records stay in storage. Only the in-memory list starts empty, and
            // AddWaitDownLoad still refuses item codes that are already saved.
            _operateService.ClearAllStep();
            _waitDownLoadList = new List<Sp_waitDownloadItem>();
            _chooseItemView.ShowView();
            _chooseItemView.BindGridView(_waitDownLoadList);
        }

        /// <summary>
        /// 重新开始：清空商品和待下载列表后回到选择商品
        /// </summary>
        public void ReStart()
        {
            // Stored items and waiting records are deleted before Start, so the duplicate checks
            // no longer find them.
            _spItemService.ClearAll();
            _downloadItemService.DeleteAll();
            Start();
        }

        /// <summary>
        /// 从下一步返回：已保存的待下载商品仍在列表中
        /// </summary>
        public void OnReturn(IList<Sp_waitDownloadItem> waitDownLoadItemList)
        {
            _operateService.ClearAllStep();
            // A null list is replaced by an empty one, so later binding and adding never see null.
            _waitDownLoadList = waitDownLoadItemList ?? new List<Sp_waitDownloadItem>();
            _chooseItemView.ShowView();
            _chooseItemView.BindGridView(_waitDownLoadList);
        }

        public string GetTaobaoShopName(string shopNameOrUrl)
        {
            return _taobaoService.GetShopName(shopNameOrUrl);
        }

        public string GetAlibabaShopName(string shopNameOrUrl, out string homePageUrl)
        {
            return _alibabaService.GetShopName(shopNameOrUrl, out homePageUrl);
        }

        /// <summary>
        /// 把店铺中的商品加入待下载列表（已在列表或已保存待下载的商品不重复加入）
        /// </summary>
        public void OnDownLoadShopItems(string nick, int sysId, bool isTmall)
        {
            // An empty nick returns at once, without touching the grid.
            if (string.IsNullOrEmpty(nick))
            {
                return;
            }
            // The fetch runs through the progress-bar helper with its arguments packed as an
            // object array. The result is cast with "as", so null or a non-list adds nothing, and
            // the grid is rebound anyway.
            IList<ProductInfo> productInfoList = ExcuteUseProgessBar.Excute("获取店铺商品", this.GetShopItems, new object[] { nick, sysId, isTmall }) as IList<ProductInfo>;
            if (productInfoList != null)
            {
                foreach (ProductInfo productInfo in productInfoList)
                {
                    AddWaitDownLoad(productInfo);
                }
            }
            _chooseItemView.BindGridView(_waitDownLoadList);
        }

        private object GetShopItems(params object[] parms)
        {
            // The order nick, sysId, isTmall must match the array built in OnDownLoadShopItems.
            // Alibaba ignores isTmall, and any other platform returns null.
            string nick = DataConvert.ToString(parms[0]);
            int sysId = DataConvert.ToInt(parms[1]);
            bool isTmall = DataConvert.ToBoolean(parms[2]);
            switch (sysId)
            {
                case (int)SysEnumSnatch.Taobao:
                    return _taobaoService.GetItems(nick, isTmall);
                case (int)SysEnumSnatch.Alibaba:
                    return _alibabaService.GetItems(nick, string.Empty);
            }
            return null;
        }

        /// <summary>
        /// 把商品地址加入待下载列表，返回不能识别的地址
        /// </summary>
        public IList<string> OnAddItemUrls(IList<string> urls)
        {
            IList<string> unknownUrls = new List<string>();
            if (urls != null)
            {
                foreach (string url in urls)
                {
                    // Blank or whitespace-only entries are skipped and not reported. The trimmed
                    // address is used both for matching and for the unknown list.
                    if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(url.Trim()))
                    {
                        continue;
                    }
                    ProductInfo productInfo = GetPrdInfo(url.Trim());
                    if (productInfo == null)
                    {
                        unknownUrls.Add(url.Trim());
                    }
                    else
                    {
                        AddWaitDownLoad(productInfo);
                    }
                }
            }
            _chooseItemView.BindGridView(_waitDownLoadList);
            return unknownUrls;
        }

        /// <summary>
        /// 由商品地址得到商品编号和平台；不能识别时为null
        /// </summary>
        private ProductInfo GetPrdInfo(string url)
        {
            Match match;
            int sysId;
            // The match is assigned inside the condition, so whichever pattern succeeded is kept
            // for reading the "key" group.
            if ((match = TaobaoUrl.Match(url)).Success)
            {
                sysId = (int)SysEnumSnatch.Taobao;
            }
            else if ((match = AlibabaUrl.Match(url)).Success)
            {
                sysId = (int)SysEnumSnatch.Alibaba;
            }
            else
            {
                return null;
            }
            ProductInfo productInfo = new ProductInfo();
            productInfo.SysId = sysId;
            productInfo.ItemCode = match.Groups["key"].Value;
            // Name and Url both take the address, so the grid shows the address in the name
            // column.
            productInfo.Name = url;
            productInfo.Url = url;
            return productInfo;
        }

        private void AddWaitDownLoad(ProductInfo productInfo)
        {
            // Codes that are empty or already saved as waiting are dropped first. Then the
            // in-memory list is checked. Both checks compare only Onlinekey, not SysId, so Taobao
            // 123 and Alibaba 123 count as the same item.
            if (string.IsNullOrEmpty(productInfo.ItemCode) || _downloadItemService.GetHasWaitDownLoad(productInfo.ItemCode))
            {
                return;
            }
            foreach (Sp_waitDownloadItem item in _waitDownLoadList)
            {
                if (item.Onlinekey == productInfo.ItemCode)
                {
                    return;
                }
            }
            Sp_waitDownloadItem waitDownItem = new Sp_waitDownloadItem();
            waitDownItem.Sysid = productInfo.SysId;
            waitDownItem.Onlinekey = productInfo.ItemCode;
            waitDownItem.Name = productInfo.Name;
            waitDownItem.Detailurl = productInfo.Url;
            // Each new row is stamped with the current time and the logged-in user before it is
            // added.
            waitDownItem.Modifytime = DateTime.Now;
            waitDownItem.Sszgusername = CurrentLoginUser.UserName;
            _waitDownLoadList.Add(waitDownItem);
        }

        /// <summary>
        /// 从待下载列表删除（已保存的待下载记录和已下载的商品一并删除）
        /// </summary>
        public void DeleteWaitDownLoad(string onlineKey)
        {
            // Only the first matching row is handled, and the break ends the loop right after
            // Remove, so the changed list is not enumerated further. If the key is not in the
            // list, nothing is deleted from storage, but the grid is still rebound.
            foreach (Sp_waitDownloadItem item in _waitDownLoadList)
            {
                if (item.Onlinekey == onlineKey)
                {
                    _waitDownLoadList.Remove(item);
                    _downloadItemService.RealDetele(onlineKey);
                    _spItemService.DeleteByOnlineKey(onlineKey);
                    break;
                }
            }
            _chooseItemView.BindGridView(_waitDownLoadList);
        }

        /// <summary>
        /// 下一步：未保存的待下载商品存为待下载（状态0），然后开始下载
        /// </summary>
        public bool OnNextStep(IList<Sp_waitDownloadItem> itemList)
        {
            // An empty or null list returns false, and the download step is not started.
            if (itemList == null || itemList.Count <= 0)
            {
                return false;
            }
            foreach (Sp_waitDownloadItem item in itemList)
            {
                // Only rows not yet saved are stored, with state 0 and the current user. Rows that
                // are already saved are left as they are.
                if (!_downloadItemService.GetHasWaitDownLoad(item.Onlinekey))
                {
                    item.Sszgusername = CurrentLoginUser.UserName;
                    item.Downloadstate = 0;
                    _downloadItemService.Add(item);
                }
            }
            // Download starts only after all new rows are saved, through the presenter resolved by
            // DownLoadPresenter.
            DownLoadPresenter.Start();
            return true;
        }
    }
}
