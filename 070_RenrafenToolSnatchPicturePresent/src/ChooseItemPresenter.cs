/*
 * Keeps the current user's list of product pages waiting to be snatched. It turns pasted URLs into
 * Sp_waitDownloadItem records and adds, deletes or clears them through the wait-download service,
 * then hands control to the conditions-setting presenter. Start and OnReturn both record the
 * StartWork step before showing a list. ReStart first wipes collected data and all steps. The
 * constructor links the view back to this presenter and gives both tool-aware services the tool
 * code before any other call is made on them.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Presenter
{
    /// <summary>
    /// 选择商品：把商品地址加入待抓取列表（sp_waitDownloadItem），下一步进入抓取条件设置。
    /// 地址所属的网站由 CommonClass.CheckUrl 认出，商品编号按该网站的设置 ItemIdAnAlysis 取出，
    /// 网站编号取自网站信息（sys_sysInfo）。
    /// </summary>
    public class ChooseItemPresenter : IChooseItemPresenter
    {
        #region 构造函数
        public ChooseItemPresenter(IChooseItemView chooseItemView,
                                   ISpWaitDownloadItemService spWaitDownloadItemService,
                                   IOperateService operateService,
                                   IDataManagerService dataManagerService)
        {
            this._chooseItemView = chooseItemView;
            this._chooseItemView.Presenter = this;
            this._spWaitDownloadItemService = spWaitDownloadItemService;
            this._spWaitDownloadItemService.ToolCode = CommonData.ToolCode;
            this._operateService = operateService;
            this._operateService.ToolCode = CommonData.ToolCode;
            this._dataManagerService = dataManagerService;
        }
        #endregion

        #region 私有成员
        private IChooseItemView _chooseItemView;

        private ISpWaitDownloadItemService _spWaitDownloadItemService;

        private IOperateService _operateService;

        private IDataManagerService _dataManagerService;

        private IConditionsSettingPresenter _conditionsSettingPresenter;

        /// <summary>
        /// Fetched from ObjectGetter on first use, which is OnNext, and cached in the field after
        /// that, so later steps reuse one instance.
        /// </summary>
        private IConditionsSettingPresenter ConditionsSettingPresenter
        {
            get
            {
                if (_conditionsSettingPresenter == null)
                {
                    _conditionsSettingPresenter = ObjectGetter.GetPresenter<IConditionsSettingPresenter>();
                }
                return _conditionsSettingPresenter;
            }
        }
        #endregion

        #region IChooseItemPresenter 成员

        /// <summary>
        /// 记下步骤（开始工作），显示已加入的待抓取商品
        /// </summary>
        public void Start()
        {
            AddStep();
            _chooseItemView.ShowView(_spWaitDownloadItemService.GetList(CurrentLoginUser.UserName));
        }

        /// <summary>
        /// 清空抓到的数据、待抓取商品和步骤，重新开始
        /// </summary>
        public void ReStart()
        {
            // Order matters: collected data and steps are cleared first, so the StartWork step
            // that Start records runs after the old steps are gone.
            _dataManagerService.ClearAll(true);
            _operateService.ClearAllStep();
            Start();
        }

        /// <summary>
        /// 从抓取条件设置返回
        /// </summary>
        public void OnReturn(IList<Sp_waitDownloadItem> waitDownloadItemList)
        {
            AddStep();
            _chooseItemView.ShowView(waitDownloadItemList);
        }

        /// <summary>
        /// 把文本中的商品地址（每行一个）加入待抓取列表；认不出网站或商品编号的地址、已在列表中的商品放入 failUrlList
        /// </summary>
        public IList<Sp_waitDownloadItem> OnAddItemUrls(string urlText, out IList<string> failUrlList)
        {
            IList<Sp_waitDownloadItem> addList = new List<Sp_waitDownloadItem>();
            failUrlList = new List<string>();
            // Splitting on CR, LF, space and tab with RemoveEmptyEntries accepts one URL per line,
            // several on one line, and blank lines. For example, "a\r\n\r\nb c" yields a, b and c.
            // Null text yields no URLs and two empty lists.
            string[] urls = (urlText ?? string.Empty).Split(new char[] { '\r', '\n', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string url in urls)
            {
                Sp_waitDownloadItem waitItem = null;
                try
                {
                    waitItem = GetWaitDownloadItem(url.Trim());
                    // A null result (unrecognised site or item code) and a key that is already
                    // waiting both fall through to failUrlList below.
                    if (waitItem != null && !_spWaitDownloadItemService.GetHasWaitDownLoad(waitItem.Onlinekey))
                    {
                        _spWaitDownloadItemService.Add(waitItem);
                        addList.Add(waitItem);
                        // Only a successful add skips the failure line below; every other path,
                        // including an exception, records the URL as failed.
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed, so one bad URL does not stop the rest
                    // of the batch.
                    Log.WriteLog("加入待抓取商品" + url + "出错", ex);
                }
                failUrlList.Add(url.Trim());
            }
            return addList;
        }

        /// <summary>
        /// 从待抓取列表删除商品
        /// </summary>
        public void OnDeleteItems(IList<string> onlineKeyList)
        {
            // Each key is deleted separately; a null list throws before anything is deleted.
            foreach (string onlineKey in onlineKeyList)
            {
                _spWaitDownloadItemService.RealDetele(onlineKey);
            }
        }

        /// <summary>
        /// 清空待抓取列表
        /// </summary>
        public void OnClearItems()
        {
            _spWaitDownloadItemService.DeleteAll();
        }

        /// <summary>
        /// 下一步：抓取条件设置
        /// </summary>
        public void OnNext()
        {
            ConditionsSettingPresenter.Start();
        }

        #endregion

        /// <summary>
        /// 记下当前步骤：开始工作（继续上次操作时不再询问）
        /// </summary>
        private void AddStep()
        {
            // Reuses the last step record when one exists, so only Option changes. A new record
            // gets just the user name.
            OperationData operationData = _operateService.GetLastStep();
            if (operationData == null)
            {
                operationData = new OperationData();
                operationData.RenrafenUserName = CurrentLoginUser.UserName;
            }
            operationData.Option = (int)StepEnum.StartWork;
            _operateService.AddStep(operationData);
        }

        /// <summary>
        /// 由商品地址得到待抓取商品；认不出时为null
        /// </summary>
        private static Sp_waitDownloadItem GetWaitDownloadItem(string url)
        {
            string sysName = string.Empty;
            // CheckUrl fills sysName through ref; a false result means the site is not recognised
            // and no item is built.
            if (!CommonClass.CheckUrl(url, ref sysName))
            {
                return null;
            }
            List<string> itemCodeList = CommonClass.GetNotUseItemCodeList(url, sysName);
            // Only the first code in the list becomes the Onlinekey; a null, empty or blank first
            // entry rejects the URL.
            if (itemCodeList == null || itemCodeList.Count <= 0 || string.IsNullOrEmpty(itemCodeList[0]))
            {
                return null;
            }
            int sysId = CommonClass.GetSysIdBySysName(sysName);
            // A non-positive id is treated as an unknown site, just like a failed CheckUrl.
            if (sysId <= 0)
            {
                return null;
            }
            Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem();
            waitItem.Onlinekey = itemCodeList[0];
            waitItem.Sysid = sysId;
            waitItem.Detailurl = url;
            waitItem.Name = string.Empty;
            // A new item starts with an empty name, download state 0 and the current time.
            waitItem.Downloadstate = 0;
            waitItem.Modifytime = DateTime.Now;
            waitItem.Sszgusername = CurrentLoginUser.UserName;
            // 待抓取商品按 renrafenUserName 读取和清空
            waitItem.EntityCustom.SetValue("renrafenUserName", CurrentLoginUser.UserName);
            return waitItem;
        }
    }
}
