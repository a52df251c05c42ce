/*
 * Builds the Weidian tool's wait-download list from pasted addresses: Taobao/Tmall and JD
 * addresses yield a numeric item code, and any other http(s) address without whitespace is
 * accepted with the whole address as its key. Entries live in an in-memory list bound to the
 * view's grid and are deduplicated against that list and the saved wait-download records. Deleting
 * an entry also removes its saved record and downloaded item. OnNextStep saves entries not yet
 * stored with state 0 and starts the download presenter.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 选择要转到微店的宝贝：淘宝/天猫、京东或其他网站的宝贝地址，放入待下载列表
    /// </summary>
    public class ChooseItemPresenter : IChooseItemPresenter
    {
        private ISpWaitDownloadItemService _downloadItemService;
        private IChooseItemView _chooseItemView;
        private IOperateService _operateService;
        private ISpItemService _spItemService;
        /// <summary>
        /// The list the grid shows; Start replaces it with a new empty list.
        /// </summary>
        private IList<Sp_waitDownloadItem> _waitDownLoadList = new List<Sp_waitDownloadItem>();

        /// <summary>
        /// 宝贝地址中的宝贝编号：淘宝/天猫 id=，京东 编号.html；其他网站的宝贝以地址为编号
        /// </summary>
        private static readonly Regex TaobaoUrl = new Regex(@"(taobao|tmall)\.com/.*[?&]id=(?<key>\d+)", RegexOptions.IgnoreCase);
        /// <summary>
        /// Takes the digits right after "jd.com/" and before ".html". For an address containing
        /// jd.com/100.html the key is "100".
        /// </summary>
        private static readonly Regex JingDongUrl = new Regex(@"jd\.com/(?<key>\d+)\.html", RegexOptions.IgnoreCase);

        public ChooseItemPresenter(ISpWaitDownloadItemService downloadItemService, IChooseItemView chooseItemView,
            IOperateService operateService, ISpItemService spItemService)
        {
            _downloadItemService = downloadItemService;
            _downloadItemService.ToolCode = CommonData.ToolCode;
            _chooseItemView = chooseItemView;
            // The presenter registers itself on the view so view events reach this instance. Each
            // service gets the tool code before use.
            _chooseItemView.Presenter = this;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 进入选择宝贝页面：清除保存的步骤，待下载列表从空开始
        /// </summary>
        public void Start()
        {
            // Only the in-memory list is emptied; saved wait-download records remain, and their
            // keys are still refused by AddWaitDownLoad.
            _operateService.ClearAllStep();
            _waitDownLoadList = new List<Sp_waitDownloadItem>();
            _chooseItemView.ShowView();
            _chooseItemView.BindGridView(_waitDownLoadList);
        }

        /// <summary>
        /// 把宝贝地址加入待下载列表，返回不能识别的地址
        /// </summary>
        public IList<string> OnAddItemUrls(IList<string> urls)
        {
            IList<string> unknownUrls = new List<string>();
            if (urls != null)
            {
                foreach (string url in urls)
                {
                    // Blank lines are skipped and not reported as unknown.
                    if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(url.Trim()))
                    {
                        continue;
                    }
                    Sp_waitDownloadItem item = GetWaitDownloadItem(url.Trim());
                    if (item == null)
                    {
                        unknownUrls.Add(url.Trim());
                    }
                    else
                    {
                        AddWaitDownLoad(item);
                    }
                }
            }
            _chooseItemView.BindGridView(_waitDownLoadList);
            return unknownUrls;
        }

        /// <summary>
        /// 由宝贝地址得到宝贝编号和平台；不是网页地址时为null
        /// </summary>
        private Sp_waitDownloadItem GetWaitDownloadItem(string url)
        {
            Match match;
            // The entry is created up front and simply dropped when no rule matches.
            Sp_waitDownloadItem item = new Sp_waitDownloadItem();
            // Rules are tried in order: Taobao/Tmall, then JD, then any web address. For
            // Taobao/Tmall, the digits of "id=" after "?" or "&" become the key, so
            // "...?id=123&x=1" gives "123".
            if ((match = TaobaoUrl.Match(url)).Success)
            {
                item.Sysid = (int)SysEnumSnatch.Taobao;
                item.Onlinekey = match.Groups["key"].Value;
            }
            else if ((match = JingDongUrl.Match(url)).Success)
            {
                item.Sysid = (int)SysEnumSnatch.JingDong;
                item.Onlinekey = match.Groups["key"].Value;
            }
            else if (Regex.IsMatch(url, @"^https?://\S+$", RegexOptions.IgnoreCase))
            {
                item.Sysid = (int)SysEnumSnatch.None;
                item.Onlinekey = url;
            }
            else
            {
                // Null makes the caller report the address as unknown.
                return null;
            }
            item.Name = url;
            item.Detailurl = url;
            item.Modifytime = DateTime.Now;
            item.Sszgusername = CurrentLoginUser.UserName;
            return item;
        }

        /// <summary>
        /// The duplicate check compares Onlinekey with saved records first, then with the in-memory
        /// list.
        /// </summary>
        private void AddWaitDownLoad(Sp_waitDownloadItem waitDownItem)
        {
            if (_downloadItemService.GetHasWaitDownLoad(waitDownItem.Onlinekey))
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
        /// 从待下载列表删除（已保存的待下载记录和已下载的宝贝一并删除）
        /// </summary>
        public void DeleteWaitDownLoad(string onlineKey)
        {
            foreach (Sp_waitDownloadItem item in _waitDownLoadList)
            {
                if (item.Onlinekey == onlineKey)
                {
                    // Removing inside the foreach is only valid because of the break right after
                    // it.
                    _waitDownLoadList.Remove(item);
                    _downloadItemService.RealDetele(onlineKey);
                    _spItemService.DeleteByOnlineKey(onlineKey);
                    break;
                }
            }
            _chooseItemView.BindGridView(_waitDownLoadList);
        }

        /// <summary>
        /// 下一步：未保存的待下载宝贝存为待下载（状态0），然后开始下载
        /// </summary>
        public bool OnNextStep(IList<Sp_waitDownloadItem> itemList)
        {
            if (itemList == null || itemList.Count <= 0)
            {
                return false;
            }
            foreach (Sp_waitDownloadItem item in itemList)
            {
                // Entries that are already saved are left untouched. New ones are stored with
                // state 0 so the downloader's Start picks them up.
                if (!_downloadItemService.GetHasWaitDownLoad(item.Onlinekey))
                {
                    item.Downloadstate = 0;
                    _downloadItemService.Add(item);
                }
            }
            // The download presenter is resolved on every call rather than kept in a field.
            ObjectGetter.GetPresenter<IDownloadItemsPresrnter>().Start();
            return true;
        }
    }
}
