/*
 * Shows the items whose description pictures are to be moved, lets the user pick a target picture
 * space and category, hands the move to `PicMovePresenter`, and updates the grid, progress bar and
 * buttons as the presenter calls back. User actions become presenter calls (`OnMoveItemsPics`,
 * `OnRefreshPicCategories`, `OnSelectedPicSpaceType`, `OnRemoveItem` and others). The presenter
 * answers through the `IPicMoveView` methods such as `ShowPicMoveItems`, `RefreshMoveInfo`,
 * `StartMoving` and `ShowMovedInfo`. `btnClose.Enabled` doubles as the "not moving" marker read by
 * the grid click handler and the closing handler. `flag` mutes the space-type combo event during
 * programmatic changes. `timer` exists only after `StartMoving`, so `ShowMovedInfo` and a close
 * during a move need `StartMoving` to have run first.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.Tool.ComModule.PicMove.IView;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.PicMove.View
{
    /// <summary>
    /// 图片搬家视图
    /// </summary>
    /// <createDate>2012-04-19</createDate>
    internal partial class PicMoveView : XtraForm, IPicMoveView, IViewBase
    {
        #region 私有字段

        private bool _needPay = true;
        /// <summary>
        /// 绿色对号
        /// </summary>
        private Bitmap _allSuccessImg;
        /// <summary>
        /// 旋转进度条
        /// </summary>
        private Bitmap _movingImg;
        /// <summary>
        /// 黄色感叹号
        /// </summary>
        private Bitmap _partialFailed;
        /// <summary>
        /// 蓝色时钟
        /// </summary>
        private Bitmap _waitingImg;
        /// <summary>
        /// Created anew by each StartMoving call; it drives the arrow animation in lblShowText, is
        /// disabled in ShowMovedInfo, and is stopped or restarted by the closing handler.
        /// </summary>
        private Timer timer;//定时访问
        /// <summary>
        /// Number of '&gt;' characters appended on the next tick; it cycles through 0 to 14.
        /// </summary>
        private int progressCount;
        private string progessInfo = "正在进行图片搬家，可能需要花费较长时间，请耐心等候";
        /// <summary>
        /// While false, cobSpaceType_SelectedIndexChanged does not notify the presenter; it is
        /// cleared around every programmatic change of cobSpaceType.
        /// </summary>
        private bool flag = false;
        #endregion

        /// <summary>
        /// 图片搬家呈现层
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        public IPicMovePresenter PicMovePresenter { get; set; }

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        public PicMoveView()
        {
            // Must run before any line below that touches a control, since the controls are
            // created there.
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            // Only clears the grid selection; the columns themselves come from the designer.
            InitialColumns();
            _needPay = true;
            this.chkMoveWeiboPic.Checked = true;
            // The four state bitmaps are shared by every grid row that shows that state;
            // DisposeImg releases them.
            this._allSuccessImg = ViewEntity.PicMoveResource.树_完成;
            this._movingImg = ViewEntity.PicMoveResource.loading_16;
            this._partialFailed = ViewEntity.PicMoveResource.树_失败;
            this._waitingImg = ViewEntity.PicMoveResource.起始页_等待;
        }
        #endregion

        #region 初始化列
        /// <summary>
        /// 初始化列
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        private void InitialColumns()
        {
            this.dgvMovePhotoList.ClearSelection();
        }
        #endregion

        #region IPicMoveView 成员

        #region 初始化界面
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        public void InitailView(IList<Bean> picSpaceTypes)
        {
            // Existing rows are kept; only their result text is blanked for a fresh run.
            foreach (DataGridViewRow dgvRow in dgvMovePhotoList.Rows)
            {
                dgvRow.Cells["MovedMsg"].Value = string.Empty;
            }
            lblMoveFinish.Text = string.Empty;
            btnMove.Text = "立即搬家";
            btnMove.Enabled = true;
            btnClose.Enabled = true;
            cobSpaceType.Enabled = true;
            cobPicCategories.Enabled = true;
            // Binding a new DataSource raises SelectedIndexChanged, so the guard is dropped first
            // to keep those changes from reaching the presenter.
            flag = false;
            cobSpaceType.SelectedIndex = -1;
            cobSpaceType.DataSource = picSpaceTypes;
            cobSpaceType.DisplayMember = "Name";
            cobSpaceType.ValueMember = "Value";
            // Re-enabled only after binding, so the presenter is not told about the default
            // selection made by the binding itself.
            flag = true;
        }
        #endregion

        #region 填充图片相册列表
        /// <summary>
        /// 填充图片相册列表
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        public void SetPicCategoryInfo(PicSpaceInfoViewEntity picCategoryInfo)
        {
            // A null argument leaves the whole view unchanged.
            if (picCategoryInfo != null)
            {
                // Only this space type reveals the auto-next checkbox and the prefix box; other
                // types leave their visibility as it already was.
                if (picCategoryInfo.PicSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace)
                {
                    //统一图片空间操作方式
                    this.chkMoveWeiboPic.Visible = false;
                    this.chkboxAutoNext.Visible = true;
                    this.btnCrtCategory.Visible = false;
                    this.txtCategoryQianZui.Visible = true;
                    // Places the checkbox 10 px right of the refresh button and the prefix box
                    // directly after it; with the designer values, 306 + 50 + 10 = 366 for the
                    // checkbox, and 366 + 246 = 612 for the box.
                    this.chkboxAutoNext.Left = this.btnUpdate.Location.X + this.btnUpdate.Width + 10;
                    this.txtCategoryQianZui.Left = this.chkboxAutoNext.Location.X + this.chkboxAutoNext.Width;
                    // The prefix comes from the user config, and the literal is the default when
                    // no value is stored.
                    this.txtCategoryQianZui.Text = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SpaceCategary", "QianZui", "云仓拍拍相册");
                }
                cobPicCategories.DataSource = picCategoryInfo.PicCategories;
                cobPicCategories.DisplayMember = "Name";
                cobPicCategories.ValueMember = "Value";
                // PicCategories must not be null, since Count is read here; an empty list leaves
                // no category selected, so StartMovePic will refuse to start.
                if (picCategoryInfo.PicCategories.Count <= 0)
                {
                    cobPicCategories.SelectedIndex = -1;
                }
                else
                {
                    cobPicCategories.SelectedIndex = 0;
                }
                this.lblIntroduceInfo.Text = picCategoryInfo.IntroduceInfo;
                // These branches only hide the link or label when the text is empty; nothing here
                // makes them visible again.
                if (string.IsNullOrEmpty(picCategoryInfo.CanBuyNewSpace))
                {
                    this.lnkCanBuyNewSpace.Visible = false;
                }
                this.lnkCanBuyNewSpace.Text = picCategoryInfo.CanBuyNewSpace;
                if (string.IsNullOrEmpty(picCategoryInfo.SpaceUsedInfo))
                {
                    this.lblSpaceUsedInfo.Visible = false;
                }
                this.lblSpaceUsedInfo.Text = picCategoryInfo.SpaceUsedInfo;
            }
        }
        #endregion

        #region 显示搬家商品列表
        /// <summary>
        /// 显示搬家商品列表
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        public void ShowPicMoveItems(IList<PicMoveItemViewEntity> picMoveItems)
        {
            // Null leaves the grid as it is, while an empty list clears all rows and adds none.
            if (picMoveItems == null)
            {
                return;
            }
            if (this.dgvMovePhotoList.Rows.Count > 0)
            {
                DataGridViewRow dgvRow = null;
                // The decrement and increment cancel out, so i stays 0 and each pass removes and
                // disposes the current first row until none remain; with 3 rows, row 0 is removed
                // three times.
                for (int i = 0; i < this.dgvMovePhotoList.Rows.Count; i--, i++)
                {
                    dgvRow = this.dgvMovePhotoList.Rows[i];
                    this.dgvMovePhotoList.Rows.Remove(dgvRow);
                    dgvRow.Dispose();
                }
                this.dgvMovePhotoList.Rows.Clear();
            }

            // The grid is empty at this point, so the row appended by Rows.Add is always at index
            // i.
            for (int i = 0; i < picMoveItems.Count; i++)
            {
                this.dgvMovePhotoList.Rows.Add();
                this.dgvMovePhotoList.Rows[i].Cells["ItemId"].Value = picMoveItems[i].ItemId;
                // An unrecognised state gives a null image from GetImage.
                this.dgvMovePhotoList.Rows[i].Cells["MoveState"].Value = GetImage(picMoveItems[i].MoveState, _allSuccessImg, _movingImg, _partialFailed, _waitingImg);
                this.dgvMovePhotoList.Rows[i].Cells["Remove"].Value = picMoveItems[i].RemoveText;
                this.dgvMovePhotoList.Rows[i].Cells["Modify"].Value = picMoveItems[i].ModifyText;
                this.dgvMovePhotoList.Rows[i].Cells["RegainMove"].Value = picMoveItems[i].RegainMoveText;
                this.dgvMovePhotoList.Rows[i].Cells["ItemName"].Value = picMoveItems[i].ItemName;
                this.dgvMovePhotoList.Rows[i].Cells["MovedMsg"].Value = picMoveItems[i].MovedMsg;
            }
            // Renumbers the row headers from 1 after the rebuild.
            SortGridRowHeaderIndex(dgvMovePhotoList);
        }
        #endregion

        #region 刷新搬家状态信息
        /// <summary>
        /// 刷新搬家状态信息
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        public void RefreshMoveInfo(PicMoveItemViewEntity picMoveItem)
        {
            if (picMoveItem == null)
            {
                return;
            }
            foreach (DataGridViewRow row in this.dgvMovePhotoList.Rows)
            {
                // Rows are matched by converting the hidden ItemId cell to int; only the first
                // matching row is updated, and an unknown id changes nothing.
                if (DataConvert.ToInt(row.Cells["ItemId"].Value) == picMoveItem.ItemId)
                {
                    row.Cells["MoveState"].Value = GetImage(picMoveItem.MoveState, _allSuccessImg, _movingImg, _partialFailed, _waitingImg);
                    row.Cells["Remove"].Value = picMoveItem.RemoveText;
                    row.Cells["Modify"].Value = picMoveItem.ModifyText;
                    row.Cells["RegainMove"].Value = picMoveItem.RegainMoveText;
                    row.Cells["ItemName"].Value = picMoveItem.ItemName;
                    row.Cells["MovedMsg"].Value = picMoveItem.MovedMsg;
                    break;
                }
            }
        }
        #endregion

        #region 移除搬家商品项
        /// <summary>
        /// 移除搬家商品项
        /// </summary>
        /// <param name="itemId"></param>
        /// <createDate>2012-04-19</createDate>
        public void RemovePicMoveItem(int itemId)
        {
            for (int i = 0; i < this.dgvMovePhotoList.Rows.Count; i++)
            {
                if (DataConvert.ToInt(this.dgvMovePhotoList.Rows[i].Cells["ItemId"].Value) == itemId)
                {
                    // Removes only the first row with this id, then renumbers the remaining
                    // headers so they stay consecutive.
                    this.dgvMovePhotoList.Rows.RemoveAt(i);
                    i--;
                    SortGridRowHeaderIndex(dgvMovePhotoList);
                    break;
                }
            }
        }
        #endregion

        #region 显示搬家完成信息
        /// <summary>
        /// 显示搬家完成信息
        /// </summary>
        /// <param name="succeeded"></param>
        /// <createDate>2012-04-19</createDate>
        public void ShowMovedInfo(bool succeeded, string movedInfo,string spaceUsedInfo)
        {
            // Re-enables the same controls StartMoving disables; a control added to one list has
            // to be added to the other, or it stays locked after a move.
            this.lblSpaceUsedInfo.Text = spaceUsedInfo;
            this.btnMove.Enabled = true;
            this.btnClose.Enabled = true;
            this.lblMoveFinish.Text = movedInfo;
            this.cobPicCategories.Enabled = true;
            this.cobSpaceType.Enabled = true;
            this.chkAutoClear.Enabled = true;
            this.chkboxAutoNext.Enabled = true;
            this.chKConfinePicSize.Enabled = true;
            this.nupdPicSize.Enabled = true;
            this.lblPictxt.Enabled = true;
            this.btnUpdate.Enabled = true;
            this.txtCategoryQianZui.Enabled = true;
            // Success keeps the normal button caption in blue; failure switches the caption to the
            // retry text and colours the message red.
            if (succeeded)
            {
                this.lblMoveFinish.ForeColor = Color.Blue;
                this.btnMove.Text = "立即搬家";
            }
            else
            {
                this.lblMoveFinish.ForeColor = Color.Red;
                this.btnMove.Text = "重新搬家";
            }
            // Needs timer to exist, which means StartMoving must have been called before this.
            timer.Enabled = false;

            //选中的图片进行检测
            IList<int> pItemIds = new List<int>();
            foreach (DataGridViewRow dgvRow in this.dgvMovePhotoList.Rows)
            {
                pItemIds.Add(DataConvert.ToInt(dgvRow.Cells["ItemId"].Value));
            }

            PicMoveViewEntity.PicSpaceTypeEnum picSpaceType = this.GetPicSpaceTypeEnum();
            // Counts every item in the grid, not just selected ones, for the current space type;
            // when none still has local pictures, the form closes, and that runs
            // PicMoveView_FormClosing.
            int haveLocalPicCount = PicMovePresenter.GetItemsPics(pItemIds, picSpaceType);
            if (haveLocalPicCount == 0)
            {
                this.Close();
            }
        }
        #endregion

        #region 设置选中的图片空间类型
        /// <summary>
        /// 设置选中的图片空间类型
        /// </summary>
        /// <param name="spaceType">搬家图片空间类型</param>
        /// <createDate>2012-04-19</createDate>
        public void SetSelectedSpaceType(PicMoveViewEntity.PicSpaceTypeEnum spaceType, int sysId)
        {
            // For sysId 1 only the intro text changes, and the guard stays down so the combo
            // change below does not reach the presenter.
            if (sysId == 1)
            {
                flag = false;
                if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace)
                {
                    this.lblIntroduceInfo.Text = "图片搬家将会把商品描述中的图片复制到又拍图片空间中,同时把图片链接地址替换成又拍图片空间地址。";
                }
                else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace)
                {
                    this.lblIntroduceInfo.Text = "图片搬家将会把商品描述中的图片复制到招财猫图片空间中,同时把图片链接地址替换成招财猫图片空间地址。";
                }

            }
            if (sysId == 2)
            {
                // For sysId 2 the presenter is notified directly; the guard is still up, so the
                // combo change below can notify it a second time through the event.
                PicMovePresenter.OnSelectedPicSpaceType(spaceType);
            }

            // Selection is by the bound "Value" member, compared with the enum's integer written
            // as a string.
            this.cobSpaceType.SelectedValue = ((int)spaceType).ToString();
            // If no item matches, sysId above 1 falls back to the first entry; sysId 1 always
            // leaves the combo empty. GetPicSpaceTypeEnum then reports the Paipai space.
            if (sysId > 1 && this.cobSpaceType.SelectedIndex < 0 && this.cobSpaceType.Items.Count > 0)
            {
                this.cobSpaceType.SelectedIndex = 0;
            }
            else if (sysId == 1)
            {
                this.cobSpaceType.SelectedIndex = -1;
            }
            // The guard is restored for every sysId, so later user changes reach the presenter
            // again.
            flag = true;
        }
        #endregion

        #region 设置选中的相册分类
        /// <summary>
        /// 设置选中的相册分类
        /// </summary>
        /// <param name="categaryId">相册分类ID</param>
        /// <createDate>2012-04-19</createDate>
        public void SetSelectedSpaceCategary(string categaryId)
        {
            // An id that is not in the list falls back to the first category when the list is not
            // empty.
            this.cobPicCategories.SelectedValue = categaryId;
            if (this.cobPicCategories.SelectedIndex < 0 && this.cobPicCategories.Items.Count > 0)
            {
                this.cobPicCategories.SelectedIndex = 0;
            }
        }
        #endregion

        #region 开始搬家
        /// <summary>
        /// 开始搬家
        /// </summary>
        /// <createDate>2012-04-22</createDate>
        public void StartMoving()
        {
            // Locks every input during the move; disabling btnClose also blocks grid link clicks
            // and makes closing ask for confirmation.
            this.btnMove.Text = "正在搬家";
            this.btnMove.Enabled = false;
            this.btnClose.Enabled = false;
            this.cobPicCategories.Enabled = false;
            this.cobSpaceType.Enabled = false;
            this.chkAutoClear.Enabled = false;
            this.chkboxAutoNext.Enabled = false;
            this.chKConfinePicSize.Enabled = false;
            this.nupdPicSize.Enabled = false;
            this.lblPictxt.Enabled = false;
            this.lblMoveFinish.Text = "";
            this.btnUpdate.Enabled = false;
            this.txtCategoryQianZui.Enabled = false;
            // A 200 ms interval gives five ticks per second, so the arrow cycle of 15 ticks
            // repeats every 3 seconds.
            timer = new Timer();
            timer.Interval = 200;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
        }

        #region 定时访问
        /// <summary>
        /// 定时访问
        /// </summary>
        /// <createDate>2012-05-25</createDate>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Wraps the counter after 14, so the text grows from no arrows to 14 arrows and starts
            // over.
            if (progressCount >= 15)
            {
                progressCount = 0;
            }
            StringBuilder strProgress = new StringBuilder();
            for (int i = 0; i < progressCount; i++)
            {
                strProgress.Append(">");
            }
            progressCount++;
            lblShowText.Text = progessInfo + strProgress.ToString();
            lblShowText.ForeColor = Color.Blue;
        }
        #endregion

        #endregion

        #region 显示对话窗体
        /// <summary>
        /// 显示对话窗体
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        public void ShowDialogView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            // Modal; this call returns only after the form is closed.
            this.ShowDialog();
        }
        #endregion

        #endregion

        #region D 图片搬家操作执行所需方法

        #region 获取状态图片
        /// <summary>
        /// 获取状态图片
        /// </summary>
        /// <param name="MoveState">搬家状态</param>
        /// <param name="allSuccessImg">绿色对号</param>
        /// <param name="movingImg">旋转进度条</param>
        /// <param name="partialFailed">黄色感叹号</param>
        /// <param name="waitingImg">蓝色时钟</param>
        /// <createDate>2012-04-19</createDate>
        private Bitmap GetImage(PicMoveItemViewEntity.MoveStateEnum MoveState, Bitmap allSuccessImg, Bitmap movingImg, Bitmap partialFailed, Bitmap waitingImg)
        {
            // Maps each state to its bitmap; any other state returns null, and after DisposeImg
            // every state returns null.
            if (MoveState == PicMoveItemViewEntity.MoveStateEnum.AllSuccess)
            {
                return allSuccessImg;
            }
            else if (MoveState == PicMoveItemViewEntity.MoveStateEnum.Moving)
            {
                return movingImg;
            }
            else if (MoveState == PicMoveItemViewEntity.MoveStateEnum.PartialFailed)
            {
                return partialFailed;
            }
            else if (MoveState == PicMoveItemViewEntity.MoveStateEnum.Waiting)
            {
                return waitingImg;
            }
            return null;
        }
        #endregion

        #region 关闭按钮
        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 新建分类
        /// <summary>
        /// 新建分类
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        private void btnCrtCategory_Click(object sender, EventArgs e)
        {
            // The caption acts as a two-step state: the first click reveals the name box, and the
            // second creates the category.
            if (this.btnCrtCategory.Text.Trim() == "新建")
            {
                this.txtCategoryName.Visible = true;
                this.btnCrtCategory.Text = "确认";
                this.chkboxAutoNext.Left = this.txtCategoryName.Location.X + this.txtCategoryName.Width + 10;
            }
            else if (this.btnCrtCategory.Text.Trim() == "确认")
            {
                // This checks only that the grid has rows, not whether any row is ticked.
                if (this.dgvMovePhotoList.Rows.Count < 1)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请勾选图片商品");
                    return;
                }
                if (string.IsNullOrEmpty(this.txtCategoryName.Text))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请输入要创建的分类名");
                    return;
                }
                string categoryName = this.txtCategoryName.Text.ToString();
                string categoryId = "";
                // On success the presenter gives back the new id, the category list is reloaded
                // for the current space type, and the new category is selected before the UI
                // returns to its first step.
                if (PicMovePresenter.CrtCategory(categoryName, out categoryId) == true)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("分类相册创建成功", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    PicMoveViewEntity.PicSpaceTypeEnum selectSpaceType = this.GetPicSpaceTypeEnum();
                    PicMovePresenter.OnRefreshPicCategories(selectSpaceType);
                    this.cobPicCategories.SelectedValue = categoryId;
                    this.btnCrtCategory.Text = "新建";
                    this.txtCategoryName.Visible = false;
                    this.chkboxAutoNext.Left = this.btnCrtCategory.Location.X + this.btnCrtCategory.Width + 10;
                }
                else
                {
                    // On failure the name box stays open with the confirm caption, so the user can
                    // retry.
                    DevExpress.XtraEditors.XtraMessageBox.Show("创建异常,请重新创建", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }
        #endregion

        #region 立即搬家
        /// <summary>
        /// 立即搬家
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        protected void btnMove_Click(object sender, EventArgs e)
        {
            // Each grid row is sent; Dictionary.Add throws if two rows share an ItemId, so ids in
            // the grid must be unique.
            IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
            foreach (DataGridViewRow dgvRow in this.dgvMovePhotoList.Rows)
            {
                itemIdToNames.Add(DataConvert.ToInt(dgvRow.Cells["ItemId"].Value), DataConvert.ToString(dgvRow.Cells["ItemName"].Value));
            }
            StartMovePic(itemIdToNames);
        }

        #region 图片开始搬家
        /// <summary>
        /// 图片开始搬家
        /// </summary>
        /// <param name="itemIdToNames">商品ID对象商品名称</param>
        /// <createDate>2012-04-19</createDate>
        private void StartMovePic(IDictionary<int, string> itemIdToNames)
        {
            //验证有效性
            if (itemIdToNames == null || itemIdToNames.Count <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("没有商品需要搬家");
                return;
            }
            // Computed before the null check below; GetPicSpaceTypeEnum itself falls back to the
            // Paipai type when nothing is selected.
            PicMoveViewEntity.PicSpaceTypeEnum picSpaceType = GetPicSpaceTypeEnum();
            if (cobSpaceType.SelectedValue == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择保存到的图片空间");
                return;
            }
            // Besides an empty selection, the two not-logged-in placeholder values in the category
            // list also block the move.
            if (cobPicCategories.SelectedValue == null || cobPicCategories.SelectedValue.Equals("又拍未登陆") || cobPicCategories.SelectedValue.Equals("招财猫未登陆"))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择存放分类");
                return;
            }

            bool autoClear = this.chkAutoClear.Checked;//自动清除复选框选中与否

            bool autoConfinePicSize = this.chKConfinePicSize.Checked;//控制图片大小复选框选中与否

            // The designer limits the value to between 1 and 10000, so the conversion cannot
            // overflow.
            int setPicSize = Convert.ToInt32(this.nupdPicSize.Value);//设置图片大小

            //检测是否为第三方图片空间，如果是，则弹出确认框
            PicMoveViewEntity picMoveViewEntity = new PicMoveViewEntity();
            if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace || picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace)
            {
                // Cancel is the default button, so pressing Enter aborts the move to a third-party
                // space.
                DialogResult saveDialogResult = DevExpress.XtraEditors.XtraMessageBox.Show("由于淘宝即将不支持第三方图片空间，因此【不建议】上传商品到自己店铺的卖家搬家到招财猫或又拍中。" + Environment.NewLine + Environment.NewLine + "您确定要将描述图片搬家到选中的第三方图片空间吗？", "图片搬家提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (saveDialogResult == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Only this space type fills AutoNext, the category list and the prefix; other types
            // keep the entity's defaults for those fields.
            if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace)
            {
                //是拍拍相册
                picMoveViewEntity.AutoNext = this.chkboxAutoNext.Checked;
                // `as` yields null when the DataSource is not an IList<Bean>.
                picMoveViewEntity.PicCategories = this.cobPicCategories.DataSource as IList<Bean>;
                picMoveViewEntity.AutoCategoryName = this.txtCategoryQianZui.Text.Trim();
            }
            picMoveViewEntity.PhotoSpaceType = picSpaceType;
            picMoveViewEntity.PicCategoryId = this.cobPicCategories.SelectedValue.ToString();
            picMoveViewEntity.AutoClearFailPic = autoClear;
            if (autoClear)
            {
                // A second confirmation, also defaulting to Cancel, is shown whenever auto-clear
                // is ticked; cancelling returns before the presenter is called.
                DialogResult clearDialogResult = DevExpress.XtraEditors.XtraMessageBox.Show("图片搬家过程中，如果某图片搬家失败，系统将会自动清除该图片。" + Environment.NewLine + "如果您不需要启用该功能，请取消勾选“自动清除搬家失败的图片”后，再进行图片搬家。" + Environment.NewLine + Environment.NewLine + "您确定现在就开始图片搬家吗？", "搬家提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (clearDialogResult == DialogResult.Cancel)
                {
                    return;
                }
            }
            picMoveViewEntity.AutoConfinePicSize = autoConfinePicSize;
            picMoveViewEntity.SetPicSize = setPicSize;
            // Nothing in this method disables controls; the view is locked only when StartMoving
            // is called.
            PicMovePresenter.OnMoveItemsPics(itemIdToNames, picMoveViewEntity);
        }
        #endregion
        #endregion

        #region 马上升级空间
        /// <summary>
        /// 马上升级空间
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        protected void lnkEnlargeSpace_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PicMoveViewEntity.PicSpaceTypeEnum selectSpaceType = this.GetPicSpaceTypeEnum();
            // Passes the currently resolved space type, so an empty selection is sent as the
            // Paipai type.
            PicMovePresenter.OnBuyMorePicSpace(selectSpaceType);
        }
        #endregion

        #region 更新分类
        /// <summary>
        /// 更新分类
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            PicMoveViewEntity.PicSpaceTypeEnum selectSpaceType = this.GetPicSpaceTypeEnum();
            // The presenter reloads the categories and is expected to push them back through
            // SetPicCategoryInfo.
            PicMovePresenter.OnRefreshPicCategories(selectSpaceType);
        }
        #endregion

        #region 获取图片空间类型
        /// <summary>
        /// 获取图片空间类型
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        private PicMoveViewEntity.PicSpaceTypeEnum GetPicSpaceTypeEnum()
        {
            int spaceTypeValue = 0;
            // SelectedValue can be either a whole Bean or just its value, depending on how the
            // binding resolved, so both forms are read.
            if (cobSpaceType.SelectedValue != null && cobSpaceType.SelectedValue is Bean)
            {
                spaceTypeValue = DataConvert.ToInt(((Bean)cobSpaceType.SelectedValue).Value);
            }
            else
            {
                spaceTypeValue = DataConvert.ToInt(cobSpaceType.SelectedValue);
            }
            // Any result of zero or less becomes the Paipai type, so this method never returns a
            // non-positive enum value.
            if (spaceTypeValue <= 0)
            {
                spaceTypeValue = (int)PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace;
            }
            return (PicMoveViewEntity.PicSpaceTypeEnum)spaceTypeValue;
        }
        #endregion

        #region 图片空间类型选择事件
        /// <summary>
        /// 图片空间类型选择事件
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        private void cobSpaceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes while flag is false (programmatic updates) and while nothing is
            // selected.
            if (cobSpaceType.SelectedValue != null && flag == true)
            {
                PicMoveViewEntity.PicSpaceTypeEnum selectSpaceType = this.GetPicSpaceTypeEnum();
                PicMovePresenter.OnSelectedPicSpaceType(selectSpaceType);
            }
        }
        #endregion

        #region 图片搬家列表项链接点击事件
        /// <summary>
        /// 图片搬家列表项链接点击事件
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        private void dgvMovePhotoList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks and any click during a move, when btnClose is disabled, are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !this.btnClose.Enabled)
            {
                return;
            }
            if (this.dgvMovePhotoList.Columns[e.ColumnIndex].Name == "Remove")
            {
                int itemId = DataConvert.ToInt(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                this.PicMovePresenter.OnRemoveItem(itemId);
            }
            else if (this.dgvMovePhotoList.Columns[e.ColumnIndex].Name == "Modify")
            {
                int itemId = DataConvert.ToInt(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                this.PicMovePresenter.OnModifyItem(itemId);
            }
            else if (this.dgvMovePhotoList.Columns[e.ColumnIndex].Name == "RegainMove")
            {
                int itemId = DataConvert.ToInt(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                string itemName = DataConvert.ToString(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemName"].Value);
                IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
                itemIdToNames.Add(itemId, itemName);
                // Re-moving one row goes through the same checks and confirmations as moving the
                // whole list.
                StartMovePic(itemIdToNames);
            }
        }
        #endregion

        #region 当窗体关闭时
        /// <summary>
        /// 当窗体关闭时
        /// </summary>
        /// <createDate>2012-04-19</createDate>
        private void PicMoveView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Records whether a move was running, so that a later cancel can restart the stopped
            // timer.
            bool timerFlag = true;
            if (!this.btnClose.Enabled)
            {
                // During a move the user must confirm first; "No" cancels the close and leaves the
                // timer running.
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("当前正在进行图片搬家，关闭窗体后，将会停止图片搬家。是否确定要关闭窗体？", "重要提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    timer.Stop();
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                timerFlag = false;
            }
            //选中的图片进行检测
            IList<int> itemIds = new List<int>();
            foreach (DataGridViewRow dgvRow in this.dgvMovePhotoList.Rows)
            {
                itemIds.Add(DataConvert.ToInt(dgvRow.Cells["ItemId"].Value));
            }
            PicMoveViewEntity.PicSpaceTypeEnum picSpaceType = this.GetPicSpaceTypeEnum();
            // Checks again for items whose pictures are still local; cancelling here also undoes
            // the earlier timer stop when a move was running.
            int haveLocalPicCount = PicMovePresenter.GetItemsPics(itemIds, picSpaceType);
            if (haveLocalPicCount > 0)
            {
                string message = "商品中还有" + haveLocalPicCount + "张描述图片未搬家。"
                    + Environment.NewLine + "如果现在关闭搬家，则上传的商品描述图片有可能不能正确显示。"
                    + Environment.NewLine + "建议您搬家完成后在关闭此界面。"
                    + Environment.NewLine + Environment.NewLine + "  您确定要关闭吗（建议选择取消）？";
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(message, "重要提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    if (timerFlag)
                    {
                        timer.Start();
                    }
                    return;
                }
            }
            // Reached on every close that passes both prompts, whether or not a move was running;
            // the progress bar is reset with the item count as its maximum.
            PicMovePresenter.StopMove();
            renrafenProgressBar.Initial("", itemIds.Count, 0);

            #region 窗体状态还原
            // Puts the create-category controls back to their first step, since ShowDialogView can
            // show this same instance again.
            this.lblShowText.Text = "";
            this.btnCrtCategory.Text = "新建";
            this.txtCategoryName.Visible = false;
            this.chkboxAutoNext.Left = 360;
            #endregion

        }
        #endregion
        #endregion

        #region 私有操作

        /// <summary>
        /// 释放状态图片
        /// </summary>
        /// <createDate>2012-04-24</createDate>
        public void DisposeImg()
        {
            //释放资源
            Bitmap disposeTmp = _waitingImg;
            // Each bitmap is detached from its field before disposal, so a second call finds nulls
            // and does nothing.
            _waitingImg = null;
            if (disposeTmp != null)
            {
                disposeTmp.Dispose();
            }
            disposeTmp = _partialFailed;
            _partialFailed = null;
            if (disposeTmp != null)
            {
                disposeTmp.Dispose();
            }
            disposeTmp = _allSuccessImg;
            _allSuccessImg = null;
            if (disposeTmp != null)
            {
                disposeTmp.Dispose();
            }
            disposeTmp = _movingImg;
            _movingImg = null;
            if (disposeTmp != null)
            {
                disposeTmp.Dispose();
            }
        }

        /// <summary>
        /// 给DataGridView行头进行重新排序
        /// </summary>
        /// <param name="dgvGrid"></param>
        /// <createDate>2012-05-17</createDate>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Only visible rows are numbered; for rows visible, hidden, visible the headers become
            // "1", unchanged, "2".
            int index = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].HeaderCell.Value = index.ToString();
                    index++;
                }
            }
        }

        /// <summary>
        /// 重新搬家并自动清除失败的图片按钮
        /// </summary>
        /// <createDate>2012-05-27</createDate>
        private void btnReMoveAndClear_Click(object sender, EventArgs e)
        {
            // Same as btnMove_Click: it uses whatever chkAutoClear currently holds and does not
            // tick it.
            IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
            foreach (DataGridViewRow dgvRow in this.dgvMovePhotoList.Rows)
            {
                itemIdToNames.Add(DataConvert.ToInt(dgvRow.Cells["ItemId"].Value), DataConvert.ToString(dgvRow.Cells["ItemName"].Value));
            }
            StartMovePic(itemIdToNames);
        }
        #endregion

        /// <summary>
        /// 窗体加载执行事件
        /// </summary>
        /// <createDate>2012-05-29</createDate>
        private void PicMoveView_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 界面可见性改变事件
        /// </summary>
        /// <createDate>2012-05-26</createDate>
        private void PicMoveView_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 界面大小改变事件
        /// </summary>
        /// <createDate>2012-07-27</createDate>
        private void PicMoveView_SizeChanged(object sender, EventArgs e)
        {
            // On minimize, calls ToggleDesktop on the Shell.Application COM object through late
            // binding, which toggles the desktop view.
            if (this.WindowState == FormWindowState.Minimized)
            {
                Type shellAppType = Type.GetTypeFromProgID("Shell.Application");
                object shellObj = Activator.CreateInstance(shellAppType);
                shellAppType.InvokeMember("ToggleDesktop", System.Reflection.BindingFlags.InvokeMethod, null, shellObj, null);
            }
        }

        /// <summary>
        /// Passes straight through to the progress bar; this is a different method from
        /// InitailView, which resets the combos and buttons.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            // Only forwards the value and text; the progress bar handles its own range.
            renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }
    }
}
