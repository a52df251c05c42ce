/*
 * Shows a modal grid of upload-task items whose pictures are to be moved, lets the user start,
 * retry or drop moves, and reflects progress pushed back by the presenter. ShowView turns
 * UploadTaskDetail records into view entities through GetPicMoveItemViewEntitys and rebuilds the
 * grid with ShowPicMoveItems. The move buttons hand ItemId-to-name maps to
 * Presenter.OnMoveItemsPics and then reload the rows from the presenter. The presenter calls back
 * through RefreshMoveInfo, SetCurrentProgress and CompleteMoveTast, which decides whether to
 * close. _itemIdList mirrors the grid's ItemIds and is shared with the item editor, whose
 * completion event rewrites task details and rebuilds the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using System.Drawing;
using System.Xml.Linq;
using Renrafen.Tool.UploadMoGuJie.Common;
using System.Linq.Expressions;
using Renrafen.Tool.UploadMoGuJie.View.Properties;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    public partial class MGJPicMoveView : XtraForm, IMGJPicMoveView, IViewBase
    {
        /// <summary>
        /// State icons loaded once in the constructor; GetImage picks one of these four per row, so
        /// the same Bitmap instances are shared by every row showing that state.
        /// </summary>
        private Bitmap _allSuccessImg;
        private Bitmap _movingImg;
        private Bitmap _partialFailed;
        private Bitmap _waitingImg;
        private Timer timer;
        private int progressCount = 0;
        private int _shopId;//用作打开要编辑的商品是使用
        private int _itemId;//要编辑的商品ID
        private bool _isCloseFlag;
        private bool _needPay = true;
        //收入要编辑的商品IDS
        private IList<int> _itemIdList = new List<int>();//传到商品编辑界面使用

        private String progessInfo = "正在进行图片搬家，可能需要花费较长时间，请耐心等候";

        /// <summary>
        /// The icons must be assigned after InitializeComponent and before any ShowView call,
        /// because ShowPicMoveItems reads them when it fills the MoveState column.
        /// </summary>
        public MGJPicMoveView()
        {
            InitializeComponent();
            _allSuccessImg = Resources.树_完成;
            _movingImg = Resources.loading_16;
            _partialFailed = Resources.树_失败;
            _waitingImg = Resources.起始页_等待;
        }

        /// <summary>
        /// view调用的presenter
        /// </summary>
        public IMGJPicMovePresenter Presenter
        {
            get;
            set;
        }

        private IItemMogujiePresenter _itemMogujiePresenter;
        /// <summary>
        /// Created lazily on first use, so the ItemEditComplete handler is subscribed exactly once
        /// per form, on the first Modify click that reaches the editor.
        /// </summary>
        public IItemMogujiePresenter ItemMogujiePresenter
        {
            get
            {
                if (_itemMogujiePresenter == null)
                {
                    _itemMogujiePresenter = ObjectGetter.GetPresenter<IItemMogujiePresenter>();
                    _itemMogujiePresenter.ItemEditComplete += new ItemEditCompleteEventHandle(_itemVDPresenter_ItemEditComplete);
                }
                return _itemMogujiePresenter;
            }
        }
        /// <summary>
        /// 显示图片转移界面
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        public void ShowView(IList<UploadTaskDetail> uploadTaskDetailList)
        {
            // Clearing the flag means CompleteMoveTast will close the form once no row is left
            // waiting for a retry.
            _isCloseFlag = false;

            // Indexing [0] requires a non-empty list, since an empty one throws here before
            // anything is shown; the first item's shop is taken as the shop for the whole batch.
            this._shopId = uploadTaskDetailList[0].Shopid;
            this.Icon = ToolServer.ToolBoxIcon;
            bool isMove = false;
            IList<MGJPicMoveItemViewEntity> viewEntitys = GetPicMoveItemViewEntitys(uploadTaskDetailList, out isMove);
            ShowPicMoveItems(viewEntitys);
            // The dialog opens only when at least one detail has MoveState 0 or 2; otherwise the
            // grid is filled but the form is never shown.
            if (isMove)
            {
                this.ShowDialog();
            }
        }
         /// <summary>
        /// 显示图片转移界面
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        public void ShowView(IList<UploadTaskDetail> uploadTaskDetailList, bool isCloseFlag)
        {
            // Unlike the one-argument overload, this one always opens the dialog and re-enables
            // btnMove, which btnMove_Click leaves disabled.
            btnMove.Enabled = true;
            _isCloseFlag = isCloseFlag;
            this._shopId = uploadTaskDetailList[0].Shopid;
            this.Icon = ToolServer.ToolBoxIcon;
            bool isMove = false;
            IList<MGJPicMoveItemViewEntity> viewEntitys = GetPicMoveItemViewEntitys(uploadTaskDetailList, out isMove);

            if (null != viewEntitys && viewEntitys.Count > 0)
            {
                // With three entities the bar reads "共3条商品，已搬家0条，失败0条", meaning three items, zero
                // moved and zero failed.
                SetCurrentProgress(0, "共" + viewEntitys.Count + "条商品，已搬家" + 0 + "条，失败" + 0 + "条");
            }
            
            ShowPicMoveItems(viewEntitys);
            this.ShowDialog();
        }
      

        /// <summary>
        /// 取得搬家过程可视化图片
        /// </summary>
        /// <param name="MoveState"></param>
        /// <param name="allSuccessImg"></param>
        /// <param name="movingImg"></param>
        /// <param name="partialFailed"></param>
        /// <param name="waitingImg"></param>
        /// <returns></returns>
        private Bitmap GetImage(MGJPicMoveItemViewEntity.MoveStateEnum MoveState, Bitmap allSuccessImg, Bitmap movingImg, Bitmap partialFailed, Bitmap waitingImg)
        {
            // Any state outside these four yields null, which leaves the image cell with no icon.
            if (MoveState == MGJPicMoveItemViewEntity.MoveStateEnum.Success)
            {
                return allSuccessImg;
            }
            else if (MoveState == MGJPicMoveItemViewEntity.MoveStateEnum.Moving)
            {
                return movingImg;
            }
            else if (MoveState == MGJPicMoveItemViewEntity.MoveStateEnum.PartialFailed)
            {
                return partialFailed;
            }
            else if (MoveState == MGJPicMoveItemViewEntity.MoveStateEnum.Waiting)
            {
                return waitingImg;
            }
            else
                return null;
        }
        /// <summary>
        /// 获取搬家项目
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        /// <param name="isMove"></param>
        /// <returns></returns>
        private IList<MGJPicMoveItemViewEntity> GetPicMoveItemViewEntitys(IList<UploadTaskDetail> uploadTaskDetailList, out bool isMove)
        {
            // Returns null, not an empty list, for a null or empty input; ShowPicMoveItems then
            // returns early and keeps the current rows.
            isMove = false;
            IList<MGJPicMoveItemViewEntity> items = null;
            if (null != uploadTaskDetailList && uploadTaskDetailList.Count > 0)
            {
                items = new List<MGJPicMoveItemViewEntity>();
                MGJPicMoveItemViewEntity item = null;
                foreach (var uploadTaskDetail in uploadTaskDetailList)
                {
                    // MoveState 0 or 2 marks the batch as needing a move; the item-edit handler
                    // sets 2 to force a second move of an edited item.
                    if (uploadTaskDetail.MoveState == 0 || uploadTaskDetail.MoveState == 2)
                    {
                        isMove = true;
                    }
                    item = new MGJPicMoveItemViewEntity();
                    item.Id = uploadTaskDetail.Id;
                    item.ItemId = uploadTaskDetail.Uploadentityid;
                    item.ItemName = uploadTaskDetail.Uploadentityname;
                    // Every row starts with the edit link and an empty retry link;
                    // ShowPicMoveItems blanks the edit link again for Success rows.
                    item.ModifyText = "编辑";
                    item.MovedMsg = uploadTaskDetail.MoveFailMsg;
                    // The raw integer is cast straight to the enum, so a stored value with no
                    // matching member reaches GetImage and shows no icon.
                    item.MoveState = (MGJPicMoveItemViewEntity.MoveStateEnum)uploadTaskDetail.MoveState;
                    item.RegainMoveText = "";
                    item.RemoveText = "移除";

                    items.Add(item);
                }
            }


            return items;
        }
        #region IMGJPicMoveView接口

        public void ShowPicMoveItems(IList<MGJPicMoveItemViewEntity> picMoveItems)
        {
            if (picMoveItems == null)
            {
                return;
            }
            //清除上次表格内容
            if (dgvMovePhotoList.Rows.Count > 0)
            {
                DataGridViewRow dataGridViewRow=null;
                // The i--,i++ pair leaves i at 0, so each pass removes and disposes the current
                // first row until Rows.Count drops to zero.
                for (int i = 0; i < dgvMovePhotoList.Rows.Count; i--,i++)
                {
                    dataGridViewRow = dgvMovePhotoList.Rows[i];
                    dgvMovePhotoList.Rows.Remove(dataGridViewRow);
                    dataGridViewRow.Dispose();
                }
                dgvMovePhotoList.Rows.Clear();
            }
            // _itemIdList is rebuilt in step with the rows below, so it always matches the ItemIds
            // of the last list shown.
            _itemIdList.Clear();

            for (int i = 0; i < picMoveItems.Count; i++)
            {
                // Rows are appended in order, so row i lines up with picMoveItems[i]; this holds
                // only because the grid was emptied first.
                dgvMovePhotoList.Rows.Add();
                dgvMovePhotoList.Rows[i].Cells["id"].Value = picMoveItems[i].Id;
                dgvMovePhotoList.Rows[i].Cells["ItemId"].Value = picMoveItems[i].ItemId;
                dgvMovePhotoList.Rows[i].Cells["MoveState"].Value = GetImage(picMoveItems[i].MoveState, _allSuccessImg, _movingImg, _partialFailed, _waitingImg);
                dgvMovePhotoList.Rows[i].Cells["Remove"].Value = picMoveItems[i].RemoveText;
                dgvMovePhotoList.Rows[i].Cells["Modify"].Value = picMoveItems[i].ModifyText;
                dgvMovePhotoList.Rows[i].Cells["RegainMove"].Value = picMoveItems[i].RegainMoveText;
                dgvMovePhotoList.Rows[i].Cells["ItemName"].Value = picMoveItems[i].ItemName;
                dgvMovePhotoList.Rows[i].Cells["MovedMsg"].Value = picMoveItems[i].MovedMsg;
                if (picMoveItems[i].MoveState == MGJPicMoveItemViewEntity.MoveStateEnum.Success)
                {
                    // Success rows get an empty Modify cell, which the click handler reads as "no
                    // edit", so only unfinished items can be opened in the editor.
                    dgvMovePhotoList.Rows[i].Cells["Modify"].Value = string.Empty;
                }
                _itemIdList.Add(picMoveItems[i].ItemId);
            }
            SortGridRowHeaderIndex(dgvMovePhotoList);
        }
        public void RemovePicMoveItem(int itemId)
        {
            for (int i = 0; i < dgvMovePhotoList.Rows.Count; i++)
            {
                // Only the first row with a matching ItemId is removed before returning; the
                // header numbers are then renumbered so they stay contiguous.
                if (DataConvert.ToInt(dgvMovePhotoList.Rows[i].Cells["ItemId"].Value) == itemId)
                {
                    dgvMovePhotoList.Rows.RemoveAt(i);
                    i--;
                    SortGridRowHeaderIndex(dgvMovePhotoList);
                    return;
                }
            }
        }

        /// <summary>
        /// Numbers only visible rows, counting from 1. For example, with three rows and the middle
        /// one hidden, the headers read "1", blank and "2".
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int currentIndex = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].HeaderCell.Value = currentIndex.ToString();
                    currentIndex++;
                }
            }
        }

        /// <summary>
        /// 刷新搬家状态
        /// </summary>
        /// <param name="picMoveItem"></param>
        public void RefreshMoveInfo(MGJPicMoveItemViewEntity picMoveItem)
        {
            if (picMoveItem == null)
            {
                return;
            }
            // Rows are matched by ItemId rather than position, so progress updates still land
            // correctly after rows are removed or reordered; the Modify and ItemName cells are
            // left untouched.
            foreach (DataGridViewRow row in dgvMovePhotoList.Rows)
            {
                if (DataConvert.ToInt(row.Cells["ItemId"].Value) == picMoveItem.ItemId)
                {
                    row.Cells["MoveState"].Value = GetImage(picMoveItem.MoveState, _allSuccessImg, _movingImg, _partialFailed, _waitingImg);
                    row.Cells["RegainMove"].Value = picMoveItem.RegainMoveText;
                    row.Cells["MovedMsg"].Value = picMoveItem.MovedMsg;
                    break;
                }
            }
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            // Disabled so a second click cannot start a duplicate move; CompleteMoveTast or the
            // two-argument ShowView turns it back on.
            btnMove.Enabled = false;
            IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
            // The auto-clear checkbox state is saved to user config before the move starts, so the
            // presenter side can read it during the run.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MGJDataHandSet", "IsClearPic", chkAutoClear.Checked.ToString());
            foreach (DataGridViewRow row in dgvMovePhotoList.Rows)
            {
                // ItemIds must be unique across rows, because Dictionary.Add throws on a repeated
                // key.
                itemIdToNames.Add(DataConvert.ToInt(row.Cells["ItemId"].Value), DataConvert.ToString(row.Cells["ItemName"].Value));
            }
            StartMovePic(itemIdToNames);

            // Reloads the rows from the presenter after the request is handed off, so the grid
            // shows the stored states rather than the pre-click ones.
            ReDgvMovePhoto();
        }
        /// <summary>
        /// 开始搬家
        /// </summary>
        /// <param name="itemIdToNames"></param>
        private void StartMovePic(IDictionary<int, string> itemIdToNames)
        {
            // An empty map means there is nothing to move: the user gets a message and the
            // presenter is not called.
            if (itemIdToNames == null || itemIdToNames.Count <= 0)
            {
                XtraMessageBox.Show("没有商品需要搬家");
                return;
            }

            Presenter.OnMoveItemsPics(itemIdToNames);
        }
        /// <summary>
        /// 初始化任务
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }
        /// <summary>
        /// 根据传入的行号刷新显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMovePhotoList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means the header row or the row-header column was clicked, so there
            // is no cell to act on.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (!this.btnClose.Enabled)//点击取消按钮时，禁用事件、
            {
                return;
            }
            if (dgvMovePhotoList.Columns[e.ColumnIndex].Name == "Remove")//点击的是移除
            {
                // Removal changes only the grid and _itemIdList; the task detail itself is not
                // touched here.
                int itemId = DataConvert.ToInt(dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);

                RemovePicMoveItem(itemId);
                //移除搬家
                _itemIdList.Remove(itemId);
            }
            else if (dgvMovePhotoList.Columns[e.ColumnIndex].Name == "Modify")
            {
                // An empty Modify cell marks a row that has already moved successfully, so the
                // editor is not opened for it.
                if (!string.IsNullOrEmpty(dgvMovePhotoList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()))
                {
                    _itemId = DataConvert.ToInt(dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);

                    // Passes the whole _itemIdList plus the clicked item, so the editor has every
                    // item in the grid along with the one to start on.
                    ItemMogujiePresenter.Start(_itemIdList, _itemId, _shopId);
                }
            }
            else if (dgvMovePhotoList.Columns[e.ColumnIndex].Name == "RegainMove")//重新搬家
            {
                int itemId = DataConvert.ToInt(dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                string itemName = DataConvert.ToString(dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemName"].Value);
                // A retry sends a one-entry map for the clicked row only, using the same path as
                // the main move button.
                IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
                itemIdToNames.Add(itemId, itemName);
                StartMovePic(itemIdToNames);
                ReDgvMovePhoto();
            }
        }
        #endregion

        #region IViewBase接口
        /// <summary>
        /// 关闭view
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            CloseView();
        }

        private void MGJPicMoveView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path, including CloseView called from CompleteMoveTast, so a
            // programmatic close can also be cancelled here.
            string checkMsg = CheckMovePicMsg();
            if (!string.IsNullOrEmpty(checkMsg))//有搬家结果
            {
                // Button2, Cancel, is the default, so pressing Enter keeps the form open; the
                // close goes ahead only on OK.
                if (DialogResult.OK != XtraMessageBox.Show(checkMsg, "提示消息",
                      MessageBoxButtons.OKCancel,
                      MessageBoxIcon.Asterisk,
                      MessageBoxDefaultButton.Button2))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Returns an empty string when every stored picture for the grid's items has a Url, or
        /// when the presenter returns none; otherwise it returns one of two warnings.
        /// </summary>
        private string CheckMovePicMsg()
        {
            string checkMsg = string.Empty;

            IList<int> itemIdList = new List<int>();
            foreach (DataGridViewRow item in dgvMovePhotoList.Rows)
            {
                itemIdList.Add(DataConvert.ToInt(item.Cells["ItemId"].Value));
            }
            int isContainMoveResult = 0;
            // Looks up the picture records for every ItemId in the grid; a picture with no Url is
            // counted as not yet moved.
            IList<Sp_pictures> list = Presenter.GetSpPictruesListByItemIds(itemIdList);
            if (list != null && list.Count>0)
            {
                foreach (var item in list)
                {
                    if (string.IsNullOrEmpty(item.Url))
                    {
                        isContainMoveResult++;
                    }
                }

                if (isContainMoveResult>0)
                {
                    // If any row still has no MovedMsg, the move is treated as unfinished; if
                    // every row has one, the missing Urls are reported as failed pictures.
                    foreach (DataGridViewRow item in dgvMovePhotoList.Rows)
                    {
                        if (string.IsNullOrEmpty(DataConvert.ToString(item.Cells["MovedMsg"].Value)))
                        {
                            checkMsg = "当前搬家未完成,若退出将导致上传失败或图片不全" + Environment.NewLine + Environment.NewLine + "您确定关闭吗？";
                        break;
                        }
                    }

                    if (string.IsNullOrEmpty(checkMsg))
                    {
                            checkMsg = "当前存在搬家失败图片,若退出将导致上传失败或图片不全" + Environment.NewLine + Environment.NewLine + "您确定关闭吗？";
                    }
                }
            }

            return checkMsg;
        }

        /// <summary>
        /// 完成所有宝贝搬家
        /// </summary>
        public void CompleteMoveTast()
        {
            // Both buttons are re-enabled first, so they work again even when the form stays open
            // below.
            btnMove.Enabled = true;
            btnReMoveAndClear.Enabled = true;
            if (null != dgvMovePhotoList && dgvMovePhotoList.Rows != null && dgvMovePhotoList.Rows.Count > 0)
            {
                string regainMove = string.Empty;
                foreach (DataGridViewRow row in dgvMovePhotoList.Rows)
                {
                    regainMove = DataConvert.ToString(row.Cells["RegainMove"].Value);
                    // Any row whose retry link reads "重新搬家" keeps the form open, so the user can
                    // retry that item.
                    if (regainMove == "重新搬家")
                    {
                        return;
                    }
                }
            }
            // Reached only when no row offers a retry; the form then closes itself unless the
            // caller opened it through the two-argument ShowView with the flag set.
            if (!_isCloseFlag)
            {
                CloseView();
            }
        }

        private void btnReMoveAndClear_Click(object sender, EventArgs e)
        {
            // Disabled until CompleteMoveTast re-enables it; the rows selected by the comparison
            // below are sent through StartMovePic, and the grid is reloaded.
            btnReMoveAndClear.Enabled = false;
            IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
            foreach (DataGridViewRow row in dgvMovePhotoList.Rows)
            {
                if (row.Cells["RegainMove"].Value == (object)"重新搬家")
                {
                    itemIdToNames.Add(DataConvert.ToInt(row.Cells["ItemId"].Value), DataConvert.ToString(row.Cells["ItemName"].Value));
                }
            }
            StartMovePic(itemIdToNames);

            ReDgvMovePhoto();
        }

        void _itemVDPresenter_ItemEditComplete(IList<int> modifyItemIdList)
        {
            /**
             * 当商品编辑完成后，重置上传实体任务明细表里的商品名，
             * 对插入了新上传图片的商品，将上传实体任务明细表里的MoveState重置为2，强制搬家
             */
            IList<UploadTaskDetail> allTaskDetail = Presenter.GetUploadTaskDetailList();
            // Each task detail takes its name from the Sp_item whose Id equals Uploadentityid, and
            // every detail is saved back, whether or not its name changed.
            IList<Sp_item> items = ItemMogujiePresenter.GetSpItemList() ;
            List<UploadTaskDetail> temporyUploadTaskDetail = allTaskDetail as List<UploadTaskDetail>;
            List<UploadTaskDetail> modifyUploadTaskDetail = new List<UploadTaskDetail>();
            foreach (var uploadTaskDetail in allTaskDetail)
            {
                //更新商品名
                foreach (var sp_item in items)
                {
                    if (uploadTaskDetail.Uploadentityid == sp_item.Id)
                    {
                        uploadTaskDetail.Uploadentityname = sp_item.Name;
                        break;
                    }
                }
                Presenter.UpdateUploadTaskDetail(uploadTaskDetail);
            }
            //更新成功后，对修改过的商品重新搬家
            foreach (var itemid in _itemIdList)
            {
                // Looks up the detail for each ItemId still in the grid; these are the same
                // objects renamed above, so the rebuilt rows show the new names.
                UploadTaskDetail tempTaskDetail = temporyUploadTaskDetail.Find(s => s.Uploadentityid == itemid);
                if (IsInsertNewPic(itemid))
                {
                    // An item whose pictures include a Url containing "mogucdn.com" is reset to
                    // MoveState 2, so GetPicMoveItemViewEntitys again treats it as needing a move.
                    tempTaskDetail.MoveState = 2;
                }
                modifyUploadTaskDetail.Add(tempTaskDetail);
            }

            //更新重新显示
            bool isMove = false;
            // Only items still listed in _itemIdList are rebuilt, so rows the user removed earlier
            // do not come back.
            IList<MGJPicMoveItemViewEntity> viewEntitys = GetPicMoveItemViewEntitys(modifyUploadTaskDetail, out isMove);

            ShowPicMoveItems(viewEntitys);
        }

        /// <summary>
        /// 重新初始化搬家情况
        /// </summary>
        private void ReDgvMovePhoto()
        {
            // Collects the ItemIds currently in the grid, so the presenter returns details only
            // for those items and removed rows stay out.
            List<int> currentItemIdList = new List<int>();
            foreach (DataGridViewRow item in dgvMovePhotoList.Rows)
            {
                currentItemIdList.Add(DataConvert.ToInt(item.Cells["ItemId"].Value));
            }

            bool isMove = false;
            IList<UploadTaskDetail> uploadTaskDetailList = Presenter.GetMoveTaskDetailList(currentItemIdList);
            IList<MGJPicMoveItemViewEntity> viewEntitys = GetPicMoveItemViewEntitys(uploadTaskDetailList, out isMove);
            
            // Rebuilding resets each RegainMove cell to empty and refreshes _itemIdList from the
            // reloaded details.
            ShowPicMoveItems(viewEntitys);
        }
        /// <summary>
        /// 是否插入新上传的图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private bool IsInsertNewPic(int itemId)
        {
            // Queries the pictures of a single item and returns true as soon as any picture Url
            // contains "mogucdn.com"; a null list returns false.
            bool isInsertNewPic = false;
            IList<int> itemIdList=new List<int>();
            itemIdList.Add(itemId);

            IList<Sp_pictures> list = Presenter.GetSpPictruesListByItemIds(itemIdList);
            if (list == null)
            {
                return isInsertNewPic;
            }
            foreach (var item in list)
            {
                if (!string.IsNullOrEmpty(item.Url) && item.Url.Contains("mogucdn.com"))
                {
                    isInsertNewPic=true;
                }
            }
            return isInsertNewPic;
        }
    }
}
