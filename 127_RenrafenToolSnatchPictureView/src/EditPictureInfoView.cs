/*
 * Lets the user browse the products passed to ShowView and view and edit each product's pictures,
 * which are split across five typed tabs. The left grid lists the products. InitView and tab
 * changes call BindTabControlDefaData, which takes the cached product's picture group for the
 * tab's type code and hands it to a background thread. That thread builds PictureBoxAndDel
 * controls and marshals them into the tab's FlowLayoutPanel. Row clicks and previous/next hand the
 * chosen entity to EditPictureInfoPresenter. Deletes, replacements and straightening go to the
 * presenter and are mirrored into the cached entities by UpdateCacheValue. The UI and worker
 * threads share _inExc, _picType and _flpControl, so a tab must be bound before its picture
 * handlers act.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;
using System.IO;
using System.Web;
using System.Threading;
using DevExpress.XtraEditors.Popup;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;

namespace Renrafen.Tool.SnatchPicture.View
{
    public partial class EditPictureInfoView : DevExpress.XtraEditors.XtraForm, IEditPictureInfoView, IViewBase
    {

        /// <summary>
        /// 保存所有要给编辑的商品图片信息
        /// </summary>
        private List<EditPictureInfoViewEntity> _allItemPicInfoList;

        /// <summary>
        /// 单条商品和单条图片信息
        /// </summary>
        private EditPictureInfoViewEntity _aSingleSpitemAndPicInfo;

        /// <summary>
        /// 保存图片的类型
        /// </summary>
        private int _picType;

        /// <summary>
        /// 对当前的FlowLayoutPanel对象进行操作
        /// </summary>
        private FlowLayoutPanel _flpControl;

        /// <summary>
        /// 默认显示的索引
        /// </summary>
        private int _defaultIndex;

        /// <summary>
        /// 选中的数目
        /// </summary>
        private int _selectCount;

        /// <summary>
        /// 图片总数
        /// </summary>
        private int _count;

        /// <summary>
        /// 是否仍然在线程中执行
        /// </summary>
        private bool _inExc;

        /// <summary>
        /// 单前标签下有多少图片信息
        /// </summary>
        private int _totailCount;

        /// <summary>
        /// 已经加载多少条
        /// </summary>
        private int _currentCount;

        /// <summary>
        /// 编辑图片信息view
        /// </summary>
        public EditPictureInfoView()
        {
            // Builds the controls declared in the designer part. It must run before any member
            // touches a control, because every control field is null until then.
            InitializeComponent();
            // Uses the shared toolbox icon, so this dialog shows the same icon as the rest of the
            // tool.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 编辑菜品图片信息Presenter
        /// </summary>
        public IEditPictureInfoPresenter EditPictureInfoPresenter { get; set; }

        #region IEditPictureInfoView成员

        /// <summary>
        /// 显示编辑图片信息View
        /// </summary>
        /// <param name="allItemPicInfo">所有google信息中所有商品和图片信息</param>
        /// <param name="itemId">当前商品Id</param>
        public void ShowView(List<EditPictureInfoViewEntity> allItemPicInfo, int itemId)
        {
            // InitView fills the grid and starts binding the selected tab before ShowDialog
            // blocks, so the dialog opens already populated. ShowDialog returns only once the form
            // has closed.
            InitView(allItemPicInfo, itemId);
            ShowDialog();
        }

        /// <summary>
        /// 初始化view
        /// </summary>
        /// <param name="allItemPicInfo">所有google信息中所有商品和图片信息</param>
        /// <param name="itemId">当前商品Id</param>
        public void InitView(List<EditPictureInfoViewEntity> allItemPicInfo, int itemId)
        {
            // Exactly one product disables both navigation buttons. Any other count, including
            // zero, enables them.
            if (allItemPicInfo.Count == 1)
            {
                btnItemPicLast.Enabled = false;
                btnItemPicNext.Enabled = false;
            }
            else
            {
                btnItemPicLast.Enabled = true;
                btnItemPicNext.Enabled = true;
            }
            // Only turns pages on, according to the user config. The designer starts every page
            // hidden and nothing here hides one again, so a page shown once stays visible on later
            // InitView calls.
            TabControlNeedShowTabPage();
            // Keeps the caller's list by reference, not a copy. Removals in
            // lnkItemBatchDelete_LinkClicked and UpdateCacheValue, and the Clear in DisposeCancel,
            // all change the caller's list object too.
            _allItemPicInfoList = allItemPicInfo;
            // An empty list skips binding and leaves the grid, the tabs and
            // _aSingleSpitemAndPicInfo as they were.
            if (allItemPicInfo.Count > 0)
            {
                // Must run before RefreshView so that the rows and _defaultIndex exist before a
                // tab load disables the grid.
                BinddgvItemInfo(allItemPicInfo, itemId);
                // Find returns null when no entry has itemId. RefreshView then caches null, and
                // BindTabControlDefaData draws nothing for the tab.
                RefreshView(allItemPicInfo.Find(edit => edit.ItemId == itemId));
            }
        }

        /// <summary>
        /// 关闭当前页签
        /// </summary>
        public void CloseEditPicView()
        {
            // Empties the five picture panels and the shared product list before closing, so the
            // caller's list is empty once this returns.
            DisposeCancel();
            dgvItemInfo.ClearSelection();
            // Close raises FormClosing, and its handler calls EditPictureInfoPresenter.CloseView.
            this.Close();
        }

        /// <summary>
        /// 给图片左侧商品和商品信息datagridview赋值
        /// </summary>
        /// <param name="allItemPicInfo">google搜图传下来的连续值</param>
        public void BinddgvItemInfo(List<EditPictureInfoViewEntity> allItemPicInfo,int itemId)
        {
            // Rebuilds the rows from scratch, so calling this again does not duplicate them.
            dgvItemInfo.Rows.Clear();//清楚行
            if (allItemPicInfo.Count > 0)
            {
                foreach (EditPictureInfoViewEntity item in allItemPicInfo)
                {
                    // Rows.Add returns the new row's index. Rows are appended in list order, so
                    // that index equals the item's position in allItemPicInfo.
                    int index = dgvItemInfo.Rows.Add();
                    DataGridViewRow dr = dgvItemInfo.Rows[index];
                    dr.Cells["itemName"].Value = item.ItemName;
                    dr.Cells["itemId"].Value = item.ItemId;
                    // _defaultIndex changes only on a match. If no item has itemId, it keeps its
                    // previous value, which is 0 on first use.
                    if (item.ItemId == itemId)
                    {
                        _defaultIndex = index;
                    }      
                }
                // Numbers the visible rows 1..n. It also clears CurrentCell, which is why
                // CurrentCell is set again below.
                SortGridRowHeaderIndex(dgvItemInfo);//重新设置序号
                
            }
            // Needs at least one row, because Rows[_defaultIndex] below would throw on an empty
            // grid. InitView only calls this with a non-empty list.
            dgvItemInfo.ClearSelection();
            // The check box and row selection are set together. lnkItemBatchDelete_LinkClicked
            // reads Selected, and the check box column handler derives Selected from the check
            // box.
            dgvItemInfo.Rows[_defaultIndex].Cells["selectd"].Value = true;
            dgvItemInfo.Rows[_defaultIndex].Selected = true;
            // Setting CurrentCell scrolls the default row into view and moves the grid's current
            // position onto it.
            dgvItemInfo.CurrentCell = dgvItemInfo.Rows[_defaultIndex].Cells[0];
           
          
        }

        /// <summary>
        /// 给商品信息dgv中的行头部赋值
        /// </summary>
        /// <param name="dgvGrid">要设置的dgv</param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Counts visible rows only, so hidden rows get no number. For example, rows 0..3 with
            // row 1 hidden are numbered 1, none, 2, 3.
            int i = 1;
            for (int j = 0; j < dgvGrid.Rows.Count; j++)
            {
                if (dgvGrid.Rows[j].Visible)
                {
                    //获取datagirdview的headercell 以便于获取正确的值
                    dgvGrid.Rows[j].HeaderCell.Value = i.ToString();
                    i++;
                }
                
            }
            // Leaves no current cell. Callers that need one, such as BinddgvItemInfo and
            // ChangeThisTabPageInfo, set it again afterwards.
            dgvGrid.CurrentCell = null;
        }

        /// <summary>
        /// 道理tabpage控件
        /// </summary>
        /// <param name="aSingleItemPicInfo">单条商品和图片信息</param>
        public void RefreshView(EditPictureInfoViewEntity aSingleSpItemAndPicInfo)
        {
            // Caches the entity that every later tab bind, picture delete, replace and cache
            // update works on. Null is accepted and turns tab binding into a no-op.
            _aSingleSpitemAndPicInfo = aSingleSpItemAndPicInfo;
            // Rebinds only the currently selected tab. Other tabs are filled when the user
            // switches to them.
            BindItemPicInfo();
        }

        /// <summary>
        /// 单击商品刷新页面
        /// </summary>
        /// <param name="index"></param>
        private void ChangeThisTabPageInfo(int index)
        {
            // Empties all five panels so the previous product's pictures do not stay on tabs that
            // are not rebound right away.
            ClearFLPControl();

            EditPictureInfoViewEntity editPicInfo = null;
            // Searches linearly for the entity whose ItemId equals the row's hidden itemId cell.
            // If none matches, editPicInfo ends on the last entry, and with an empty list it stays
            // null.
            foreach (EditPictureInfoViewEntity item in _allItemPicInfoList)
            {
                editPicInfo = item;
                DataGridViewRow dgvRow = dgvItemInfo.Rows[index];
                if (editPicInfo.ItemId == DataConvert.ToInt(dgvRow.Cells["itemId"].Value))
                {
                    break;
                }
            }

            // Hands the chosen entity to the presenter. No tab is bound directly in this method.
            EditPictureInfoPresenter.OnItemSelectedChanged(editPicInfo);
            // Renumbers the headers and clears CurrentCell, so the target row is marked again
            // below.
            SortGridRowHeaderIndex(dgvItemInfo);
            dgvItemInfo.Rows[index].Cells["selectd"].Value = true;
            dgvItemInfo.Rows[index].Selected = true;
            dgvItemInfo.CurrentCell = dgvItemInfo.Rows[index].Cells[0];
            // Disables navigation again when deletes have left a single row. This method never
            // re-enables the buttons.
            if (dgvItemInfo.Rows.Count == 1)
            {
                btnItemPicLast.Enabled = false;
                btnItemPicNext.Enabled = false;
            }
        }

        /// <summary>
        /// 获取当前选中的agireDatagridview的索引
        /// </summary>
        /// <returns></returns>
        private int GetSelectdIndex()
        {
            // Falls back to row 0 when no row's itemId equals the cached product's ItemId. The
            // cached product must not be null here, since its ItemId is read on every row.
            int index = 0;
            foreach (DataGridViewRow dgvRow in dgvItemInfo.Rows)
            {
                if (DataConvert.ToInt(dgvRow.Cells["itemId"].Value) == _aSingleSpitemAndPicInfo.ItemId)
                {
                    index = dgvRow.Index;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// 清空Contros集合中的控件
        /// </summary>
        private void ClearFLPControl()
        {
            // Controls.Clear detaches the picture controls without disposing them. It also
            // detaches lblTiShi if that label was placed in one of these panels.
            fLPMPic.Controls.Clear();
            fLPContentPic.Controls.Clear();
            fLPPreviewPhotosPic.Controls.Clear();
            fLPColorPic.Controls.Clear();
            fLPReCommInfoPic.Controls.Clear();
        }

        /// <summary>
        /// 单击当前页签的商品下一条按钮
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件对象</param>
        private void btnItemPicNext_Click(object sender, EventArgs e)
        {
            // GetSelectdIndex finds the shown product's row. GetNextIndex unmarks it and returns
            // the following index, wrapping from the last row to 0.
            int thisIndex =  GetNextIndex(GetSelectdIndex());
            ChangeThisTabPageInfo(thisIndex);
        }

        /// <summary>
        /// 单击当前页签的商品上一条按钮
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件对象</param>
        private void btnItemPicLast_Click(object sender, EventArgs e)
        {
            // Like the next button, except that GetLastIndex wraps from row 0 to the last row.
            // With 3 rows, index 0 gives 2.
            int thisIndex = GetLastIndex(GetSelectdIndex());
            ChangeThisTabPageInfo(thisIndex);
        }

        /// <summary>
        /// 商品的批量删除操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkItemBatchDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
           // Item ids are collected first and the rows removed afterwards, because removing rows
           // while enumerating dgvItemInfo.Rows would change the collection being iterated.
           IList<int> selectdItemIdList = new List<int>();
            // The loop below stops once it has collected this many selected rows. With no selected
            // rows, the check passes on the first row (0 == 0), the loop exits, and the
            // empty-selection message is shown.
            int selectdRows = dgvItemInfo.SelectedRows.Count;
            int firstIndex = 0;
            int index=0;
            //删除选中行
            foreach (DataGridViewRow row in dgvItemInfo.Rows)
            {
                if (row.Selected)
                {
                    // Overwritten for every selected row, so it ends as the index of the last
                    // selected row scanned, not the first.
                    firstIndex = row.Index;
                    selectdItemIdList.Add(DataConvert.ToInt(row.Cells["itemId"].Value));
                    // Drops the entity from the shared list, which is also the caller's list. The
                    // cached product is replaced by a new, empty entity.
                    EditPictureInfoViewEntity editPicInfo = _allItemPicInfoList.Find(edit => edit.ItemId == DataConvert.ToInt(row.Cells["itemId"].Value));
                    _allItemPicInfoList.Remove(editPicInfo);
                    _aSingleSpitemAndPicInfo = new EditPictureInfoViewEntity();
                }
                // Runs for every row, selected or not, so the scan stops right after the last
                // selected row.
                if (selectdItemIdList.Count == selectdRows)
                {
                    index = firstIndex;
                    break;
                }
            }

            if (selectdItemIdList.Count <= 0)
            {
                XtraMessageBox.Show("请选中需要删除的商品！");
                return;
            }

            //删除dgv指定的行
            foreach (int itemId in selectdItemIdList)
            {
                // DeleteRow also renumbers the headers after each removal.
                DeleteRow(itemId);
            }
            if (index < 0)
            {
                index = index + 1;
            }
            // Clamps the index to the last remaining row, because deleting rows shifts the later
            // indices. Example: 5 rows with rows 1 and 3 selected give index 3; after both are
            // deleted 3 rows remain, so index becomes 2.
            if (index > dgvItemInfo.Rows.Count - 1)
            {
                index = dgvItemInfo.Rows.Count - 1;
            }
            // With no rows left, every panel is emptied and navigation is disabled instead of
            // selecting a row.
            if (index == -1 || dgvItemInfo.Rows.Count == 0)
            {
                fLPMPic.Controls.Clear();
                fLPContentPic.Controls.Clear();
                fLPPreviewPhotosPic.Controls.Clear();
                fLPColorPic.Controls.Clear();
                fLPReCommInfoPic.Controls.Clear();
                btnItemPicLast.Enabled = false;
                btnItemPicNext.Enabled = false;
            }
            else
            {
                // Selects and loads whichever product now sits at index. The database delete runs
                // after the UI has been updated.
                ChangeThisTabPageInfo(index);
            }
            //调用删除数据库中的商品和图片
            EditPictureInfoPresenter.DeleteSpItemAndSpNewPic(selectdItemIdList);
        }

        /// <summary>
        /// 图片的批量删除操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkPicBatchDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Ids and controls are kept in parallel lists at matching positions, so removing index
            // 0 from both below drops the same picture.
            IList<int> picIdList = new List<int>();
            IList<PictureBoxAndDel> picBoxList = new List<PictureBoxAndDel>();
            int itemId = 0;
            // _flpControl is the panel last bound by BindFlowLayoutPanelValue. Before any bind it
            // is null, the loop does nothing, and the user is asked to check pictures first.
            for (int i = 0; _flpControl != null && i < _flpControl.Controls.Count; i++)
            {
                // The as cast leaves non-picture controls, such as lblTiShi, as null so they are
                // skipped.
                PictureBoxAndDel pictureBox = _flpControl.Controls[i] as PictureBoxAndDel;
                if (pictureBox != null && pictureBox.CheckBox.Checked)//如果图片中的checkbox被选中的话
                {
                    // itemId ends as the ItemId of the last checked picture, and the keep-one
                    // check below uses it.
                    itemId = pictureBox.ItemId;
                    picBoxList.Add(pictureBox);
                    picIdList.Add(pictureBox.PicId);
                }
            }
            if (picIdList.Count <= 0)
            {
                XtraMessageBox.Show("请先勾选需要删除的图片！");
                return;
            }

            // If every stored picture of this product and type is checked, one must remain. OK
            // drops the first checked picture from both lists, and Cancel aborts. Example: 4
            // pictures, all checked, stored count 4: OK deletes 3 and keeps the first.
            if (picBoxList.Count == EditPictureInfoPresenter.GetItemPicTypeSpPicCount(itemId, _picType))
            {
                if (XtraMessageBox.Show("当前页签下请至少保留一张图片！", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
                else
                {
                    picIdList.Remove(picIdList[0]);
                    picBoxList.Remove(picBoxList[0]);
                }
            }

            // Each picture is removed from the panel and from the cached group. The kept picture,
            // if any, stays checked.
            foreach (PictureBoxAndDel item in picBoxList)
            {
                _flpControl.Controls.Remove(item);
                UpdateCacheValue(item.PicId, false, false, string.Empty, true); 
            }
            // Both counters drop by the number deleted. Example: 4 shown and 4 selected, minus 3,
            // gives 1 and 1, which matches the one kept, still-checked picture.
            _count = _count - picIdList.Count;
            _selectCount = _selectCount - picIdList.Count;
            RefreshLblSelectPicResult(_count, _selectCount);
            // Persists the deletion only after the panel and the cache have been updated.
            EditPictureInfoPresenter.DeleteSpNewPicUrl(picIdList);
   
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing goes through the presenter rather than calling Close here.
            EditPictureInfoPresenter.CloseView();
        }

        /// <summary>
        /// 删除指定Itemid的Dgv行
        /// </summary>
        /// <param name="itemId">商品Id</param>
        public void DeleteRow(int itemId)
        {
            // Removes only the first row with this itemId and then stops. Continuing to enumerate
            // Rows after changing it would invalidate the enumerator.
            foreach (DataGridViewRow row in dgvItemInfo.Rows)
            {
                if (DataConvert.ToInt(row.Cells["itemId"].Value) == itemId)
                {
                    dgvItemInfo.Rows.Remove(row);
                    // Disposes the row once it has been detached from the grid.
                    row.Dispose();break;
                }
            }
            // Renumbers the remaining headers and clears CurrentCell.
            SortGridRowHeaderIndex(dgvItemInfo);
        }

        /// <summary>
        /// 获取编辑页面显示的后一条数据索引
        /// </summary>
        /// <param name="thisIndex">要获取索引的数据</param>
        /// <returns>后一条数据索引</returns>
        private int GetNextIndex(int thisIndex)
        {
            // Unmarks the current row before returning, so callers only mark the new row, as
            // ChangeThisTabPageInfo does.
            dgvItemInfo.Rows[thisIndex].Selected = false;
            dgvItemInfo.Rows[thisIndex].Cells["selectd"].Value = false;
            // Any row except the last moves forward by one. With 3 rows: 0 gives 1, 1 gives 2, and
            // 2 gives 0.
            if (thisIndex != (dgvItemInfo.Rows.Count - 1))
            {
                return thisIndex + 1;
            }
            else
            {
                // The last row and a negative index both wrap to 0.
                if (thisIndex == dgvItemInfo.Rows.Count - 1 || thisIndex < 0)
                {
                    return 0;
                }
                else
                {
                    return thisIndex + 1;
                }
            }
        }

        /// <summary>
        /// 获取编辑界面上当前数据的前一条数据的索引
        /// </summary>
        /// <param name="thisIndex">要获取索引的数据</param>
        /// <returns>前一条数据索引</returns>
        private int GetLastIndex(int thisIndex)
        {
            // Unmarks the current row, the same way GetNextIndex does.
            dgvItemInfo.Rows[thisIndex].Selected = false;
            dgvItemInfo.Rows[thisIndex].Cells["selectd"].Value = false;
            // && binds tighter than ||. So a single-row grid (index 0 is also the last row) or a
            // negative index returns 0.
            if (thisIndex == 0 && thisIndex == dgvItemInfo.Rows.Count - 1 || thisIndex < 0)
            {
                return 0;
            }
            else
            {
                // Row 0 in a grid with more rows wraps to the last row (with 4 rows, 0 gives 3).
                // Any other row moves back one (3 gives 2).
                if (thisIndex == 0 && dgvItemInfo.Rows.Count > 1)
                {
                    return dgvItemInfo.Rows.Count - 1;
                }
                else
                {
                    return thisIndex - 1;
                }
            }
        }

        #endregion

        /// <summary>
        /// 绑定图片数据
        /// </summary>
        private void BindItemPicInfo()
        {
            // Passes the selected page's Name, which BindTabControlDefaData maps to a picture type
            // code.
            BindTabControlDefaData(tabControl2.TabPages[tabControl2.SelectedTabPageIndex].Name);
        }

        /// <summary>
        /// 隐藏控件，根据用户设置去隐藏/显示页签
        /// </summary>
        /// <param name="tabNameList">页签名字集合</param>
        private void HiddenTabControl(List<string> tabNameList)
        {
            // Adds a tab page for each known name, in the order of tabNameList. Unknown names are
            // ignored.
            foreach (string tabName in tabNameList)
            {
                switch (tabName)
                {
                    case "tabPageMainPic":
                        tabControl2.TabPages.Add(tabPageMainPic); break;
                    case "tabPageDescPic":
                        tabControl2.TabPages.Add(tabPageDescPic); break;
                    case "tabPageMobilePic":
                        tabControl2.TabPages.Add(tabPageMobilePic); break;
                    case "tabPageColorPic":
                        tabControl2.TabPages.Add(tabPageColorPic); break;
                    case "tabPageRecommendPic":
                        tabControl2.TabPages.Add(tabPageRecommendPic); break;
                }
            }
        }

        /// <summary>
        /// 控制tabcontrol中的页签是否显示出来
        /// </summary>
        public void TabControlNeedShowTabPage()
        {
            // Each flag defaults to "false" when the user config has no value. Only a true value
            // changes anything, by making the page visible. The keys are read exactly as written.
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", "MianPic", "false")))
            {
                tabPageMainPic.PageVisible = true;
            }

            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", "PcPic", "false")))
            {
                tabPageDescPic.PageVisible = true;
            }
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", "MobilePic", "false")))
            {
                tabPageMobilePic.PageVisible = true;
            }
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", "SellPic", "false")))
            {
                tabPageColorPic.PageVisible = true;
            }
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SnatchOptions", "TagsPic", "false")))
            {
                tabPageRecommendPic.PageVisible = true;
            }
        }

        /// <summary>
        /// 根据当前选中的pageTab显示图片
        /// </summary>
        /// <param name="tabPageName">tabPageName标签名字</param>
        private void BindTabControlDefaData(string tabPageName)
        {
            // The main, description, mobile, color and recommend pages map to picture type codes 1
            // to 5. StartSingleTabPage uses the same codes to pick the panel.
            Dictionary<int, List<Sp_newpictures>> picTypeSpNewpicturesList = null;
            switch (tabPageName)
            {
                case "tabPageMainPic":
                    picTypeSpNewpicturesList = TabControlNameByPicTypeInfoList(1);
                    // A non-empty group starts the background load. A null or empty result shows
                    // the no-pictures label instead, but only when a real product (ItemId not 0)
                    // is cached.
                    if (picTypeSpNewpicturesList != null && picTypeSpNewpicturesList.Count > 0)
                    {
                        ASingleTabPagePicInfo(picTypeSpNewpicturesList);
                    }
                    else
                    {
                        if (_aSingleSpitemAndPicInfo != null)
                        {
                            if (_aSingleSpitemAndPicInfo.ItemId != 0)
                            {
                                ShowNotPicInfo(fLPPreviewPhotosPic, "主图");
                            }
                        }
                    }
                    break;
                case "tabPageDescPic":
                    picTypeSpNewpicturesList = TabControlNameByPicTypeInfoList(2);
                    if (picTypeSpNewpicturesList != null && picTypeSpNewpicturesList.Count > 0)
                    {
                        ASingleTabPagePicInfo(picTypeSpNewpicturesList);
                    }
                    else
                    {
                        if (_aSingleSpitemAndPicInfo != null)
                        {
                            if (_aSingleSpitemAndPicInfo.ItemId != 0)
                            {
                                ShowNotPicInfo(fLPContentPic, "描述图");
                            }
                        }
                    }
                    break;
                case "tabPageMobilePic":
                    picTypeSpNewpicturesList = TabControlNameByPicTypeInfoList(3);
                    if (picTypeSpNewpicturesList != null && picTypeSpNewpicturesList.Count > 0)
                    {
                        ASingleTabPagePicInfo(picTypeSpNewpicturesList);
                    }
                    else
                    {
                        if (_aSingleSpitemAndPicInfo != null)
                        {
                            if (_aSingleSpitemAndPicInfo.ItemId != 0)
                            {
                                ShowNotPicInfo(fLPMPic, "手机图");
                            }
                        }
                    }
                    break;
                case "tabPageColorPic":
                    picTypeSpNewpicturesList = TabControlNameByPicTypeInfoList(4);
                    if (picTypeSpNewpicturesList != null && picTypeSpNewpicturesList.Count > 0)
                    {
                        ASingleTabPagePicInfo(picTypeSpNewpicturesList);
                    }
                    else
                    {
                        if (_aSingleSpitemAndPicInfo != null)
                        {
                            if (_aSingleSpitemAndPicInfo.ItemId != 0)
                            {
                                ShowNotPicInfo(fLPColorPic, "颜色图");
                            }
                        }
                    }
                    break;
                case "tabPageRecommendPic":
                    picTypeSpNewpicturesList = TabControlNameByPicTypeInfoList(5);
                    if (picTypeSpNewpicturesList != null && picTypeSpNewpicturesList.Count > 0)
                    {
                        ASingleTabPagePicInfo(picTypeSpNewpicturesList);
                    }
                    else
                    {
                        if (_aSingleSpitemAndPicInfo != null)
                        {
                            if (_aSingleSpitemAndPicInfo.ItemId != 0)
                            {
                                ShowNotPicInfo(fLPReCommInfoPic, "推荐信息图");
                            }
                        }
                    }
                    break;
                // Unknown page names bind nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// 无标签
        /// </summary>
        /// <param name="tabPage">标签名</param>
        private void ShowNotPicInfo(FlowLayoutPanel flp, string tabPageName)
        {
            // lblTiShi is a single shared label. Adding it to flp moves it out of whichever panel
            // held it, since a control has one parent. It is hidden while it is moved and then
            // shown again.
            lblTiShi.Visible = false;
            // The text is the fixed prefix plus the caption passed in; for example, 主图 gives
            // 当前商品无主图.
            lblTiShi.Text = "当前商品无" + tabPageName;
            lblTiShi.Location = new Point(17, 14);
            flp.Controls.Add(lblTiShi);
            lblTiShi.Visible = true;
        }

        /// <summary>
        /// 获取选中的tabcontrol名称获取要显示的数据
        /// </summary>
        /// <param name="tabPageName">tabpage名称</param>
        /// <returns>单条信息</returns>
        private Dictionary<int, List<Sp_newpictures>> TabControlNameByPicTypeInfoList(int picType)
        {
            // Returns null when nothing is cached, when ItemId is 0, or when the product has no
            // picture groups.
            Dictionary<int, List<Sp_newpictures>> keyValues = null;
            if (_aSingleSpitemAndPicInfo != null)
            {
                if (_aSingleSpitemAndPicInfo.ItemId != 0)
                {
                    // A new dictionary is created on each pass, so a match yields only that group.
                    // If no key matches, the result is the empty dictionary from the last pass,
                    // which the caller treats like null.
                    foreach (var kv in _aSingleSpitemAndPicInfo.ASingleItemPicInfo)
                    {
                        keyValues = new Dictionary<int, List<Sp_newpictures>>();
                        if (kv.Key == picType)
                        {
                            keyValues[picType] = kv.Value;
                            break;
                        }
                    }
                }
            }
            return keyValues;
        }

        /// <summary>
        /// 显示获取到的单条数据的图片(开线程执行)
        /// </summary>
        /// <param name="aSingleItemPicInfo">单条数据</param>
        /// <param name="picType">页签名称</param>
        private void ASingleTabPagePicInfo(Dictionary<int, List<Sp_newpictures>> picTypeSpNewpicturesList)
        {
            // Marks a load as starting. The worker sets this flag false when it begins and true
            // when it finishes, and StartSingleTabPage's finally waits on it.
            _inExc = true;
            // Blocks the UI thread for one second before the load begins.
            Thread.Sleep(1000);
            // The grid and tabs stay disabled until BindFlowLayoutPanelValue's finally re-enables
            // them on the UI thread, so no second load can start meanwhile.
            dgvItemInfo.Enabled = false;
            tabControl2.Enabled = false;

            //控制线程显示
            threadPicBox = new PictureBox();
            threadPicBox.Image = Properties.Resources.NewLoading;
            threadPicBox.BackColor = Color.Transparent;
            threadPicBox.Parent = panelControl1;
            threadPicBox.Size = new Size(71, 71);
            threadPicBox.Parent = threadPanel;
            // Computes the centre of panelControl1; the 71x71 indicator is shifted by 35 on each
            // axis so it sits centred. Example: a 777x540 panel has centre (388, 270), so the
            // indicator is placed at (353, 235).
            int x = panelControl1.Width / 2;
            int y = panelControl1.Height / 2;
            // Added to panelControl1 last; BringToFront then draws it above the split container.
            panelControl1.Controls.Add(threadPicBox);
            threadPicBox.Location = new Point(x - 35, y - 35);
            threadPicBox.BringToFront();
            // A background thread does not keep the process alive on exit. The dictionary is
            // passed to it as the thread's object argument.
            Thread thread = new Thread(new ParameterizedThreadStart(StartSingleTabPage)) { IsBackground = true };
            thread.Start(picTypeSpNewpicturesList);
        }

        /// <summary>
        /// 启动线程获取单个图片信息
        /// </summary>
        /// <param name="obj">传递的单个商品图片信息</param>
        private void StartSingleTabPage(object obj)
        {
            List<Sp_newpictures> spNewpictureList = null;
            try
            {
                // Resets the flag set by ASingleTabPagePicInfo, so the wait in finally holds until
                // the bind finishes or a tab change sets the flag true.
                _inExc = false;
                var dic = obj as Dictionary<int, List<Sp_newpictures>>;
                int type = 0;
                // The dictionary normally holds one entry; if there are several, the last one
                // wins. An empty dictionary leaves type at 0, which falls to default and binds
                // nothing.
                if (dic != null && dic.Count > 0)
                {
                    foreach (var kv in dic)
                    {
                        type = kv.Key;
                        spNewpictureList = kv.Value;
                    }
                }
                // The type code selects the same panel that the caller's tab page holds.
                switch (type)
                {
                    case 1:
                        BindFlowLayoutPanelValue(fLPPreviewPhotosPic, spNewpictureList, type);
                        break;
                    case 2:
                        BindFlowLayoutPanelValue(fLPContentPic, spNewpictureList, type);
                        break;
                    case 3:
                        BindFlowLayoutPanelValue(fLPMPic, spNewpictureList, type);
                        break;
                    case 4:
                        BindFlowLayoutPanelValue(fLPColorPic, spNewpictureList, type);
                        break;
                    case 5:
                        BindFlowLayoutPanelValue(fLPReCommInfoPic, spNewpictureList, type);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // On failure the flag is set so that the wait in finally ends immediately.
                _inExc = true;
                Log.WriteLog(ex);
            }
            finally
            {
                // Spins until _inExc becomes true. BindFlowLayoutPanelValue's finally,
                // FlowLayoutPanelAddControl after the last picture, or a tab change can set it.
                // The wait is skipped when the list is null or empty.
                while (spNewpictureList != null && spNewpictureList.Count > 0 && !_inExc)
                {
                }
                // Once the wait is over, the worker ends by aborting its own thread.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 给图片FlowLayoutPanel赋值
        /// </summary>
        /// <param name="flowLayoutPanel">taboptionsshow的FlowLayoutPanel控件</param>
        /// <param name="picInfoList">图片信息</param>
        /// <param name="picType">图片类型</param>
        private void BindFlowLayoutPanelValue(FlowLayoutPanel flowLayoutPanel, List<Sp_newpictures> spNewPicList, int picType)
        {
            // These two counters track how many pictures have been handled.
            // FlowLayoutPanelAddControl sets _inExc once they meet.
            _totailCount = spNewPicList.Count;
            _currentCount = 0;

            // _count is the total and _selectCount the checked count; both are reset on every
            // bind. The label is updated through Invoke because this method runs on the worker
            // thread.
            _count = spNewPicList.Count;
            _selectCount = 0;
            this.Invoke(new MethodInvoker(delegate { RefreshLblSelectPicResult(_count, _selectCount); }));

            // Records which type and panel are on screen. The delete, replace and cache handlers
            // act on these until the next bind.
            _picType = picType;
            _flpControl = flowLayoutPanel;
            // The clear has to run on the UI thread that owns the panel.
            this.Invoke(new MethodInvoker(delegate { flowLayoutPanel.Controls.Clear(); }));
            try
            {
                foreach (var spNewPic in spNewPicList)
                {
                    try
                    {
                        // Missing files, including paths GetFilePath returned as empty, are
                        // skipped without being counted.
                        string filePath = GetFilePath(spNewPic.Localpath);
                        if (!File.Exists(filePath))
                        {
                            continue;
                        }
                        // Replaces the stored path with the resolved one, which may now be a full
                        // path under the startup folder.
                        spNewPic.Localpath = filePath;
                        AddFlowLayoutPanleControls(flowLayoutPanel, spNewPic);
                    }
                    catch (Exception err)
                    {
                        // A picture that throws still counts toward _currentCount, so the total
                        // can be reached.
                        _currentCount++;
                        Log.WriteLog(err);
                    }
                }
            }
            finally
            {
                // Set once the loop ends, whether or not every picture was counted, so the
                // worker's wait in StartSingleTabPage ends.
                _inExc = true;
                // Hiding the indicator and re-enabling the controls must run on the UI thread.
                // Invoke blocks the worker until that is done.
                this.Invoke(new MethodInvoker(delegate
                {
                    threadPicBox.Visible = false;
                    panelControl1.Controls.Remove(threadPicBox);
                    threadPicBox.Dispose();
                    dgvItemInfo.Enabled = true;
                    tabControl2.Enabled = true;
                }));
            }
        }

        //线程执行的代码
        delegate void StartLoadControlThreadDel(FlowLayoutPanel flowLayoutPanel, PictureBoxAndDel picBox);
        /// <summary>
        /// 给图片区域添加控件
        /// </summary>
        /// <param name="flowLayoutPanel">当前的flowLayoutPanel控件</param>
        /// <param name="picBox">要添加的对象信息</param>
        private void StartLoadControl(FlowLayoutPanel flowLayoutPanel, PictureBoxAndDel picBox)
        {
            // Marshals through ToolServer.InvokeLabel, a control whose owning thread performs the
            // add. When the caller is already on that thread, the add runs directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                StartLoadControlThreadDel threadDel = new StartLoadControlThreadDel(FlowLayoutPanelAddControl);
                ToolServer.InvokeLabel.Invoke(threadDel, new object[] { flowLayoutPanel, picBox });
            }
            else
            {
                FlowLayoutPanelAddControl(flowLayoutPanel, picBox);
            }
        }

        /// <summary>
        /// 给FlowLayoutPanel添加对象
        /// </summary>
        /// <param name="flowLayoutPanel">控制到哪个FlowLayoutPanel</param>
        /// <param name="picBox">要添加的对象</param>
        private void FlowLayoutPanelAddControl(FlowLayoutPanel flowLayoutPanel, PictureBoxAndDel picBox)
        {
            try
            {
                flowLayoutPanel.Controls.Add(picBox);
            }
            catch (Exception err)
            {
                _currentCount++;
                Log.WriteLog(err);
            }
            finally
            {
                // Counts the attempt whether or not Add succeeded.
                _currentCount++;
                // When the count reaches the total, setting _inExc releases the worker's wait.
                if (_currentCount >= _totailCount)
                {
                    _inExc = true;
                }
            }
        }

        /// <summary>
        /// 给当前的FlowLayoutPanel添加picturebox控件
        /// </summary>
        /// <param name="flowLayoutPanel">taboptionsshow的FlowLayoutPanel控件</param>
        /// <param name="spNewPic">图片对象信息</param>
        private void AddFlowLayoutPanleControls(FlowLayoutPanel flowLayoutPanel,Sp_newpictures spNewPic)
        {
            // Copies the id, product id, filter flag, type and resolved local path into the
            // control that shows the picture.
            PictureBoxAndDel picBox = new PictureBoxAndDel();
            picBox.PicId = spNewPic.Id;
            picBox.ItemId = spNewPic.Itemid;
            picBox.IsFilter = spNewPic.IsFilter;
            picBox.PicType = spNewPic.PicType;
            picBox.PicUrl = spNewPic.Localpath;
            // Hooks the delete, replace, straighten and check box events back to this form. Those
            // handlers use _flpControl and _picType from the current bind.
            picBox.ClickBtnDel += new PictureBoxAndDel.ClickBtnDelEventHandler(picBox_ClickBtnDel);
            picBox.ClickBtnReplacePic += new PictureBoxAndDel.ClickBtnReplacePicEventHandler(picBox_ClickBtnPeplacePicUrl);
            picBox.ClickBtnZpic += new PictureBoxAndDel.ClickBtnZpicEventHandler(picBox_ClickBtnZpic);
            picBox.ClickPicBoxCheckBox += new PictureBoxAndDel.ClickPicBoxCheckBoxEventHandler(picBoxCheckBox_Click);
            // Runs on the worker thread, so the add is marshalled to the UI.
            StartLoadControl(flowLayoutPanel, picBox);
        }

        #region 图片操作事件

        /// <summary>
        /// 查看当前路径的文件是是否存在
        /// </summary>
        /// <param name="filePath">要判断的文件地址</param>
        /// <returns>返回状态值,</returns>
        private string GetFilePath(string filePath)
        {
            // Returns the path unchanged if it exists; otherwise the path joined under
            // Application.StartupPath if that file exists; otherwise an empty string. Example:
            // img\a.jpg missing from the working folder but present under the start folder yields
            // the combined path.
            string path = string.Empty;
            if (File.Exists(filePath))
            { path = filePath; }
            else if (File.Exists(Path.Combine(Application.StartupPath, filePath)))
            { path = Path.Combine(Application.StartupPath, filePath); }
            return path;
        }

        /// <summary>
        /// 单击delete图片事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件对象</param>
        private void picBox_ClickBtnDel(string picImg, int picId)
        {
            bool isSelect = false;
            // Scans the current panel for the control with picId.
            for (int i = 0; i < _flpControl.Controls.Count; i++)
            {
                PictureBoxAndDel pictureBox = _flpControl.Controls[i] as PictureBoxAndDel;
                if (pictureBox.PicId == picId)
                {
                    // Refuses when the presenter reports only one stored picture of this product
                    // and type, so each tab keeps at least one.
                    if (EditPictureInfoPresenter.GetItemPicTypeSpPicCount(pictureBox.ItemId, pictureBox.PicType) == 1)
                    {
                        XtraMessageBox.Show("当前页签下请至少保留一张图片！");
                        return;
                    }
                    if (XtraMessageBox.Show("确定删除该图吗?", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }
                    // Remembers whether the picture was checked, so _selectCount can drop along
                    // with it.
                    if (pictureBox.CheckBox.Checked)
                    {
                        isSelect = true;
                    }
                    _flpControl.Controls.Remove(pictureBox);
                    break;
                }
            }
            // The presenter's delete takes a list, so the single id is wrapped in one.
            IList<int> picIdList = new List<int>();
            picIdList.Add(picId);

            if (isSelect)
            {
                _selectCount--;
            }
            // The total always drops by one; the selected count drops only if the picture was
            // checked.
            _count--;
            RefreshLblSelectPicResult(_count, _selectCount);
            EditPictureInfoPresenter.DeleteSpNewPicUrl(picIdList);
            // Removes the entry from the cached group, so a later rebind does not show it again.
            UpdateCacheValue(picId, false, false, string.Empty, true);
        }

        /// <summary>
        /// 替换图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBox_ClickBtnPeplacePicUrl(string iamgeLocation, int picId)
        {
            // A null or empty path leaves everything unchanged.
            if (string.IsNullOrEmpty(iamgeLocation))
            {
                return;
            }
            for (int i = 0; i < _flpControl.Controls.Count; i++)
            {
                PictureBoxAndDel pictureBox = _flpControl.Controls[i] as PictureBoxAndDel;
                if (pictureBox.PicId == picId)
                {
                    // Setting PicUrl and then calling Update repaints the control. Only the first
                    // control with picId is changed.
                    pictureBox.PicUrl = iamgeLocation;
                    _flpControl.Controls[i].Update();
                    break;
                }
            }
            // Persists the new path first, then mirrors it into the cached entry.
            EditPictureInfoPresenter.ReplaceSpNewPicUrl(picId, iamgeLocation);
            UpdateCacheValue(picId, false, true, iamgeLocation, false);
        }

        /// <summary>
        /// 图片的放正操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBox_ClickBtnZpic(int picId, bool isZ)
        {
            // Acts only for a nonzero id with isZ true. Otherwise nothing is persisted or cached.
            if (picId != 0)
            {
                if (isZ)
                {
                    // Clears the filter through the presenter, then marks the cached entry with
                    // IsFilter = 1.
                    EditPictureInfoPresenter.CancelIsFilter(picId);
                    UpdateCacheValue(picId, true, false, string.Empty, false);
                }
            }
        }

        /// <summary>
        /// 只要图片中的checkbox被选中就进入这个操作
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件对象</param>
        private void picBoxCheckBox_Click(bool selResult)
        {
            // Keeps _selectCount in step with the check boxes. The delete handlers lower it when
            // checked pictures are removed.
            if (selResult)
            {
                _selectCount++;
            }
            else
            {
                _selectCount--;
            }
            RefreshLblSelectPicResult(_count, _selectCount);
        }

        #endregion

        /// <summary>
        /// 更新当前显示的数据
        /// </summary>
        /// <param name="isUpFilter">是否要更新是否放正的值默认是truE</param>
        /// <param name="isUpPicUrl">顾虑更新url路径的值</param>
        /// <param name="picUrl">更新后的路径</param>
        private void UpdateCacheValue(int picId, bool isUpFilter, bool isUpPicUrl, string picUrl, bool isDeletePic)
        {
            // Ids of 0 or below are ignored.
            if (picId <= 0)
            {
                return;
            }
            // Looks only in the group of the last bound type, so _picType must be the group the
            // picture came from.
            Sp_newpictures spNewPic = _aSingleSpitemAndPicInfo.ASingleItemPicInfo[_picType].Find(sp => sp.Id == picId);
            //被删除的图片就删掉一个对象
            _aSingleSpitemAndPicInfo.ASingleItemPicInfo[_picType].Remove(spNewPic);
            // Straightening takes precedence over a path change when both flags are set.
            if (isUpFilter)
            {
                spNewPic.IsFilter = 1; //放正后值为1
            }
            else if (isUpPicUrl)
            {
                spNewPic.Localpath = picUrl;
            }
            // When the picture is not being deleted, the updated object is added back, which moves
            // it to the end of its group. A deletion simply drops it.
            if (!isDeletePic)
            {
                _aSingleSpitemAndPicInfo.ASingleItemPicInfo[_picType].Add(spNewPic);
            }
          
            
            // Removing and re-adding the product moves it to the end of _allItemPicInfoList. Grid
            // order does not change, because rows are matched by itemId.
            EditPictureInfoViewEntity edit = _allItemPicInfoList.Find(edit2 => edit2.ItemId == _aSingleSpitemAndPicInfo.ItemId);
            _allItemPicInfoList.Remove(edit);
            _allItemPicInfoList.Add(_aSingleSpitemAndPicInfo);
        }

        /// <summary>
        /// 刷新已经选择的图片结果
        /// </summary>
        /// <param name="count">总数</param>
        /// <param name="selectCount">已经选择的总数</param>
        private void RefreshLblSelectPicResult(int count, int selectCount)
        {
            // The text shows only selectCount; for example, 3 checked gives 已选择3张.
            lblSelectPicResult.Text = "已选择" + selectCount + "张";
        }

        /// <summary>
        /// tabcontrol控件//得到当前选中页码改变后给当前页数赋值
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件对象</param>
        private void tabControl2_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Setting _inExc releases any worker still waiting in StartSingleTabPage's finally
            // before the new page is bound.
            _inExc = true;
            // Skips binding until a product has been cached.
            if (_aSingleSpitemAndPicInfo != null)
            {
                BindTabControlDefaData(tabControl2.TabPages[tabControl2.SelectedTabPageIndex].Name);
            }
        }

        /// <summary>
        /// 当前的FlowLayoutPanle触发事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件对象</param>
        private void fLP_MouseClick(object sender, MouseEventArgs e)
        {
            // Calls Focus on all five panels in turn. The last one that accepts focus keeps it.
            fLPColorPic.Focus();
            fLPContentPic.Focus();
            fLPMPic.Focus();
            fLPPreviewPhotosPic.Focus();
            fLPReCommInfoPic.Focus();
        }

        /// <summary>
        /// 当dgbItemInfo获取焦点时触发
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件对象</param>
        private void dgvItemInfo_MouseClick(object sender, MouseEventArgs e)
        {
            // Gives the grid focus on any click inside it.
            dgvItemInfo.Focus();
        }

        /// <summary>
        /// 单元格单击后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvItemInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report row -1 and are ignored.
            if (e.RowIndex == -1)
            {
                return;
            }
            // In the check box column, EditedFormattedValue reflects the pending, not yet
            // committed state. Each row's selection is matched to its check box, so several rows
            // can be marked for batch delete.
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                foreach (DataGridViewRow datagridRow in dgvItemInfo.Rows)
                {

                    if (datagridRow.Cells["selectd"].EditedFormattedValue.ToString() == "True")
                    {
                        datagridRow.Selected = true;
                    }
                    else
                    {
                        datagridRow.Selected = false;
                    }
                }
            }
            else
            {
                // A click in any other column unchecks every row, so that only the clicked row
                // stays marked.
                foreach (DataGridViewRow datagridRow in dgvItemInfo.Rows)
                {

                    datagridRow.Cells["selectd"].Value = false;
                }

                if (dgvItemInfo.Rows[e.RowIndex].Cells["selectd"].EditedFormattedValue.ToString() == "Flase")
                {
                    dgvItemInfo.Rows[e.RowIndex].Selected = false;
                    dgvItemInfo.Rows[e.RowIndex].Cells["selectd"].Value = false;
                }
                else
                {
                    dgvItemInfo.Rows[e.RowIndex].Selected = true;
                    dgvItemInfo.Rows[e.RowIndex].Cells["selectd"].Value = true;
                }

                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                // Loads the clicked product and marks its row as selected.
                ChangeThisTabPageInfo(e.RowIndex);
            }
        }

        /// <summary>
        /// 窗体关闭后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditPictureInfoView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every way of closing, including the window's close box, notifies the presenter.
            EditPictureInfoPresenter.CloseView();
        }

        /// <summary>
        /// 当窗体加在时判断dgv是否需要选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditPictureInfoView_Load(object sender, EventArgs e)
        {
            // Reapplies the default row chosen in BinddgvItemInfo when the form loads.
            // Rows[_defaultIndex] requires the grid to have a row by then.
            dgvItemInfo.ClearSelection();
            dgvItemInfo.Rows[_defaultIndex].Selected = true;
            dgvItemInfo.Rows[_defaultIndex].Cells["selectd"].Value = true;
        }

        #region 其他方法

        /// <summary>
        /// 窗体关闭后操作
        /// </summary>
        private void DisposeCancel()
        {
            // Empties the panels and the shared list. Because that list is the caller's, the
            // caller sees it emptied too.
            fLPMPic.Controls.Clear();
            fLPContentPic.Controls.Clear();
            fLPPreviewPhotosPic.Controls.Clear();
            fLPColorPic.Controls.Clear();
            fLPReCommInfoPic.Controls.Clear();
            _allItemPicInfoList.Clear();
            // Forces a garbage collection after the picture controls have been released.
            GC.Collect();
        }

        #endregion

        /// <summary>
        /// 页面大小改变时改变状态
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件对象</param>
        private void splitContainer1_Panel2_SizeChanged(object sender, EventArgs e)
        {
            // Sizes the right-hand panels from the split panel, leaving 4 pixels of width and 48
            // of height for the 38-pixel button bar and padding. Example: a 787x583 panel gives
            // 783 wide and 535 high.
            panelControl2.Width = splitContainer1.Panel2.Width - 4;
            panelControl1.Width = splitContainer1.Panel2.Width - 4;
            panelControl1.Height = splitContainer1.Panel2.Height - 48;
            panelControl2.Height = 38;

            // Applies the same rule to the left column, where the 38-pixel delete bar sits under
            // the grid.
            panelControl4.Width = splitContainer1.Panel1.Width;
            panelControl5.Width = splitContainer1.Panel1.Width;
            panelControl4.Height = 38;
            panelControl5.Height = splitContainer1.Panel1.Height - 48;
        }
    }
}
