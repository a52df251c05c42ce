/*
 * Drives the imported-items step. It shows the items from the item service and lets the user
 * delete or keyword-filter them. On Next it marks the selected items and starts the shared
 * packet-handling step. Shared presenters come through GetPresenter, which stamps this tool's code
 * on them before each use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.Tool.UploadToTB.Common;
using Renrafen.Tool.UploadToTB.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadToTB.Presenter
{
    /// <summary>
    /// 已下载宝贝步骤：在转包工具的宝贝列表页面中显示导入的宝贝，选中的宝贝进入共用的数据包处理（选择店铺、类目、上传）步骤
    /// </summary>
    public class ShowDownloadItemsPresenter : IShowDownloadItemsPresenter, Renrafen.Tool.TransPackage.IPresenter.IShowDownloadItemsPresenter
    {
        private IShowDownloadItemsView _showDownloadItemsView;
        private ISpItemService _spItemService;
        private IOperateService _operateService;
        private ICommonService _commonService;

        /// <summary>
        /// 没有订购时，超过这个数的宝贝要先经过试用提示
        /// </summary>
        private int _maxNum = 5;

        public ShowDownloadItemsPresenter(IShowDownloadItemsView showDownloadItemsView, ISpItemService spItemService,
            IOperateService operateService, ICommonService commonService)
        {
            this._showDownloadItemsView = showDownloadItemsView;
            this._showDownloadItemsView.Presenter = this;
            this._showDownloadItemsView.ToolCode = CommonData.ToolCode;
            this._spItemService = spItemService;
            this._spItemService.ToolCode = CommonData.ToolCode;
            this._operateService = operateService;
            this._operateService.ToolCode = CommonData.ToolCode;
            this._commonService = commonService;
            this._commonService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 记下步骤3（再打开工具时回到这里），显示导入的宝贝
        /// </summary>
        public void Start()
        {
            // The existing step keeps its system id and counts, and only the option changes; with
            // no saved step nothing is recorded, and the list is still shown.
            OperationData operationData = this._operateService.GetLastStep();
            if (operationData != null)
            {
                operationData.Option = 3;
                this._operateService.AddStep(operationData);
            }
            this.OnShowSpItemList(false, string.Empty);
        }

        public void OnShowSpItemList(bool isExcludeHistoryData, string downloadMsg)
        {
            IList<Sp_item> itemList = this._spItemService.GetList();
            // An empty or missing list overrides any message passed in with the import-failed
            // text.
            if (itemList == null || itemList.Count == 0)
            {
                downloadMsg = "数据包导入失败，具体原因请查看日志。";
            }
            this._showDownloadItemsView.ShowItem(downloadMsg, itemList, isExcludeHistoryData);
        }

        /// <summary>
        /// 下一步：没有订购且宝贝多于试用数时先问试用，再修改选中宝贝的其他属性，进入数据包处理步骤
        /// </summary>
        public void OnNext(IList<Sp_item> itemList)
        {
            if (itemList == null || itemList.Count == 0)
            {
                return;
            }
            // Without a subscription, 6 items exceed the limit of 5 and the try-use prompt runs;
            // if IsShowTryUse returns true, the flow stops here. Five or fewer items, or a
            // subscribed tool, skip the prompt.
            if (!ToolServer.RenrafenData.ServiceIsOrder(CommonData.ToolCode) && itemList.Count > this._maxNum
                && GetPresenter<ITryUsePresenter>().IsShowTryUse())
            {
                return;
            }
            // Only the ids of the chosen items are passed on before the packet-handling step
            // begins.
            this._spItemService.UpdateElseItems(itemList.Select(item => item.Id).ToList());
            GetPresenter<IPacketHandlePresenter>().Start();
        }

        public void DeleteItem(int itemId)
        {
            this._spItemService.DeleteItem(itemId);
        }

        /// <summary>
        /// 智能过滤：删除含过滤关键词的宝贝后重新显示
        /// </summary>
        public void CapFilter(bool isExcludeHistoryData, IList<Sp_item> spItemList)
        {
            // An empty list returns early; below, the first item's Sysid is used as the system for
            // the whole list.
            if (spItemList.Count == 0)
            {
                return;
            }
            IList<int> filterItemIds = GetPresenter<ISetKeyWordFilterItemPresenter>().StartFilter(spItemList[0].Sysid, spItemList.Select(item => item.Id).ToList());
            if (filterItemIds != null && filterItemIds.Count > 0)
            {
                this._spItemService.DeleteItemList(filterItemIds);
            }
            // The list is reloaded from the service rather than taken from the argument, so it
            // reflects the deletions.
            this._showDownloadItemsView.ShowItem(string.Empty, this._spItemService.GetList(), isExcludeHistoryData);
        }

        public IList<Sp_item> AutomaticCapFilter(IList<Sp_item> spItemList, bool isExcludeHistoryData, out bool isNotNextResult)
        {
            // isNotNextResult stays true unless items were removed. For example, filtering 10
            // items where 3 match deletes those 3, returns the other 7 and sets it to false.
            isNotNextResult = true;
            if (spItemList.Count == 0)
            {
                // An empty input returns null, not an empty list.
                return null;
            }
            IList<int> filterItemIds = GetPresenter<ISetKeyWordFilterItemPresenter>().AutomaticFilterStart(spItemList[0].Sysid, spItemList.Select(item => item.Id).ToList());
            if (filterItemIds == null || filterItemIds.Count == 0)
            {
                return spItemList;
            }
            this._spItemService.DeleteItemList(filterItemIds);
            isNotNextResult = false;
            return spItemList.Where(item => !filterItemIds.Contains(item.Id)).ToList();
        }

        public void OnRestart()
        {
            // Deletes all imported items itself before restarting package selection, unlike
            // OnBeforeStep.
            this._spItemService.ClearAll();
            ObjectGetter.GetPresenter<ISelectPackagePresenter>().Start();
        }

        public void OnExportItem(SysEnumSnatch sysEnum, IList<Sp_item> itemList)
        {
            GetPresenter<IExportPresenter>().InitExport(sysEnum, itemList);
        }

        public void OnBeforeStep()
        {
            ObjectGetter.GetPresenter<ISelectPackagePresenter>().Start();
        }

        public void OnClearHistoryData()
        {
            this._commonService.ClearHistoryData();
        }

        public UserControl ShowDownloadItemsView
        {
            // The as cast yields null when the view implementation is not a UserControl.
            get { return this._showDownloadItemsView as UserControl; }
        }

        /// <summary>
        /// 共用步骤的展示器，设好本工具的编码
        /// </summary>
        private static T GetPresenter<T>() where T : ICommonPresenterBase
        {
            // The tool code is set on every fetch, so the returned presenter always carries this
            // tool's code before the caller uses it.
            T presenter = ObjectGetter.GetPresenter<T>();
            presenter.ToolCode = CommonData.ToolCode;
            return presenter;
        }
    }
}
