/*
 * Turns pasted product addresses into wait-download entries for the Taobao (Tmall), Paipai and JD
 * platforms and keeps them in an in-memory list bound to the view's grid. Start and ReStart clear
 * the saved steps and begin with an empty list, while OnReturn resumes with the list it is given.
 * New entries are deduplicated by item code against both the list and the saved wait-download
 * records, and deleting an entry also deletes its saved record and downloaded item. OnNextStep
 * stores entries not yet saved with state 0 and then starts the download presenter, which is
 * resolved lazily.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadOneKey.Common;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.Tool.UploadOneKey.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadOneKey.Presenter
{
    /// <summary>
    /// 选择商品：输入淘宝(天猫)、拍拍、京东的商品地址，列出待下载的商品，下一步开始下载
    /// </summary>
    public class ChooseItemPresenter : IChooseItemPresenter
    {
        #region 字段=============================================================
        private ISpWaitDownloadItemService _waitDownService;
        private IOperateService _operateService;
        private ISpItemService _spItemService;
        private IChooseItemView _chooseItemView;
        private IDownloadItemsPresrnter _downloadItemsPresrnter;
        /// <summary>
        /// The list the grid shows. Start replaces it with a new empty list and OnReturn with the
        /// caller's list, and every change is pushed to the view through BindGridView.
        /// </summary>
        private IList<Sp_waitDownloadItem> _waitDownLoadList = new List<Sp_waitDownloadItem>();

        /// <summary>
        /// 京东商品页地址，itemCode组为商品编号
        /// </summary>
        private const string JdPattern = @"https?://item\.jd\.com/(?<itemCode>\d+)\.html";
        #endregion

        #region 实现接口=========================================================
        /// <summary>
        /// 构造函数
        /// </summary>
        public ChooseItemPresenter(IChooseItemView chooseItemView, ISpWaitDownloadItemService waitDownService,
            ISpItemService spItemService, IOperateService operateService)
        {
            // Every service gets the tool code before it is used. The presenter also registers
            // itself on the view, so view events reach this instance.
            _waitDownService = waitDownService;
            _waitDownService.ToolCode = CommonData.ToolCode;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _chooseItemView = chooseItemView;
            _chooseItemView.Presenter = this;
        }
        #endregion

        #region 属性=============================================================
        /// <summary>
        /// 下载商品的展示器
        /// </summary>
        public IDownloadItemsPresrnter DownloadItemsPresrnter
        {
            get
            {
                // Resolved through ObjectGetter on first use and reused afterwards, unless the
                // setter has supplied one.
                if (_downloadItemsPresrnter == null)
                {
                    _downloadItemsPresrnter = ObjectGetter.GetPresenter<IDownloadItemsPresrnter>();
                }
                return _downloadItemsPresrnter;
            }
            set { _downloadItemsPresrnter = value; }
        }
        #endregion

        #region 方法=============================================================
        /// <summary>
        /// 进入选择商品页面：清除保存的步骤，待下载列表从空开始
        /// </summary>
        public void Start()
        {
            // Saved steps are cleared every time this page opens, whether fresh or through
            // OnReturn.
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
            // Unlike Start alone, which only empties the in-memory list, ReStart also deletes all
            // downloaded items and all saved wait-download records. This means previously saved
            // item codes can be added again.
            _spItemService.ClearAll();
            _waitDownService.DeleteAll();
            Start();
        }

        /// <summary>
        /// 从下一步返回：已保存的待下载商品仍在列表中
        /// </summary>
        public void OnReturn(IList<Sp_waitDownloadItem> waitDownLoadItemList)
        {
            _operateService.ClearAllStep();
            // A null list from the caller becomes an empty one, so later adds and rebinding still
            // work.
            _waitDownLoadList = waitDownLoadItemList ?? new List<Sp_waitDownloadItem>();
            _chooseItemView.ShowView();
            _chooseItemView.BindGridView(_waitDownLoadList);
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
                    // Blank or whitespace-only lines are skipped and not reported as unknown.
                    // Everything else is handled and reported in trimmed form.
                    if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(url.Trim()))
                    {
                        continue;
                    }
                    Sp_waitDownloadItem waitDownItem = GetWaitDownloadItem(url.Trim());
                    if (waitDownItem == null)
                    {
                        unknownUrls.Add(url.Trim());
                    }
                    else
                    {
                        AddWaitDownLoad(waitDownItem);
                    }
                }
            }
            // The grid is rebound even when nothing new was added.
            _chooseItemView.BindGridView(_waitDownLoadList);
            return unknownUrls;
        }

        /// <summary>
        /// 由商品地址得到待下载商品；不能识别时为null。
        /// 平台编号按DownloadItemsPresrnter分派下载服务的编号：2 淘宝(天猫)，1 拍拍，7 京东
        /// </summary>
        private Sp_waitDownloadItem GetWaitDownloadItem(string url)
        {
            int sysId;
            Match match;
            // Patterns are tried in order (Taobao, Paipai, then JD) and the first match wins. An
            // address that matches neither earlier pattern but contains item.jd.com/12345.html
            // gets Sysid 7 and Onlinekey "12345".
            if ((match = Regex.Match(url, PublicParameter.taobaoPattern, RegexOptions.IgnoreCase)).Success)
            {
                sysId = 2;
            }
            else if ((match = Regex.Match(url, PublicParameter.paipaiPattern, RegexOptions.IgnoreCase)).Success)
            {
                sysId = 1;
            }
            else if ((match = Regex.Match(url, JdPattern, RegexOptions.IgnoreCase)).Success)
            {
                sysId = 7;
            }
            else
            {
                return null;
            }
            Sp_waitDownloadItem waitDownItem = new Sp_waitDownloadItem();
            waitDownItem.Sysid = sysId;
            // The item code comes from the matched pattern's "itemCode" group. If a pattern has no
            // such group, the Value is an empty string. This key is what duplicates and deletions
            // compare.
            waitDownItem.Onlinekey = match.Groups["itemCode"].Value;
            waitDownItem.Name = url;
            waitDownItem.Detailurl = url;
            waitDownItem.Downloadfailmsg = string.Empty;
            waitDownItem.Modifytime = DateTime.Now;
            waitDownItem.Sszgusername = CurrentLoginUser.UserName;
            return waitDownItem;
        }

        /// <summary>
        /// 已在列表或已保存待下载的商品不重复加入
        /// </summary>
        private void AddWaitDownLoad(Sp_waitDownloadItem waitDownItem)
        {
            // Saved records are checked first, then the in-memory list. The comparison uses
            // Onlinekey alone, so the same code on two platforms counts as one item.
            if (_waitDownService.GetHasWaitDownLoad(waitDownItem.Onlinekey))
            {
                return;
            }
            foreach (Sp_waitDownloadItem item in _waitDownLoadList)
            {
                if (item.Onlinekey == waitDownItem.Onlinekey)
                {
                    return;
                }
            }
            _waitDownLoadList.Add(waitDownItem);
        }

        /// <summary>
        /// 从待下载列表删除（已保存的待下载记录和已下载的商品一并删除）
        /// </summary>
        public void DeleteWaitDownLoad(string onlineKey)
        {
            foreach (Sp_waitDownloadItem item in _waitDownLoadList)
            {
                if (item.Onlinekey == onlineKey)
                {
                    // Removing inside the foreach is only valid because the loop breaks right
                    // after. Continuing to enumerate a modified list would throw.
                    _waitDownLoadList.Remove(item);
                    // Storage is touched only when the key is in the in-memory list. For any other
                    // key the grid is just rebound.
                    _waitDownService.RealDetele(onlineKey);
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
            // With a null or empty list nothing is saved, the download is not started and the
            // caller gets false.
            if (itemList == null || itemList.Count <= 0)
            {
                return false;
            }
            foreach (Sp_waitDownloadItem item in itemList)
            {
                // Entries that are already saved keep their stored state. Only new ones are
                // written, with the current user and state 0.
                if (!_waitDownService.GetHasWaitDownLoad(item.Onlinekey))
                {
                    item.Sszgusername = CurrentLoginUser.UserName;
                    item.Downloadstate = 0;
                    _waitDownService.Add(item);
                }
            }
            // true tells the caller that the download presenter has been started.
            DownloadItemsPresrnter.Start();
            return true;
        }
        #endregion
    }
}
