/*
 * Shows a dialog listing items whose pictures are being moved, lets the user start or retry the
 * move, and displays progress and per-item results. ShowView turns upload task details into row
 * entities, fills the grid, and opens the form modally only when some item is still waiting or
 * partially failed. Button and link clicks collect item ids and names into a dictionary and pass
 * them to the presenter through StartMovePic. RefreshMoveInfo, SetCurrentProgress and
 * CompleteMoveTast let callers push updates back into the form. The grid is the only store of row
 * state, and its cells are addressed by column name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.QuaveZa.View
{
    /// <summary>
    /// Presenter must be assigned before the user moves or closes, since StartMovePic and
    /// CheckMovePicMsg call it without a null check.
    /// </summary>
    public class QuaveZaPicMoveView : XtraForm, IQuaveZaPicMoveView, IViewBase
    {
        private bool _needPay = true;

        /// <summary>
        /// Status icons shared by every row; GetImage picks one per move state, so all rows point
        /// at the same four Bitmap instances.
        /// </summary>
        private System.Drawing.Bitmap _allSuccessImg;
        private System.Drawing.Bitmap _movingImg;
        private System.Drawing.Bitmap _partialFailed;
        private System.Drawing.Bitmap _waitingImg;

        private System.Windows.Forms.Timer timer;
        private int progressCount;

        private string progessInfo = "正在进行图片搬家，可能需要花费较长时间，请耐心等候";
        
        #region 搬家
        
        public QuaveZaPicMoveView()
        {
            // The controls are built first and the four status icons loaded next; ShowPicMoveItems
            // needs both.
            InitializeComponent();

            _allSuccessImg = global::Renrafen.Tool.QuaveZa.View.Properties.Resources.树_完成;
            _movingImg =Renrafen.Tool.QuaveZa.View.Properties.Resources.loading_16;
            _partialFailed = global::Renrafen.Tool.QuaveZa.View.Properties.Resources.树_失败;
            _waitingImg = global::Renrafen.Tool.QuaveZa.View.Properties.Resources.起始页_等待;
        }
        public IQuaveZaPicMovePresenter Presenter { get; set; }

        public void ShowView(IList<UploadTaskDetail> uploadTaskDetailList)
        {
            this.Icon = ToolServer.ToolBoxIcon;
            // With a null or empty list no rows are built, isMove stays false and the form is
            // never shown. Otherwise the grid is filled either way, but ShowDialog blocks only
            // when at least one item is Waiting or PartialFailed, so a list of only AllSuccessed
            // or Moving items leaves the form hidden.
            bool isMove = false;
            IList<QuaveZaPicMoveItemViewEntity> picMoveItemViewEntitys =GetPicMoveItemViewEntitys(uploadTaskDetailList,out isMove);

            ShowPicMoveItems(picMoveItemViewEntitys);
          
            if (isMove)
            {
                this.ShowDialog();
            }
        }

        private Bitmap GetImage(QuaveZaPicMoveItemViewEntity.MoveStateEnum MoveState,
            Bitmap allSuccessImg,
            Bitmap movingImg,
            Bitmap partialFailed,
            Bitmap waitingImg)
        {
            // Maps a move state to the matching icon passed in; any other enum value gives null.
            if (MoveState == QuaveZaPicMoveItemViewEntity.MoveStateEnum.AllSuccessed)
            {
                return allSuccessImg;
            }
            else if (MoveState == QuaveZaPicMoveItemViewEntity.MoveStateEnum.Moving)
            {
                return movingImg;
            }
            else if (MoveState == QuaveZaPicMoveItemViewEntity.MoveStateEnum.PartialFailed)
            {
                return partialFailed;
            }
            else if (MoveState == QuaveZaPicMoveItemViewEntity.MoveStateEnum.Waiting)
            {
                return waitingImg;
            }

            return null;
        }

        private IList<QuaveZaPicMoveItemViewEntity> GetPicMoveItemViewEntitys(IList<UploadTaskDetail> uploadTaskDetailList, out bool isMove)
        {
            // Returns null rather than an empty list for null or empty input. Each detail's
            // integer MoveState is cast straight to the enum, and isMove turns true once any
            // detail is Waiting or PartialFailed; states Moving, PartialFailed, AllSuccessed give
            // isMove true. RegainMoveText starts empty, so no row offers a retry link until
            // RefreshMoveInfo sets one.
            isMove = false;
            IList<QuaveZaPicMoveItemViewEntity> quaveZaPicMoveItemViewEntitys = null;
            if (uploadTaskDetailList != null && uploadTaskDetailList.Count > 0)
            {
                quaveZaPicMoveItemViewEntitys = new List<QuaveZaPicMoveItemViewEntity>();
                QuaveZaPicMoveItemViewEntity quaveZaPicMoveItemViewEntity = null;
                
                foreach (UploadTaskDetail uploadTaskDetail in uploadTaskDetailList)
                {
                    if (uploadTaskDetail.MoveState == (int)QuaveZaPicMoveItemViewEntity.MoveStateEnum.Waiting ||
                        uploadTaskDetail.MoveState == (int)QuaveZaPicMoveItemViewEntity.MoveStateEnum.PartialFailed)
                    {
                        isMove = true;
                    }
                    
                    quaveZaPicMoveItemViewEntity = new QuaveZaPicMoveItemViewEntity();
                    quaveZaPicMoveItemViewEntity.Id = uploadTaskDetail.Id;
                    quaveZaPicMoveItemViewEntity.ItemId = DataConvert.ToInt(uploadTaskDetail.Uploadentityid);
                    quaveZaPicMoveItemViewEntity.ItemName = uploadTaskDetail.Uploadentityname;
                    quaveZaPicMoveItemViewEntity.ModifyText = "编辑";
                    quaveZaPicMoveItemViewEntity.MovedMsg = uploadTaskDetail.MoveFailMsg;
                    quaveZaPicMoveItemViewEntity.MoveState = (QuaveZaPicMoveItemViewEntity.MoveStateEnum)uploadTaskDetail.MoveState;
                    quaveZaPicMoveItemViewEntity.RegainMoveText = "";                                                 
                    quaveZaPicMoveItemViewEntity.RemoveText = "移除";
                    quaveZaPicMoveItemViewEntitys.Add(quaveZaPicMoveItemViewEntity);
                }
            }
            
            return quaveZaPicMoveItemViewEntitys;
        }

        /// <summary>
        /// 添加列表内容
        /// </summary>
        /// <param name="picMoveItems"></param>
        public void ShowPicMoveItems(IList<QuaveZaPicMoveItemViewEntity> picMoveItems)
        {
            // A null list leaves the current rows untouched, while an empty list clears the grid
            // and adds nothing.
            if (picMoveItems == null)
                return;
            //首次清空
            if (this.dgvMovePhotoList.Rows.Count > 0)
            {
                DataGridViewRow row = null;
                // i is incremented and decremented on each pass, so it stays at 0 and the loop
                // keeps removing and disposing the first row until the count reaches zero.
                for (int i = 0; i < dgvMovePhotoList.Rows.Count; i++, i--)
                {
                    row = dgvMovePhotoList.Rows[i];
                    dgvMovePhotoList.Rows.Remove(row);
                    row.Dispose();
                }
                dgvMovePhotoList.Rows.Clear();
            }

            // Rows[i] is the row just added only because the grid was emptied above and user row
            // adding is off, so no placeholder row shifts the indexes.
            for (int i = 0; i < picMoveItems.Count; i++)
            {
                dgvMovePhotoList.Rows.Add();
                dgvMovePhotoList.Rows[i].Cells["id"].Value = picMoveItems[i].Id;
                dgvMovePhotoList.Rows[i].Cells["ItemId"].Value = picMoveItems[i].ItemId;

                dgvMovePhotoList.Rows[i].Cells["MoveState"].Value = GetImage(picMoveItems[i].MoveState, _allSuccessImg, _movingImg, _partialFailed, _waitingImg);
               
                dgvMovePhotoList.Rows[i].Cells["Remove"].Value = picMoveItems[i].RemoveText;
                dgvMovePhotoList.Rows[i].Cells["Modify"].Value = picMoveItems[i].ModifyText;
                dgvMovePhotoList.Rows[i].Cells["RegainMove"].Value = picMoveItems[i].RegainMoveText;
                dgvMovePhotoList.Rows[i].Cells["ItemName"].Value = picMoveItems[i].ItemName;
                dgvMovePhotoList.Rows[i].Cells["MovedMsg"].Value = picMoveItems[i].MovedMsg;
            }
            // Headers are renumbered after filling so they count from 1 in display order.
            SortGridRowHeaderIndex(dgvMovePhotoList);
        }

        /// <summary>
        /// 移除一个商品
        /// </summary>
        /// <param name="itemId"></param>
        public void RemovePicMoveItem(int itemId)
        {
            // Removes only the first row whose ItemId matches; the break also ends the enumeration
            // right after the collection changes. Renumbering keeps headers contiguous, so
            // removing the second of three rows turns 1, 2, 3 into 1, 2.
            foreach (DataGridViewRow row in dgvMovePhotoList.Rows)
            {
                if (DataConvert.ToInt(row.Cells["ItemId"].Value) == itemId)
                {
                    dgvMovePhotoList.Rows.RemoveAt(row.Index);
                    SortGridRowHeaderIndex(dgvMovePhotoList);
                    break;
                }
            }
        }

        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Only visible rows are numbered, starting at 1, and hidden rows keep their old
            // header; rows visible, hidden, visible get 1, unchanged, 2.
            int ineedAddRow = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible == true)
                {
                    dgvGrid.Rows[i].HeaderCell.Value = ineedAddRow.ToString();
                    ineedAddRow += 1;
                }
            }
        }

        /// <summary>
        /// 更新搬家信息
        /// </summary>
        /// <param name="picMoveItem"></param>
        public void RefreshMoveInfo(QuaveZaPicMoveItemViewEntity picMoveItem)
        {
            if (picMoveItem == null)
                return;
            // Updates the first row with the entity's ItemId in place; an unknown ItemId changes
            // nothing. The RegainMove text written here decides whether CompleteMoveTast keeps the
            // form open.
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
            IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();

            // Sends every row in the grid, not only failed ones. Dictionary.Add throws
            // ArgumentException if two rows share an ItemId, so item ids in the grid must be
            // unique.
            foreach (DataGridViewRow row in dgvMovePhotoList.Rows)
            {
                itemIdToNames.Add(DataConvert.ToInt(row.Cells["ItemId"].Value), DataConvert.ToString(row.Cells["ItemName"].Value));
            }

            StartMovePic(itemIdToNames);
        }

        private void StartMovePic(IDictionary<int, string> itemIdToNames)
        {
            // An empty selection shows a message instead of calling the presenter, as when the
            // move button is clicked after every row was removed.
            if (itemIdToNames == null || itemIdToNames.Count <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("没有商品需要搬家");
                return;
            }

            Presenter.OnMoveItemsPics(itemIdToNames);
        }

        #endregion

        #region 进度条
        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="taskInfo">进度条任务说明</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置进度条当前进度
        /// </summary>
        /// <param name="currentValue">当前进度值</param>
        /// <param name="currentProgressInfo">当前进度信息</param>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }
        #endregion

        private void dgvMovePhotoList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give index -1 and are ignored; clicks are also ignored while the close
            // button is disabled, so links cannot remove or restart items in that state.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !btnClose.Enabled)
                return;
            // Columns are matched by name, so these strings must equal the Name values set in
            // InitializeComponent.
            if (dgvMovePhotoList.Columns[e.ColumnIndex].Name == "Remove")
            {
                int itemId = DataConvert.ToInt(dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                RemovePicMoveItem(itemId);
            }
            else if (dgvMovePhotoList.Columns[e.ColumnIndex].Name == "Modify")
            {
                
                int itemId = DataConvert.ToInt(dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
            }
            else if (dgvMovePhotoList.Columns[e.ColumnIndex].Name == "RegainMove")
            {
                // A retry link starts a move for that single row only.
                int itemId = DataConvert.ToInt(dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                string itemName = DataConvert.ToString(dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemName"].Value);
                IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
                itemIdToNames.Add(itemId, itemName);

                StartMovePic(itemIdToNames);
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        public void CloseView()
        {
            // Close raises FormClosing, which runs the missing-picture check again.
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            string showMsg = CheckMovePicMsg();
            
            if (!string.IsNullOrEmpty(showMsg))
            {
                // Any result other than OK keeps the form open.
                if (DialogResult.OK != XtraMessageBox.Show(showMsg, "提示消息"))
                {
                    return;
                }
            }

            CloseView();
        }

        private void QuaveZaPicMoveView_FormClosing(object sender, FormClosingEventArgs e)
        {
                // Runs for every close, including the title bar and CloseView; setting e.Cancel
                // keeps the form open when the user does not confirm.
                string showMsg = CheckMovePicMsg();
                
                if (!string.IsNullOrEmpty(showMsg))
                {
                    if (DialogResult.OK != XtraMessageBox.Show(showMsg, "提示消息"))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
        }

        private string CheckMovePicMsg()
        {
            // Counts pictures of all listed items whose Url is null or empty; five pictures with
            // two empty URLs yield a message with 2. A null list from the presenter counts as
            // zero, and an empty return string means no warning is needed.
            string showMsg = string.Empty;
            IList<int> itemIds = new List<int>();
            foreach (DataGridViewRow row in dgvMovePhotoList.Rows)
            {
                itemIds.Add(DataConvert.ToInt(row.Cells["ItemId"].Value));
            }

            int errorCount = 0;
            IList<Sp_pictures> sp_picturesList = Presenter.GetSpPictruesListByItemIds(itemIds);

            if (sp_picturesList != null && sp_picturesList.Count > 0)
            {
                foreach (Sp_pictures picturesEntity in sp_picturesList)
                {
                    if (string.IsNullOrEmpty(picturesEntity.Url))
                    {
                        errorCount++;
                    }
                }
            }

            if (errorCount > 0)
            {
               showMsg = string.Format("有{0}张搬家失败图片，关闭后商品详情这些失败图片不会被显示",errorCount);
            }

            return showMsg;
        }

        /// <summary>
        /// 完成任务后，窗体关闭
        /// </summary>
        public void CompleteMoveTast()
        {
            // The form stays open while any row still shows the retry text, so the user can retry;
            // with no rows or no such row it closes. The comparison needs the exact text written
            // into RegainMoveText.
            if (dgvMovePhotoList != null && dgvMovePhotoList.Rows != null && dgvMovePhotoList.Rows.Count > 0)
            {
                string regainMove;
                foreach (DataGridViewRow row in dgvMovePhotoList.Rows)
                {
                    regainMove = DataConvert.ToString(row.Cells["RegainMove"].Value);
                    if (regainMove == "重新搬家")
                    {
                       return;
                    }
                }
            }
            
            CloseView();
        }

        private void btnReMoveAndClear_Click(object sender, EventArgs e)
        {
            // Collects only rows whose retry cell holds the retry text; when none qualify,
            // StartMovePic shows its message instead of calling the presenter.
            IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
            
            foreach (DataGridViewRow row in dgvMovePhotoList.Rows)
            {
                if (row.Cells["RegainMove"].Value == (object)"重新搬家")
                {
                    itemIdToNames.Add(DataConvert.ToInt(row.Cells["ItemId"].Value), DataConvert.ToString(row.Cells["ItemName"].Value));
                }
            }

            StartMovePic(itemIdToNames);
        }

        #region 窗体设计

        /// <summary>
        /// Never assigned here, so Dispose skips it and only the base class disposes the child
        /// controls.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Grid whose rows carry all per-item state; the hidden id and ItemId columns hold the keys
        /// used for lookups.
        /// </summary>
        private RenrafenDataGridViewWithCheckBox dgvMovePhotoList;
        private RenrafenProgressBar renrafenProgressBar;
        private SimpleButton btnReMoveAndClear;
        private SimpleButton btnClose;
        private SimpleButton btnMove;
        private CheckBox chkAutoClear;
        private DataGridViewImageColumn MoveState;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn ItemId;
        private DataGridViewLinkColumn Remove;
        private DataGridViewLinkColumn Modify;
        private DataGridViewLinkColumn RegainMove;
        private DataGridViewTextBoxColumn ItemName;
        private DataGridViewTextBoxColumn MovedMsg;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid, progress bar and buttons and wires the click and closing handlers.
        /// Each column Name set here is the key used in every Cells lookup, so renaming one breaks
        /// those lookups. The retry button and auto-clear checkbox start hidden, and the grid is
        /// read-only with user row adding and deleting turned off.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.dgvMovePhotoList = new RenrafenDataGridViewWithCheckBox();
            this.MoveState = new DataGridViewImageColumn();
            this.id = new DataGridViewTextBoxColumn();
            this.ItemId = new DataGridViewTextBoxColumn();
            this.Remove = new DataGridViewLinkColumn();
            this.Modify = new DataGridViewLinkColumn();
            this.RegainMove = new DataGridViewLinkColumn();
            this.ItemName = new DataGridViewTextBoxColumn();
            this.MovedMsg = new DataGridViewTextBoxColumn();
            this.renrafenProgressBar = new RenrafenProgressBar();
            this.btnReMoveAndClear = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.btnMove = new SimpleButton();
            this.chkAutoClear = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovePhotoList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMovePhotoList
            // 
            this.dgvMovePhotoList.AllowUserToAddRows = false;
            this.dgvMovePhotoList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.Info;
            this.dgvMovePhotoList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMovePhotoList.BackgroundColor = SystemColors.Window;
            this.dgvMovePhotoList.BorderStyle = BorderStyle.Fixed3D;
            this.dgvMovePhotoList.CheckBoxColumnVisible = false;
            this.dgvMovePhotoList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvMovePhotoList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMovePhotoList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMovePhotoList.Columns.AddRange(new DataGridViewColumn[] {
            this.MoveState,
            this.id,
            this.ItemId,
            this.Remove,
            this.Modify,
            this.RegainMove,
            this.ItemName,
            this.MovedMsg});
            this.dgvMovePhotoList.DispalyTotalInfo = true;
            this.dgvMovePhotoList.Location = new Point(9, 12);
            this.dgvMovePhotoList.Name = "dgvMovePhotoList";
            this.dgvMovePhotoList.ReadOnly = true;
            this.dgvMovePhotoList.RowHeadersWidth = 60;
            this.dgvMovePhotoList.RowTemplate.Height = 18;
            this.dgvMovePhotoList.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgvMovePhotoList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMovePhotoList.Size = new Size(727, 300);
            this.dgvMovePhotoList.TabIndex = 8;
            this.dgvMovePhotoList.CellContentClick += new DataGridViewCellEventHandler(this.dgvMovePhotoList_CellContentClick);
            // 
            // MoveState
            // 
            this.MoveState.HeaderText = "";
            this.MoveState.Name = "MoveState";
            this.MoveState.ReadOnly = true;
            this.MoveState.Resizable = DataGridViewTriState.True;
            this.MoveState.Width = 30;
            // 
            // id
            // 
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // ItemId
            // 
            this.ItemId.HeaderText = "ItemId";
            this.ItemId.Name = "ItemId";
            this.ItemId.ReadOnly = true;
            this.ItemId.Resizable = DataGridViewTriState.False;
            this.ItemId.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ItemId.Visible = false;
            // 
            // Remove
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Remove.DefaultCellStyle = dataGridViewCellStyle3;
            this.Remove.HeaderText = "移除";
            this.Remove.Name = "Remove";
            this.Remove.ReadOnly = true;
            this.Remove.Resizable = DataGridViewTriState.True;
            this.Remove.Width = 50;
            // 
            // Modify
            // 
            this.Modify.HeaderText = "编辑";
            this.Modify.Name = "Modify";
            this.Modify.ReadOnly = true;
            this.Modify.Width = 50;
            // 
            // RegainMove
            // 
            this.RegainMove.HeaderText = "重新搬家";
            this.RegainMove.Name = "RegainMove";
            this.RegainMove.ReadOnly = true;
            this.RegainMove.Width = 80;
            // 
            // ItemName
            // 
            this.ItemName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ItemName.HeaderText = "商品名称";
            this.ItemName.Name = "ItemName";
            this.ItemName.ReadOnly = true;
            // 
            // MovedMsg
            // 
            this.MovedMsg.HeaderText = "搬家结果";
            this.MovedMsg.Name = "MovedMsg";
            this.MovedMsg.ReadOnly = true;
            this.MovedMsg.Width = 250;
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = AnchorStyles.Bottom;
            this.renrafenProgressBar.Location = new Point(15, 355);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new Size(715, 70);
            this.renrafenProgressBar.TabIndex = 16;
            // 
            // btnReMoveAndClear
            // 
            this.btnReMoveAndClear.Location = new Point(490, 451);
            this.btnReMoveAndClear.Name = "btnReMoveAndClear";
            this.btnReMoveAndClear.Size = new Size(78, 23);
            this.btnReMoveAndClear.TabIndex = 19;
            this.btnReMoveAndClear.Text = "重新搬家";
            this.btnReMoveAndClear.Visible = false;
            this.btnReMoveAndClear.Click += new EventHandler(this.btnReMoveAndClear_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(655, 449);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.TabIndex = 18;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnMove
            // 
            this.btnMove.Location = new Point(574, 451);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new Size(75, 23);
            this.btnMove.TabIndex = 17;
            this.btnMove.Text = "立即搬家";
            this.btnMove.Click += new EventHandler(this.btnMove_Click);
            // 
            // chkAutoClear
            // 
            this.chkAutoClear.AutoSize = true;
            this.chkAutoClear.Checked = true;
            this.chkAutoClear.CheckState = CheckState.Checked;
            this.chkAutoClear.ForeColor = Color.FromArgb(192, 0, 0);
            this.chkAutoClear.Location = new Point(28, 331);
            this.chkAutoClear.Name = "chkAutoClear";
            this.chkAutoClear.Size = new Size(158, 18);
            this.chkAutoClear.TabIndex = 20;
            this.chkAutoClear.Text = "自动清除搬家失败的图片";
            this.chkAutoClear.UseVisualStyleBackColor = true;
            this.chkAutoClear.Visible = false;
            // 
            // QuaveZaPicMoveView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(744, 486);
            this.Controls.Add(this.chkAutoClear);
            this.Controls.Add(this.btnReMoveAndClear);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnMove);
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.dgvMovePhotoList);
            this.Name = "QuaveZaPicMoveView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "图片搬家";
            this.FormClosing += new FormClosingEventHandler(this.QuaveZaPicMoveView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovePhotoList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
