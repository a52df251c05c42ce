/*
 * Creates upload task rows and publishes items to Weidian. InsertUploadTaskDetail writes one
 * pending row for each converted item, except items the user chose to skip. Start fetches the task
 * rows, opens the picture-move page when rows exist, shows the progress bar and publishes on a
 * background thread. Upload calls AddItem for each row, writes state 1 or 2 and the message back
 * through UpdateUploadTaskDetail, and reports progress after every row through
 * ShowCurrentProgressSafe.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IService;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 上传：先把宝贝图片搬到微店，再在后台线程中逐个发布宝贝，进度页面显示结果
    /// </summary>
    public class VDUploadResultPresenter : IVDUploadResultPresenter
    {
        private IVDUploadResultService _vdUploadResultService;
        private IVDProgressBarPresenter _vdProgressBarPresenter;

        public VDUploadResultPresenter(IVDUploadResultService vdUploadResultService, IVDProgressBarPresenter vdProgressBarPresenter)
        {
            _vdUploadResultService = vdUploadResultService;
            _vdProgressBarPresenter = vdProgressBarPresenter;
        }

        /// <summary>
        /// 每个转换后的宝贝一条待上传明细（状态0）；处理方式为放弃上传的宝贝不上传
        /// </summary>
        public void InsertUploadTaskDetail(Dictionary<int, Dictionary<int, string>> sourceItemIdAndShopItemIdCheckItemResult)
        {
            IList<UploadTaskDetail> uploadTaskDetailList = new List<UploadTaskDetail>();
            foreach (Sp_item item in _vdUploadResultService.GetSpItemList() ?? new List<Sp_item>())
            {
                // The outer key is the local item Id. If any inner value for that item is 放弃上传,
                // the item gets no row. A null dictionary gives every item a row.
                if (sourceItemIdAndShopItemIdCheckItemResult != null && sourceItemIdAndShopItemIdCheckItemResult.ContainsKey(item.Id)
                    && sourceItemIdAndShopItemIdCheckItemResult[item.Id].ContainsValue("放弃上传"))
                {
                    continue;
                }
                UploadTaskDetail uploadTaskDetail = new UploadTaskDetail();
                uploadTaskDetail.Sszgusername = item.Sszgusername;
                uploadTaskDetail.Sysid = item.Sysid;
                uploadTaskDetail.Shopid = item.Shopid;
                // State 0 means pending. Upload later sets 1 for success or 2 for failure.
                uploadTaskDetail.Uploadstate = 0;
                // The local item id is stored as text. Upload parses it back and, on success,
                // replaces it with the id returned by AddItem.
                uploadTaskDetail.Uploadentityid = DataConvert.ToString(item.Id);
                uploadTaskDetail.Uploadentityname = item.Name;
                uploadTaskDetailList.Add(uploadTaskDetail);
            }
            _vdUploadResultService.InsertUploadTaskDetail(uploadTaskDetailList);
        }

        /// <summary>
        /// 先搬家图片（搬家页面关闭后继续），再上传未成功的宝贝
        /// </summary>
        public void Start()
        {
            IList<UploadTaskDetail> moveTaskDetailList = _vdUploadResultService.GetMoveTaskDetailList() ?? new List<UploadTaskDetail>();
            if (moveTaskDetailList.Count > 0)
            {
                ObjectGetter.GetPresenter<IVDPicMovePresenter>().Start(moveTaskDetailList);
            }
            _vdProgressBarPresenter.ShowView();
            // The bar's maximum is the row count. With no rows, the upload thread ends at once and
            // reports no progress.
            _vdProgressBarPresenter.InitialProgressBar(moveTaskDetailList.Count, "正在上传宝贝");
            Thread thread = new Thread(Upload);
            thread.IsBackground = true;
            // Runs as a background thread, so it does not keep the process alive when the
            // application exits. Upload casts the list parameter back.
            thread.Start(moveTaskDetailList);
        }

        private void Upload(object obj)
        {
            IList<UploadTaskDetail> uploadTaskDetailList = obj as IList<UploadTaskDetail>;
            int successCount = 0;
            int failCount = 0;
            foreach (UploadTaskDetail uploadTaskDetail in uploadTaskDetailList)
            {
                string failedMsg = string.Empty;
                string itemEntityId = string.Empty;
                try
                {
                    // AddItem gets the parsed local id. On success, its itemEntityId output
                    // replaces the id stored in the row.
                    if (_vdUploadResultService.AddItem(DataConvert.ToInt(uploadTaskDetail.Uploadentityid), out failedMsg, out itemEntityId))
                    {
                        uploadTaskDetail.Uploadstate = 1;
                        uploadTaskDetail.Uploadentityid = itemEntityId;
                        successCount++;
                    }
                    else
                    {
                        uploadTaskDetail.Uploadstate = 2;
                        failCount++;
                    }
                }
                catch (Exception ex)
                {
                    uploadTaskDetail.Uploadstate = 2;
                    // The exception message becomes the row's failure message and appears in the
                    // progress text.
                    failedMsg = ex.Message;
                    failCount++;
                    Log.WriteLog(ex);
                }
                uploadTaskDetail.Uploadfailmsg = failedMsg;
                // Each row is written back right after its attempt, so rows already processed keep
                // their result even if the thread stops later.
                _vdUploadResultService.UpdateUploadTaskDetail(uploadTaskDetail);
                VDProgressBarViewEntity viewEntity = new VDProgressBarViewEntity();
                viewEntity.CurValue = successCount + failCount;
                // For example, with 5 rows, 3 successes and 1 failure whose message is msg, the
                // text reads 共5条宝贝，上传成功3条，失败1条（name：msg）. The suffix appears whenever failedMsg is
                // non-empty, whether the row succeeded or failed.
                viewEntity.ProgressInfo = "共" + uploadTaskDetailList.Count + "条宝贝，上传成功" + successCount + "条，失败" + failCount + "条"
                    + (string.IsNullOrEmpty(failedMsg) ? string.Empty : "（" + uploadTaskDetail.Uploadentityname + "：" + failedMsg + "）");
                // CurValue counts the rows processed so far, so TaskInfo is set only on the update
                // for the last row.
                if (viewEntity.CurValue >= uploadTaskDetailList.Count)
                {
                    viewEntity.TaskInfo = "上传完成";
                }
                ShowCurrentProgressSafe(viewEntity);
            }
        }

        /// <summary>
        /// Uses the same pattern as the conversion presenter: a synchronous Invoke on InvokeLabel
        /// when called off the UI thread, and a direct call otherwise.
        /// </summary>
        private void ShowCurrentProgressSafe(VDProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new Action<VDProgressBarViewEntity>(_vdProgressBarPresenter.ShowCurrentProgress), viewEntity);
            }
            else
            {
                _vdProgressBarPresenter.ShowCurrentProgress(viewEntity);
            }
        }
    }
}
