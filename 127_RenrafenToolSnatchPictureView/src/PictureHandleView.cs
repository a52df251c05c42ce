/*
 * Shows downloaded product items in a grid for the picture-handling step of a step-by-step flow,
 * and hands each user action to the presenters. A presenter fills the grid through
 * ShowTransDetailResult, and later updates rows in place through RefreshTransDetailResult or
 * RefreshViewByWaterMarkByRowIndex. Clicks on the link columns, the toolbar, the watermark menu
 * and the batch-delete link read ids from hidden cells and call presenter methods. The grid rows
 * are the shared state: every handler finds its item through the hidden "itemId" cell, looked up
 * by column name. Thumbnails are loaded only while the grid holds at most PIC_DISPLAY_NUM rows.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.IO;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.CommonUtil;
using System.Drawing;
using Renrafen.Tool.ComModule.CommOperate;

namespace Renrafen.Tool.SnatchPicture.View
{
    /// <summary>
    /// 图片处理视图
    /// </summary>
    public partial class PictureHandleView : XtraUserControl, IPictureHandleView
    {
        /// <summary>
        /// 图片显示数量
        /// <para>list中超过100张时</para>
        /// </summary>
        private const int PIC_DISPLAY_NUM = 100;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PictureHandleView()
        {
            // Any exception from the layout or the column setup is logged, not thrown, so the
            // control can still be created with an incomplete grid.
            try
            {
                InitializeComponent();
                // This must run after InitializeComponent, because grdTransDetailResult is only
                // created there.
                InitialColumns();
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 视图代理接口
        /// </summary>
        public IPictureHandlePresenter PictureHandlePresenter { get; set; }

        /// <summary>
        /// 字典代理接口
        /// </summary>
        private ISizeFilterPresenter _sizeFilterPresenter = null;

        /// <summary>
        /// 字典代理接口
        /// </summary>
        private IEditPictureInfoPresenter _editPictureInfoPresenter = null;

        /// <summary>
        /// 字典代理接口
        /// </summary>
        public ISizeFilterPresenter SizeFilterPresenter
        {
            get
            {
                // The presenter is resolved through ObjectGetter on first access and cached in the
                // field, so later reads return the same instance.
                if (_sizeFilterPresenter == null)
                {
                    _sizeFilterPresenter = ObjectGetter.GetPresenter<ISizeFilterPresenter>();
                }
                return _sizeFilterPresenter;
            }
        }

        /// <summary>
        /// 视图代理接口
        /// </summary>
        public IEditPictureInfoPresenter EditPictureInfoPresenter
        {
            get
            {
                // The same lazy lookup and caching as SizeFilterPresenter, here for the edit
                // presenter.
                if (_editPictureInfoPresenter == null)
                {
                    _editPictureInfoPresenter = ObjectGetter.GetPresenter<IEditPictureInfoPresenter>();
                }
                return _editPictureInfoPresenter;
            }
        }

        /// <summary>
        /// Dispatches left clicks on the link columns by the column's Name. "modify" opens the
        /// editor and then re-queries the list, "delete" asks for confirmation and removes one
        /// item, and "view" opens the detail URL.
        /// </summary>
        private void RenrafenDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on a column header or a row header give a negative index, and indexing
            // Columns or Rows with it would throw.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                if (grdTransDetailResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name == "modify")
                {
                    DataGridViewRow row = grdTransDetailResult.RenrafenDataGridView.Rows[e.RowIndex];
                    // The item id comes from the hidden "itemId" column that InitialColumns adds.
                    int itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                    //弹出编辑窗口
                    Dictionary<int, string> dictItemErr;
                    // The editor gets the ids of every row on the grid in row order, together with
                    // the clicked id. The error dictionary comes back empty and is not used here.
                    IList<int> itemIdList = GetAllItemIdList(out dictItemErr);
                    EditPictureInfoPresenter.OnModifyItemList(itemIdList, itemId);

                    //刷新列表数据
                    PictureHandlePresenter.OnQueryTransferRecords(string.Empty);
                }
                else if (grdTransDetailResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name == "delete")
                {
                    // Nothing is deleted unless the user picks OK.
                    DialogResult result = XtraMessageBox.Show("确认删除此商品?", "删除确认", MessageBoxButtons.OKCancel);
                    if (result == DialogResult.OK)
                    {
                        DataGridViewRow row = grdTransDetailResult.RenrafenDataGridView.Rows[e.RowIndex];
                        int itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                        // The item is deleted through the presenter first. Only the matching grid
                        // row is then removed, with no new query.
                        PictureHandlePresenter.OnDeleteItem(itemId);
                        DeleteRow(itemId);
                    }
                }
                else if (grdTransDetailResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name == "view")
                {
                    DataGridViewRow row = grdTransDetailResult.RenrafenDataGridView.Rows[e.RowIndex];
                    string showUrl = DataConvert.ToString(row.Cells["showUrl"].Value);
                    // Rows without a URL show an empty link, and a click on one does nothing.
                    if (!string.IsNullOrEmpty(showUrl))
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser(showUrl);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化数据表标题
        /// </summary>
        private void InitialColumns()
        {
            // A row height of 40 fits the 40x40 thumbnails built when the grid is filled.
            grdTransDetailResult.RenrafenDataGridView.RowTemplate.Height = 40;
            // The columns are cleared first, so the checkbox column added next becomes the first
            // column.
            grdTransDetailResult.RenrafenDataGridView.Columns.Clear();

            //添加多选框
            grdTransDetailResult.RenrafenDataGridView.AddCheckBoxColumn();

            // The hidden sysId, shopId and itemId columns carry keys for the handlers. Renaming
            // any of them breaks every row.Cells lookup in this class.
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "sysId", HeaderText = "目标平台", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "shopId", HeaderText = "目标网店", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "itemId", HeaderText = "目标商品id", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });

            // The photo column is hidden whenever the grid would show more than PIC_DISPLAY_NUM
            // rows.
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewImageColumn { Name = "photo", HeaderText = "图片", Width = 40, ImageLayout = DataGridViewImageCellLayout.Zoom, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "itemName", HeaderText = "商品名称", MinimumWidth = PIC_DISPLAY_NUM, Width = 350, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, SortMode = DataGridViewColumnSortMode.Automatic });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewLinkColumn { Name = "view", HeaderText = "详情", Width = 50, MinimumWidth = 40, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });

            // The hidden showUrl column holds the URL that a click in the "view" column opens.
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "showUrl", HeaderText = "详情地址", Visible = false, SortMode = DataGridViewColumnSortMode.NotSortable });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "code", HeaderText = "商家编码", Visible = false, MinimumWidth = 70, Width = PIC_DISPLAY_NUM, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.Automatic });
           
            // The headers of the modify and delete columns are blank. Each row's link text is set
            // when rows are filled, and CellMouseDown dispatches on these column names.
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewLinkColumn { Name = "modify", HeaderText = "", Width = 50, MinimumWidth = 40, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });
            grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewLinkColumn { Name = "delete", HeaderText = "", Width = 50, MinimumWidth = 40, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });

            //不允许拖动行来改变高度
            grdTransDetailResult.RenrafenDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // InitialColumns runs once, from the constructor, so each handler is attached only
            // once.
            grdTransDetailResult.RenrafenDataGridView.CellMouseDown += new DataGridViewCellMouseEventHandler(RenrafenDataGridView_CellMouseDown);
            grdTransDetailResult.RenrafenDataGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(RenrafenDataGridView_ColumnHeaderMouseClick);
        }

        private void RenrafenDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int columnIndex = e.ColumnIndex;
        }

        /// <summary>
        /// 显示图片处理结果
        /// </summary>
        /// <param name="viewEntityList">导出结果</param>
        /// <param name="batchEditTypeList">批量编辑类别 -1 不处理  0 翻译  1 批量加分类 2 批量修改分类属性 3 批量修改价格 4 批量修改库存</param>
        public void ShowTransDetailResult(IList<ComModule.DbEntity.Sp_item> viewEntityList, IList<int> batchEditTypeList)
        {
            // Items with an empty Photo count as failures. Each one is deleted through the
            // presenter and taken out of the caller's list, so the list passed in is changed. For
            // example, 10 items of which 3 have no photo give the label 共10条商品，成功7条，失败3条 and at
            // most 7 rows.
            string picPath = string.Empty;
            try
            {
                int totalCount = viewEntityList.Count;
                int succCount = 0;

                List<ComModule.DbEntity.Sp_item> itemList = new List<ComModule.DbEntity.Sp_item>();
                foreach (ComModule.DbEntity.Sp_item item in viewEntityList)
                {
                    if (!string.IsNullOrEmpty(item.Photo))
                    {
                        succCount++;
                    }
                    else
                    {
                        // Failed items are collected here and removed from viewEntityList only
                        // after the loop, since removing from a list during its own foreach throws
                        // InvalidOperationException.
                        PictureHandlePresenter.OnDeleteItem(item.Id);
                        itemList.Add(item);
                    }
                }
                lblInfo.Text = "共" + totalCount + "条商品，成功" + succCount + "条，失败" + (totalCount - succCount) + "条";
                foreach(ComModule.DbEntity.Sp_item item in itemList)
                {
                    viewEntityList.Remove(item);
                }

                // Old rows are removed and disposed one at a time. The --i repeats the same index,
                // because each Remove moves the next row into position i. With 3 rows, i keeps
                // returning to 0 until Count reaches 0.
                if (grdTransDetailResult.RenrafenDataGridView.Rows.Count > 0)
                {
                    DataGridViewRow row = null;
                    for (int i = 0; i < grdTransDetailResult.RenrafenDataGridView.Rows.Count; ++i)
                    {
                        row = grdTransDetailResult.RenrafenDataGridView.Rows[i];
                        grdTransDetailResult.RenrafenDataGridView.Rows.Remove(row);
                        row.Dispose();
                        --i;
                    }
                    grdTransDetailResult.RenrafenDataGridView.Rows.Clear();
                }
                if (viewEntityList == null)
                {
                    return;
                }

                //批量填充数据时，关掉自动列宽调整模式，这样才会快很多
                grdTransDetailResult.RenrafenDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                bool isNeedPicture = true;
                // With 101 items the photo column is hidden and no images are loaded. With 100
                // items it is shown.
                if (viewEntityList.Count > PIC_DISPLAY_NUM)
                {
                    grdTransDetailResult.RenrafenDataGridView.Columns["photo"].Visible = false;
                    isNeedPicture = false;
                }
                else
                {
                    grdTransDetailResult.RenrafenDataGridView.Columns["photo"].Visible = true;
                }

                int rowIndex;
                DataGridViewRow newRow;
                Image picture;
                foreach (ComModule.DbEntity.Sp_item item in viewEntityList)
                {
                    // Items with an id of 0 or less get no row, so the grid can hold fewer rows
                    // than the list.
                    if (item.Id <= 0)
                    {
                        continue;
                    }
                    // Rows.Add() returns the index of the new empty row, which is then filled cell
                    // by cell through column names.
                    rowIndex = grdTransDetailResult.RenrafenDataGridView.Rows.Add();
                    newRow = grdTransDetailResult.RenrafenDataGridView.Rows[rowIndex];

                    newRow.Cells["sysId"].Value = item.Sysid;
                    newRow.Cells["shopId"].Value = item.Shopid;
                    newRow.Cells["itemId"].Value = item.Id;

                    newRow.Cells["itemName"].Value = item.Name;
                    // The link text is left empty when there is no URL, which makes a "view" click
                    // on that row do nothing.
                    newRow.Cells["view"].Value = string.IsNullOrEmpty(item.Showurl) ? "" : "详情";
                    newRow.Cells["showUrl"].Value = item.Showurl;
                    newRow.Cells["code"].Value = item.Code;

                    newRow.Cells["modify"].Value = "编辑";
                    newRow.Cells["delete"].Value = "删除";

                    if (!string.IsNullOrEmpty(item.Photo) && isNeedPicture)
                    {
                        // Photo holds a path relative to the application's startup folder.
                        picPath = Application.StartupPath + '/' + item.Photo;
                        if (File.Exists(picPath))
                        {
                            try
                            {
                                // Image.FromFile keeps the file open until the image is disposed.
                                // Drawing a separate 40x40 Bitmap and then disposing the original
                                // releases the file. A file that cannot be read leaves the cell
                                // empty, because the catch swallows the error.
                                picture = Image.FromFile(picPath);
                                newRow.Cells["photo"].Value = new Bitmap(picture, new Size(40, 40));
                                picture.Dispose();
                            }
                            catch { }
                        }
                    }
                }

                // Fill mode was turned off while rows were added and is turned back on here.
                grdTransDetailResult.RenrafenDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // The grid's own SortRowHeaderIndex runs after the rows change, as DeleteRow also
                // does after a removal.
                this.grdTransDetailResult.RenrafenDataGridView.SortRowHeaderIndex();
                // The loop repeats while any row is still selected, passing the first selected row
                // each time, so the grid ends with no selection.
                while (grdTransDetailResult.RenrafenDataGridView.SelectedRows.Count > 0)
                {
                    grdTransDetailResult.RenrafenDataGridView.ClearSelectRow(grdTransDetailResult.RenrafenDataGridView.SelectedRows[0]);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged only, so the grid may be left partly filled.
                Renrafen.CommonUtil.Log.WriteLog("绑定数据时出现异常", ex);
            }
        }

        /// <summary>
        /// 刷新图片处理结果
        /// </summary>
        /// <param name="viewEntityList">导出结果</param>
        public void RefreshTransDetailResult(IList<ComModule.DbEntity.Sp_item> viewEntityList)
        {
            // Only rows already on the grid are updated. Items without a matching itemId are
            // ignored, and no rows are added or removed.
            if (viewEntityList == null)
            {
                return;
            }
            try
            {
                // An empty grid leaves nothing to match, so the method returns at once.
                if (grdTransDetailResult.RenrafenDataGridView.Rows.Count <= 0 || grdTransDetailResult.RenrafenDataGridView.Columns.Count <= 0)
                {
                    return;
                }

                //取得原来列表中已经有的行
                Dictionary<int, DataGridViewRow> alreadyInRowDict = new Dictionary<int, DataGridViewRow>();
                int itemId = 0;
                foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.Rows)
                {
                    itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                    // The dictionary maps each item id to its row. If two rows carry the same id,
                    // the later row wins.
                    alreadyInRowDict[itemId] = row;
                }

                string tmpPicPath = string.Empty;

                bool isNeedPicture = true;
                // The thumbnail limit here depends on the current row count, not on the size of
                // the incoming list.
                if (grdTransDetailResult.RenrafenDataGridView.Rows.Count > PIC_DISPLAY_NUM)
                {
                    grdTransDetailResult.RenrafenDataGridView.Columns["photo"].Visible = false;
                    isNeedPicture = false;
                }
                else
                {
                    grdTransDetailResult.RenrafenDataGridView.Columns["photo"].Visible = true;
                }
                DataGridViewRow row2;
                Image picture;

                foreach (ComModule.DbEntity.Sp_item item in viewEntityList)
                {
                    // Null items and ids not on the grid are skipped, which keeps the indexer on
                    // the next lines from throwing KeyNotFoundException.
                    if (item == null || !alreadyInRowDict.ContainsKey(item.Id))
                    {
                        continue;
                    }
                    else if (item.Id <= 0)
                    {
                        continue;
                    }
                    row2 = alreadyInRowDict[item.Id];

                    row2.Cells["sysId"].Value = item.Sysid;
                    row2.Cells["shopId"].Value = item.Shopid;
                    row2.Cells["itemId"].Value = item.Id;

                    row2.Cells["itemName"].Value = item.Name;
                    row2.Cells["code"].Value = item.Code;

                    row2.Cells["modify"].Value = "编辑";
                    row2.Cells["delete"].Value = "删除";

                    // Thumbnails are reloaded the same way as in ShowTransDetailResult: a 40x40
                    // copy is drawn, and the source image is disposed to release its file.
                    if (!string.IsNullOrEmpty(item.Photo) && isNeedPicture)
                    {
                        tmpPicPath = Application.StartupPath + '/' + item.Photo;
                        if (File.Exists(tmpPicPath))
                        {
                            try
                            {
                                picture = Image.FromFile(tmpPicPath);
                                row2.Cells["photo"].Value = new Bitmap(picture, new Size(40, 40));
                                picture.Dispose();
                            }
                            catch { }
                        }
                    }
                }
                grdTransDetailResult.RenrafenDataGridView.Columns["modifyInfo"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception ex)
            {
                // Errors are logged and not thrown, so some rows may already be updated when one
                // fails.
                Renrafen.CommonUtil.Log.WriteLog("刷新商品列表时出现异常", ex);
            }
        }

        /// <summary>
        /// 删除商品行
        /// </summary>
        /// <param name="itemId"></param>
        public void DeleteRow(int itemId)
        {
            //循环遍历所有存在的行
            foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.Rows)
            {
                // Only the first row with a matching id is removed. The break is required, because
                // changing Rows while enumerating it invalidates the enumerator.
                if (DataConvert.ToInt(row.Cells["itemId"].Value) == itemId)
                {
                    grdTransDetailResult.RenrafenDataGridView.Rows.Remove(row);
                    row.Dispose();
                    break;
                }
            }
            this.grdTransDetailResult.RenrafenDataGridView.SortRowHeaderIndex();
        }

        /// <summary>
        /// 获取列表所有行数据
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetAllItemIdAndNameList()
        {
            // Keys are item ids as strings, and values are the item names. Every row needs a
            // unique, non-null itemId and a non-null itemName: Dictionary.Add throws on a
            // duplicate key, and ToString throws on a null value.
            IDictionary<string, string> list = new Dictionary<string, string>();

            foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.Rows)
            {
                list.Add(row.Cells["itemId"].Value.ToString(), row.Cells["itemName"].Value.ToString());
            }

            return list;
        }

        /// <summary>
        /// 抓取图片按钮点击
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">不处理</param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Surrounding whitespace is removed before the text is passed to the presenter as the
            // query filter. The double-click refresh after editing passes an empty string instead.
            string toolShowUrl = txtName.Text.TrimStart().TrimEnd();
            PictureHandlePresenter.OnQueryTransferRecords(toolShowUrl);
        }

        /// <summary>
        /// 取得界面上的所有的ItemId列表
        /// </summary>
        /// <param name="itemErrDic">编辑框总填错误的行数据列表</param>
        /// <returns>商品列表</returns>
        private IList<int> GetAllItemIdList(out Dictionary<int, string> itemErrDic)
        {
            // The out dictionary is created empty and nothing in this method adds to it.
            itemErrDic = new Dictionary<int, string>();
            IList<int> itemIdlist = new List<int>();
            int itemId = 0;
            foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.Rows)
            {
                // Ids are collected in grid row order. A cell whose value does not convert yields
                // whatever DataConvert.ToInt returns, and that value is added as well.
                itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                itemIdlist.Add(itemId);
            }
            return itemIdlist;
        }

        /// <summary>
        /// 根据行索引重新刷新界面上itemId关联的数据
        /// </summary>
        /// <param name="rowIndexList">关联的行索引列表</param>
        public void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList)
        {
            // Turns row indexes into item ids, asks the presenter for fresh items keyed by the
            // same row indexes, and then rewrites each row's name and thumbnail.
            Dictionary<int,int> dicIndexItemId=new Dictionary<int,int>();
            if (rowIndexList == null || rowIndexList.Count <= 0)
            {
                return;
            }
            int itemId = 0;
            DataGridViewRow row = null;
            foreach (int rowIndex in rowIndexList)
            {
                itemId = 0;
                // Indexes at or beyond the row count are dropped, as are rows whose id is 0 or
                // less.
                if (rowIndex < grdTransDetailResult.RenrafenDataGridView.Rows.Count)
                {
                    row = grdTransDetailResult.RenrafenDataGridView.Rows[rowIndex];
                    itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                    if (itemId > 0)
                    {
                        dicIndexItemId[rowIndex] = itemId;
                    }
                }
            }
            bool isNeedPicture = true;
            // The photo column's visibility is set before the early return below, so it is updated
            // even when no valid rows were found.
            if (grdTransDetailResult.RenrafenDataGridView.Rows.Count > PIC_DISPLAY_NUM)
            {
                grdTransDetailResult.RenrafenDataGridView.Columns["photo"].Visible = false;
                isNeedPicture = false;
            }
            else
            {
                grdTransDetailResult.RenrafenDataGridView.Columns["photo"].Visible = true;
            }
            if (dicIndexItemId == null || dicIndexItemId.Count <= 0)
            {
                return; 
            }
            int indexView = 0;
            Dictionary<int,ComModule.DbEntity.Sp_item> dicIndexItem=new Dictionary<int,ComModule.DbEntity.Sp_item>();
            // The presenter's result is keyed by row index, and these indexes are used directly on
            // Rows. They must still point at the same rows as when they were collected.
            dicIndexItem = PictureHandlePresenter.GetSpitemByRowIndex(dicIndexItemId);
            if (dicIndexItem != null)
            {
                foreach (KeyValuePair<int, ComModule.DbEntity.Sp_item> pair in dicIndexItem)
                {
                    indexView = pair.Key;
                    row = grdTransDetailResult.RenrafenDataGridView.Rows[indexView];
                    row.Cells["itemName"].Value = pair.Value.Name;
                    if (!string.IsNullOrEmpty(pair.Value.Photo) && isNeedPicture)
                    {
                        string tmpPicPath = Application.StartupPath + '/' + pair.Value.Photo;
                        if (File.Exists(tmpPicPath))
                        {
                            try
                            {
                                // As elsewhere, a 40x40 copy is drawn and the loaded image is
                                // disposed, so the watermarked file stays free for later changes.
                                Image picture = Image.FromFile(tmpPicPath);
                                row.Cells["photo"].Value = new Bitmap(picture, new Size(40, 40));
                                picture.Dispose();
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加水印快捷菜单点击操作
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数为空</param>
        private void 添加水印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The ids and row indexes of the selected rows are built in step, so position n in
            // both lists refers to the same row. Both lists go to OnWaterMark, and this handler
            // refreshes no rows itself.
            List<int> itemIdList = new List<int>();
            List<int> rowIndexList = new List<int>();
            foreach (DataGridViewRow row in this.grdTransDetailResult.RenrafenDataGridView.SelectedRows)
            {
                itemIdList.Add(DataConvert.ToInt(row.Cells["itemId"].Value));
                rowIndexList.Add(row.Index);
            }
            if (itemIdList.Count > 0)
            {
                PictureHandlePresenter.OnWaterMark(itemIdList, rowIndexList);
            }
            else
            {
                XtraMessageBox.Show("请先选中需要为其主图添加水印的商品", "提示信息");
            }
        }

        /// <summary>
        /// 还原水印快捷菜单点击操作
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数为空</param>
        private void 还原水印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> itemIdList = new List<int>();
            List<int> rowIndexList = new List<int>();
            foreach (DataGridViewRow row in this.grdTransDetailResult.RenrafenDataGridView.SelectedRows)
            {
                itemIdList.Add(DataConvert.ToInt(row.Cells["itemId"].Value));
                rowIndexList.Add(row.Index);
            }
            if (itemIdList.Count > 0)
            {
                // The watermark is reverted first. The rows are then refreshed through the row
                // indexes captured above, which shows the restored images. The success message
                // follows without checking any result.
                PictureHandlePresenter.OnRevertWaterMark(itemIdList);
                RefreshViewByWaterMarkByRowIndex(rowIndexList);
                XtraMessageBox.Show("还原水印图片成功", "提示信息");
            }
            else
            {
                XtraMessageBox.Show("请先选中需要还原主图水印的商品", "提示信息");
            }
        }

        /// <summary>
        /// 显示视图
        /// </summary>
        public void ShowView()
        {
            // The host tool view is looked up by CommonData.ToolCode. If none is found, the
            // control is not displayed.
            Renrafen.ToolBox.Tool.ToolViewBase toolView = Renrafen.Tool.ComModule.CommOperate.Common.ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 批量删除商品
        /// </summary>
        /// <param name="sender">触发事件</param>
        /// <param name="e">参数</param>
        private void lnkBatchDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The selected rows become lightweight items carrying only Id and Name.
            IList<ComModule.DbEntity.Sp_item> list=GetSelectedEntityList();
            DialogResult dr=DialogResult.OK;
            if (list == null || list.Count <= 0)
            {
                XtraMessageBox.Show("请先从列表中选中需要删除的商品", "删除提示");
                return;
            }
            dr = XtraMessageBox.Show("您确定需要批量删除选中的商品吗?", "删除提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel)
            {
                return;
            }
            // More than 30 items, for example 31, are deleted under a progress bar through the
            // object[] overload. Up to 30 are deleted directly.
            if (list.Count > 30)
            {
                ExcuteUseProgessBar.Excute("删除选中商品", new ExcuteDelegate(DeleteItems), new object[] { list });
            }
            else
            {
                DeleteItems(list);
            }
            // The rows are removed after the items are deleted. Each DeleteRow call scans the grid
            // again and renumbers the row headers.
            foreach (ComModule.DbEntity.Sp_item item in list)
            {
                DeleteRow(item.Id);
            }
        }

        /// <summary>
        /// 删除项
        /// </summary>
        /// <param name="parms">删除项列表</param>
        /// <returns>无意义</returns>
        private object DeleteItems(params object[] parms)
        {
            // This overload matches ExcuteDelegate. It unpacks the first argument, and if that is
            // not an IList of Sp_item, the as cast yields null and the typed overload returns at
            // once. The return value is always null.
            if (parms != null && parms.Length > 0)
            {
                IList<ComModule.DbEntity.Sp_item> list = parms[0] as IList<ComModule.DbEntity.Sp_item>;
                // Because list is typed as IList<Sp_item>, this call binds to the typed overload
                // below, not back to this method.
                DeleteItems(list);
            }
            return null;
        }

        /// <summary>
        /// 删除项
        /// </summary>
        /// <param name="exportViewEntityList">删除项列表</param>
        private void DeleteItems(IList<ComModule.DbEntity.Sp_item> exportViewEntityList)
        {
            if (exportViewEntityList == null)
            {
                return;
            }
            foreach (ComModule.DbEntity.Sp_item item in exportViewEntityList)
            {
                // Each item is deleted through its own presenter call, in list order.
                PictureHandlePresenter.OnDeleteItem(item.Id);
            }
        }

        /// <summary>
        /// 上一步操作
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            // Going back a step is left entirely to the presenter.
            PictureHandlePresenter.OnBefore();
        }

        /// <summary>
        /// 下一步操作
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Going forward a step is likewise left to the presenter.
            PictureHandlePresenter.OnNext();
        }

        /// <summary>
        /// 获取列表选中数据
        /// </summary>
        /// <returns>选中记录数</returns>
        private IList<ComModule.DbEntity.Sp_item> GetSelectedEntityList()
        {
            // Only Id and Name are copied from each selected row. Every other field of the new
            // Sp_item keeps its default value.
            IList<ComModule.DbEntity.Sp_item> list = new List<ComModule.DbEntity.Sp_item>();
            ComModule.DbEntity.Sp_item exportViewEntity;
            foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.SelectedRows)
            {
                exportViewEntity = new ComModule.DbEntity.Sp_item();
                exportViewEntity.Id = DataConvert.ToInt(row.Cells["itemId"].Value);
                exportViewEntity.Name = DataConvert.ToString(row.Cells["itemName"].Value);
                list.Add(exportViewEntity);
            }
            return list;
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void lnkRestart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The presenter's restart runs only after the user confirms with OK.
            DialogResult dlgResult = XtraMessageBox.Show("重新开始后，会把当前已下载和编辑的商品数据删除，您确定要重新开始吗?", "抓取图片提示", MessageBoxButtons.OKCancel);
            if (dlgResult.Equals(DialogResult.OK))
            {
                PictureHandlePresenter.OnRestart();
            }
        }

        /// <summary>
        /// 尺寸过滤按钮点击
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void tsbPicSizeFilter_Click(object sender, EventArgs e)
        {
            // The size filter takes no arguments from the grid and is run entirely by the
            // presenter.
            PictureHandlePresenter.sizeFilter();
        }

        /// <summary>
        /// 名称过滤按钮点击
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void tsbFilterItem_Click(object sender, EventArgs e)
        {
            // Only the first row's sysId is read. An empty grid, or a first row whose sysId
            // converts to 0, shows a message and stops.
            int sysId = 0;
            //取得列表中第一行的平台
            foreach (DataGridViewRow row in grdTransDetailResult.RenrafenDataGridView.Rows)
            {
                sysId = DataConvert.ToInt(row.Cells["sysId"].Value);
                break;
            }
            if (sysId == 0)
            {
                XtraMessageBox.Show("不存在过滤商品", "提示");
                return;
            }
            // The name filter receives that platform id together with the id and name of every
            // row, built by GetAllItemIdAndNameList.
            PictureHandlePresenter.CapFilter(sysId, GetAllItemIdAndNameList());
        }
    }
}
