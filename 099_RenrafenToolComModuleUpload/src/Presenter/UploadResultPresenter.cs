/*
 * Drives the upload result screen. It fills the result view with task details for a shop and
 * state, and routes row actions to other presenters: picture moves, item edits, batch edits,
 * export and opening an item's page. When single or list edits start, it records the item-to-task
 * and item-to-system mappings. When the item form reports an edit as complete, it uses those maps
 * to clear the stored upload message of the matching tasks and to refresh their rows in the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IView;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.Tool.ComModule.Upload.View;
using System.Windows;
using Renrafen.Tool.ComModule.Upload.Service;

namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    /// <summary>
    /// The view gets a back-reference in the constructor; the edit and export presenters are
    /// created lazily on first use.
    /// </summary>
    internal class UploadResultPresenter : CommonBasePresenter, IUploadResultPresenter
    {
        private IUploadService _uploadService;
        private IPicMovePresenter _picMovePresenter;
        private IItemFormPresenter _itemFormPresenter;
        private IUploadResultView _uploadResultView;
        private IExportPresenter _exportPresenter;
        // 是否显示移图页签
        private Boolean _showMovePhoto = false;

        /// <summary>
        /// Item id to upload task id, filled when an edit starts; the latest edit overwrites
        /// earlier entries for the same item.
        /// </summary>
        private Dictionary<int, int> _dicModifyItemIdToUploadTaskId = new Dictionary<int, int>();
        private Dictionary<int, int> _dicModifyItemIdToSysId = new Dictionary<int, int>();

        /// <summary>
        /// 上传详情，编辑信息的Presenter
        /// </summary>
        private IItemFormPresenter ItemFormPresenter
        {
            get
            {
                // Created once and subscribed once to ItemEditComplete, so later reads do not add
                // handlers again.
                if (_itemFormPresenter == null)
                {
                    _itemFormPresenter = ObjectGetter.GetPresenter<IItemFormPresenter>();
                    _itemFormPresenter.ToolCode = this.ToolCode;
                    _itemFormPresenter.ItemEditComplete += new ItemEditCompleteEventHandle(_itemFormPresenter_ItemEditComplete);
                }
                return _itemFormPresenter;
            }
        }

        /// <summary>
        /// 编辑完成事件（清空相关商品的上传信息）
        /// </summary>
        /// <param name="modifyItemIdList"></param>
        private void _itemFormPresenter_ItemEditComplete(IList<int> modifyItemIdList)
        {
            // Runs only when the edit list is non-null and both maps hold at least one entry.
            if (modifyItemIdList != null && _dicModifyItemIdToSysId.Count > 0 && _dicModifyItemIdToUploadTaskId.Count > 0)
            {
                // Set to false only when the view has no rows, so rows are refreshed only when the
                // view shows at least one row.
                bool isCurrentUploadResultEmpty = true;
                int uploadResultCount = _uploadResultView.GetRowsCount();
                if (uploadResultCount <= 0)
                {
                    isCurrentUploadResultEmpty = false;
                }
                int itemId = 0;
                int uploadTaskId = 0;
                for (int i = 0; i < modifyItemIdList.Count; i++)
                {
                    itemId = modifyItemIdList[i];
                    // Edited items that were not opened from this screen have no task id and are
                    // skipped.
                    if (_dicModifyItemIdToUploadTaskId.ContainsKey(itemId))
                    {
                        uploadTaskId = _dicModifyItemIdToUploadTaskId[itemId];
                        // Clears the saved upload message for the task in storage before the row
                        // is refreshed.
                        _uploadService.UpdateUploadMsg(uploadTaskId, string.Empty);
                        if (isCurrentUploadResultEmpty)
                        {
                            _uploadResultView.ShowUploadResult(uploadTaskId, string.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 移图相关的Presenter
        /// </summary>
        private IPicMovePresenter PicMovePresenter
        {
            get
            {
                // Fetches from ObjectGetter and sets ToolCode on every read, unlike the cached
                // edit and export presenters.
                _picMovePresenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
                _picMovePresenter.ToolCode = this.ToolCode;
                return _picMovePresenter;
            }
            set { _picMovePresenter = value; }
        }

        /// <summary>
        /// 导出商品的Presenter
        /// </summary>
        private IExportPresenter ExportPresenter
        {
            get
            {
                if (_exportPresenter == null)
                {
                    _exportPresenter = ObjectGetter.GetPresenter<IExportPresenter>();
                    _exportPresenter.ToolCode = this.ToolCode;
                }
                return _exportPresenter;
            }
            set { _exportPresenter = value; }
        }

        public UploadResultPresenter(
            IUploadService uploadService,
            IUploadResultView uploadResultView)
        {
            _uploadResultView = uploadResultView;
            // The view needs this reference before it raises any event.
            _uploadResultView.Presenter = this;

            _uploadService = uploadService;
            RegisterService(_uploadService);
        }

        public UserControl UploadResultView
        {
            get { return _uploadResultView as UserControl; }
        }

        public void OnQueryUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName)
        {
            IList<Sp_uploadTaskDetail> uploadTaskDetails = _uploadService.GetUploadResult(shopId, uploadState, searchName);
            // Reuses the move-photo flag saved by the last ShowUploadResult, so a filter query
            // keeps the same tab setting.
            ShowUploadResult(shopId, (int)uploadState, uploadTaskDetails, _showMovePhoto);
        }

        public void ShowMsg(int successCount, int failCount)
        {
            _uploadResultView.ShowMsg(successCount, failCount);
        }

        /// <summary>
        /// 图片移动事件
        /// </summary>
        /// <param name="itemIds"></param>
        public void OnPictureMove(IList<int> itemIds)
        {
            PicMovePresenter.MoveItemsPics(itemIds, 0);
        }

        /// <summary>
        /// 商品修改
        /// </summary>
        /// <param name="itemId"></param>
        public void OnModifyItem(int uploadTaskId, int itemId, int sysId)
        {
            // Map entries are written before the form opens, so ItemEditComplete can find this
            // task afterwards.
            _dicModifyItemIdToUploadTaskId[itemId] = uploadTaskId;
            _dicModifyItemIdToSysId[itemId] = sysId;
            ItemFormPresenter.ModifyItem(itemId);
        }

        /// <summary>
        /// 商品批量修改
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="itemId"></param>
        public void OnModifyItemList(IList<ItemEditObjForUpload> itemList, int itemId)
        {
            // A null or empty list returns without opening the form.
            if (itemList == null || itemList.Count <= 0)
            {
                return;
            }
            IList<int> modifyItemIdList = new List<int>();
            Dictionary<int, string> dicItemIdToError = new Dictionary<int, string>();
            int currentItemId = 0;
            for (int i = 0; i < itemList.Count; i++)
            {
                currentItemId = itemList[i].ItemId;
                modifyItemIdList.Add(currentItemId);
                // Only non-empty error messages go into the map passed to the form.
                if (!string.IsNullOrEmpty(itemList[i].ErrMsg))
                {
                    dicItemIdToError[currentItemId] = itemList[i].ErrMsg;
                }
                // An item id listed twice is added twice to the edit list, but the map keeps the
                // task and system id of its last entry.
                this._dicModifyItemIdToUploadTaskId[currentItemId] = itemList[i].UploadTaskId;
                this._dicModifyItemIdToSysId[currentItemId] = itemList[i].SysId;
            }
            // The itemId argument is passed on unchanged.
            ItemFormPresenter.ModifyItemList(
                    modifyItemIdList,
                    dicItemIdToError,
                    itemId);
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editType"></param>
        /// <param name="editValue"></param>
        public void OnBatchModifyItems(IList<int> itemIds, BatchEditTypeEnum editType, string editValue)
        {
            // Resolves the batch presenter by the enum member's name, so each edit type needs a
            // presenter registered under that exact name.
            IBatchItemPresenter presenter = ObjectGetter.GetPresenterByName<IBatchItemPresenter>(editType.ToString());
            presenter.BatchItem(itemIds, editValue);
        }

        public void InitialView(IList<Bean> shops, IList<Bean> uploadStates, IList<Int32> batchEditTypeList)
        {
            _uploadResultView.InitialView(shops, uploadStates,batchEditTypeList);
        }

        public void ShowUploadResult(int shopId, Int32 uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails)
        {
            //显示上传结果
            ShowUploadResult(shopId, uploadState, uploadTaskDetails, true);
        }

        /// <summary>
        /// Stores the flag for later queries; the three-argument overload always passes true.
        /// </summary>
        public void ShowUploadResult(int shopId, Int32 uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails, bool showMovePhoto)
        {
            _showMovePhoto = showMovePhoto;
            //显示上传结果
            _uploadResultView.ShowUploadResult(shopId, uploadState, uploadTaskDetails, showMovePhoto);
        }

        /// <summary>
        /// 导出上传的商品
        /// </summary>
        /// <param name="exportViewEntityList"></param>
        public void OnExportItem(IList<ExportViewEntity> exportViewEntityList)
        {
            // Created with the current ToolCode on first export and reused after that.
            ExportPresenter.Start(exportViewEntityList);
        }

        /// <summary>
        /// 上传商品预览
        /// </summary>
        /// <param name="itemId"></param>
        public void OnViewItem(int itemId)
        {
            Sp_item sp_item = _uploadService.GetItem(itemId);
            // Nothing opens when the item is not found or has no Showurl.
            if (sp_item != null && !string.IsNullOrEmpty(sp_item.Showurl))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(sp_item.Showurl);
            }
        }
    }
}
