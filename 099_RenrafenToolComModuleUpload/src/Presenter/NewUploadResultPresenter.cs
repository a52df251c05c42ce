/*
 * Drives the upload results screen. InsertUploadTaskDetail turns the service's pending items into
 * waiting task rows. StartUpload or OnBatchRefresh sends a list of rows to upload on one
 * background thread. UploadEnded reports counts and refreshed rows to INewUploadResultView on the
 * UI thread. The success and fail counters and the service's IsStop flag are shared: the UI thread
 * resets or sets them, and the upload thread reads and advances them. Each new run resets both
 * counters, so the totals shown cover only the latest run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    /// <summary>
    /// 一键上传结果（淘宝）: queues the checked items as upload task details, uploads the waiting
    /// ones on a background thread and shows the results in NewUploadResultView.
    /// </summary>
    internal class NewUploadResultPresenter : CommonBasePresenter, INewUploadResultPresenter
    {
        private INewUploadResultService _newUploadResultService;
        private INewUploadResultView _newUploadResultView;
        /// <summary>
        /// Reset by each StartUpload and advanced on the upload thread. A detail that had already
        /// succeeded is counted here too.
        /// </summary>
        private int _successCount;
        private int _failCount;

        /// <summary>
        /// Matches UploadEnded's signature so it can be passed to Control.Invoke with the id list
        /// as its one argument.
        /// </summary>
        private delegate void UploadEndedDel(IList<int> itemIdList);

        public NewUploadResultPresenter(INewUploadResultService newUploadResultService, INewUploadResultView newUploadResultView)
        {
            _newUploadResultService = newUploadResultService;
            _newUploadResultView = newUploadResultView;
            // The view gets its presenter first, so its events come back to this instance.
            _newUploadResultView.OneKeyUploadResultPresenter = this;
            RegisterService(_newUploadResultService);
        }

        #region INewUploadResultPresenter 成员

        public UserControl UploadView
        {
            // The 'as' cast yields null instead of throwing when the view is not a UserControl.
            get { return _newUploadResultView as UserControl; }
        }

        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state)
        {
            return _newUploadResultService.GetAllUploadTaskDetailList(serchName, state);
        }

        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList()
        {
            return _newUploadResultService.GetAllUploadTaskDetailList();
        }

        public IList<NewUploadTaskDetail> GetUploadTaskDetailList()
        {
            return _newUploadResultService.GetUploadTaskDetailList();
        }

        /// <summary>
        /// The local pictures of all the given items, in item order.
        /// </summary>
        public IList<Sp_pictures> GetSpPicListByItemId(IList<int> itemIdList)
        {
            // Never returns null. A null id list gives an empty list, and ids whose lookup gives
            // null add nothing. For example, ids [5, 8] with pictures only for 8 yield just 8's
            // pictures.
            List<Sp_pictures> result = new List<Sp_pictures>();
            if (itemIdList == null)
            {
                return result;
            }
            foreach (int itemId in itemIdList)
            {
                IList<Sp_pictures> pictures = _newUploadResultService.GetSpPictruesList(itemId);
                if (pictures != null)
                {
                    result.AddRange(pictures);
                }
            }
            return result;
        }

        /// <summary>
        /// 插入商品上传任务: one waiting task detail per item to upload; an item whose check result
        /// says "放弃上传" gets none. The other check results are kept as the task's message.
        /// </summary>
        public void InsertUploadTaskDetail(Dictionary<int, Dictionary<int, string>> chkItemResultList)
        {
            // Rows are built from the service's item list, not from the keys of chkItemResultList.
            // An item with no check result still gets a row, with an empty remark.
            IList<NewUploadSpItem> spItemList = _newUploadResultService.GetSpItemList();
            if (spItemList == null || spItemList.Count <= 0)
            {
                return;
            }
            IList<NewUploadTaskDetail> uploadTaskDetailList = new List<NewUploadTaskDetail>();
            foreach (NewUploadSpItem item in spItemList)
            {
                string remark = string.Empty;
                // A missing dictionary, a missing item id or a null inner dictionary all leave the
                // remark empty. Each pair is written as Key;Value, e.g. key 3 with '放弃上传' gives
                // '3;放弃上传'.
                if (chkItemResultList != null && chkItemResultList.ContainsKey(item.Id) && chkItemResultList[item.Id] != null)
                {
                    foreach (KeyValuePair<int, string> temp in chkItemResultList[item.Id])
                    {
                        remark = temp.Key + ";" + temp.Value;
                    }
                }
                // A substring test, so any remark containing the phrase skips the item, whatever
                // key or other text surrounds it.
                if (remark.Contains("放弃上传"))
                {
                    continue;
                }
                NewUploadTaskDetail uploadTaskDetail = new NewUploadTaskDetail();
                uploadTaskDetail.Modifytime = DateTime.Now;
                uploadTaskDetail.RenrafenUserName = CurrentLoginUser.UserName;
                uploadTaskDetail.Sysid = (int)RenrafenCommonUtil.RenrafenCommonTable.UploadSysId.TMALL;
                uploadTaskDetail.Uploadtype = (int)UploadTypeEnum.NewItem_Taobao;
                // Every new row starts as Wait, the state UploadEnded counts as still waiting. The
                // check remark sits in Uploadfailmsg until an upload attempt overwrites it.
                uploadTaskDetail.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.Wait;
                uploadTaskDetail.Uploadentityid = item.Id;
                uploadTaskDetail.Uploadentityname = item.Name;
                uploadTaskDetail.Shopid = item.Shopid;
                uploadTaskDetail.Uploadfailmsg = remark;
                uploadTaskDetailList.Add(uploadTaskDetail);
            }
            // All rows go to the service in one call after the loop; if every item was skipped, an
            // empty list is still passed.
            _newUploadResultService.InsertUploadTaskDetail(uploadTaskDetailList);
        }

        /// <summary>
        /// 查看宝贝: opens the item's shop page, when it has one.
        /// </summary>
        public void OnViewItem(int itemId)
        {
            NewUploadSpItem spItem = _newUploadResultService.GetSpItemById(itemId);
            // Does nothing when the item is missing or has no URL; no message is shown.
            if (spItem != null && !string.IsNullOrEmpty(spItem.Showurl))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(spItem.Showurl);
            }
        }

        /// <summary>
        /// 批量刷新请单条上传: uploads the given items again and refreshes their rows.
        /// </summary>
        public void OnBatchRefresh(IList<int> itemIdList)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return;
            }
            // The ids are copied into a new List<int> for the lookup. The call returns at once
            // while the upload runs on its own thread.
            StartUpload(_newUploadResultService.GetUploadTaskDetailList(new List<int>(itemIdList)));
        }

        public void ShowView()
        {
            _newUploadResultView.ShowView();
        }

        /// <summary>
        /// 修改图片空间: the dialog that picks the picture space folder of this tool.
        /// </summary>
        public void EditPicSpace()
        {
            // A view is fetched on every call and given this presenter before it is shown.
            IEditPicSpace editPicSpace = ObjectGetter.GetView<IEditPicSpace>();
            editPicSpace.UploadPresenter = this;
            editPicSpace.ShowView();
        }

        public PicSpaceInfoViewEntity GetPicCategoryInfo(int shopId)
        {
            // ToolCode must be set on the service before GetPicCategoryInfo, so the lookup runs
            // for this presenter's tool.
            IDataSetService dataSetService = ObjectGetter.GetService<IDataSetService>();
            dataSetService.ToolCode = this.ToolCode;
            return dataSetService.GetPicCategoryInfo(shopId);
        }

        public IList<int> GetSelectedItemIds()
        {
            return _newUploadResultView.GetSelectedItemIds();
        }

        public void StopUpload()
        {
            // Only sets the flag. The upload thread checks it before each detail, so the detail in
            // progress still finishes and is saved, and UploadEnded still runs for the ids
            // reached.
            _newUploadResultService.IsStop = true;
        }

        /// <summary>
        /// Uploads every queued task detail that has not succeeded yet.
        /// </summary>
        public void StartUpload()
        {
            StartUpload(_newUploadResultService.GetUploadTaskDetailList());
        }

        #endregion

        /// <summary>
        /// Returns at once; the details are uploaded one after the other on a background thread.
        /// </summary>
        private void StartUpload(IList<NewUploadTaskDetail> uploadTaskDetailList)
        {
            // Counters and the stop flag are reset before the thread starts, so a stop requested
            // earlier does not end the new run.
            _successCount = 0;
            _failCount = 0;
            _newUploadResultService.IsStop = false;
            Thread uploadThread = new Thread(new ParameterizedThreadStart(Upload));
            // A background thread does not keep the process alive, so exiting the application ends
            // an unfinished run.
            uploadThread.IsBackground = true;
            uploadThread.Start(uploadTaskDetailList);
        }

        private void Upload(object obj)
        {
            // An argument of another type makes the cast give null. The run then reaches
            // UploadEndedSafe with an empty id list.
            IList<NewUploadTaskDetail> uploadTaskDetailList = obj as IList<NewUploadTaskDetail>;
            IList<int> itemIdList = new List<int>();
            if (uploadTaskDetailList != null)
            {
                foreach (NewUploadTaskDetail uploadTaskDetail in uploadTaskDetailList)
                {
                    if (_newUploadResultService.IsStop)
                    {
                        break;
                    }
                    // The id is recorded before the upload, so the refresh covers every detail
                    // started: succeeded, failed, or already done.
                    itemIdList.Add(uploadTaskDetail.Uploadentityid);
                    Upload(uploadTaskDetail);
                }
            }
            UploadEndedSafe(itemIdList);
        }

        /// <summary>
        /// Uploads one task detail and saves its state, message and new online key; an exception
        /// counts as a failure so the other details still upload.
        /// </summary>
        private void Upload(NewUploadTaskDetail uploadTaskDetail)
        {
            // Details that already succeeded are not sent again.
            if (uploadTaskDetail.Uploadstate == (int)Sp_uploadTaskDetail.UploadStateEnum.SucceSss)
            {
                // Counted as a success again, and its row is neither changed nor saved.
                _successCount++;
                return;
            }
            string failedMsg = string.Empty;
            string newItemId = string.Empty;
            bool isFxgj = false;
            try
            {
                int id = uploadTaskDetail.Uploadentityid;
                // Item, pictures, sale properties, content and category are loaded separately by
                // item id into one UploadDetaiInfo, which AddItem receives as a whole.
                UploadDetaiInfo uploadInfo = new UploadDetaiInfo();
                uploadInfo.SpItem = _newUploadResultService.GetSpItemById(id);
                uploadInfo.SpPicturesList = _newUploadResultService.GetSpPictruesList(id);
                uploadInfo.SpSellProList = _newUploadResultService.GetSpSellProList(id);
                uploadInfo.ItemContent = _newUploadResultService.GetSpItemContent(id);
                uploadInfo.SysSort = _newUploadResultService.GetSpSysSort(id);
                // On success the new online id returned by AddItem is saved as OnlineKey; on
                // failure only the state changes here, and failedMsg is saved below.
                if (_newUploadResultService.AddItem(uploadInfo, out failedMsg, out newItemId, out isFxgj))
                {
                    uploadTaskDetail.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.SucceSss;
                    uploadTaskDetail.OnlineKey = newItemId;
                    _successCount++;
                }
                else
                {
                    uploadTaskDetail.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.Fail;
                    _failCount++;
                }
            }
            catch (Exception ex)
            {
                // Any exception while loading or in AddItem marks the detail Fail with the
                // exception's message and is logged. The loop in Upload(object) then moves on to
                // the next detail.
                uploadTaskDetail.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.Fail;
                failedMsg = ex.Message;
                _failCount++;
                Log.WriteLog(ex);
            }
            // Runs for success and failure alike. The earlier message, including any check remark,
            // is replaced by failedMsg, and every attempt is saved.
            uploadTaskDetail.Uploadfailmsg = failedMsg;
            uploadTaskDetail.Modifytime = DateTime.Now;
            _newUploadResultService.UpdateUploadTaskDetail(uploadTaskDetail);
        }

        private void UploadEndedSafe(IList<int> itemIdList)
        {
            // Reached from the upload thread. Invoke runs UploadEnded on the thread that owns
            // InvokeLabel and blocks until it returns, so the view is updated from that thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                UploadEndedDel d = UploadEnded;
                ToolServer.InvokeLabel.Invoke(d, new object[] { itemIdList });
                return;
            }
            UploadEnded(itemIdList);
        }

        /// <summary>
        /// Shows the totals and the new state of the uploaded rows.
        /// </summary>
        private void UploadEnded(IList<int> itemIdList)
        {
            // Waiting rows are counted over all stored task rows, not only this run. For example,
            // 10 rows with 3 still Wait give 3 even if the run covered 5.
            int waitCount = 0;
            IList<Sp_uploadTaskDetail> all = _newUploadResultService.GetAllUploadTaskDetailList();
            if (all != null)
            {
                foreach (Sp_uploadTaskDetail detail in all)
                {
                    if (detail.Uploadstate == (int)Sp_uploadTaskDetail.UploadStateEnum.Wait)
                    {
                        waitCount++;
                    }
                }
            }
            _newUploadResultView.ShowMsg(_successCount, _failCount, waitCount);
            // Only the rows for ids reached in this run are fetched and refreshed in the view.
            _newUploadResultView.RefreshResult(_newUploadResultService.GetSpUploadTaskDetailList(itemIdList));
        }
    }
}
