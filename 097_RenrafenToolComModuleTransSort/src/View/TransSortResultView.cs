/*
 * Shows a product list after category conversion in an editable grid, where each row's "AfterName"
 * combo box holds the target category. A presenter supplied through the Presenter property fills
 * and refreshes the grid through ShowTransSortResult, RefreshTransSortReulst and DeleteRow. User
 * actions go back to that presenter: editing, double-clicking, link clicks and the batch buttons
 * call OnAssignSort, OnBatchAssignSort or OnDeleteItem. Rows are keyed by the hidden "ItemId"
 * cell, so every lookup and every presenter call depends on that column, set up in InitialColumns.
 * Presenter must be assigned before any handler fires.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.ComModule.TransSort.IView;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransSort.View
{
    /// <summary>
    /// 文件名称：TransSortResultView.cs
    /// 摘    要：根据条件显示转换主分类后的商品
    /// 当前版本：V1.0.0.0
    /// 完成日期：2012年5月9日
    /// </summary>
    internal partial class TransSortResultView : XtraUserControl, ITransSortResultView
    {
        
        /// <summary>
        /// InitializeComponent must run first because InitialColumns and the handler wiring below
        /// both use the grid it creates.
        /// </summary>
        public TransSortResultView()
        {
            InitializeComponent();
            InitialColumns();
            (grdTransSortResult.RenrafenDataGridView).CellMouseClick += new DataGridViewCellMouseEventHandler(RenrafenDataGridView_CellMouseClick);
            (grdTransSortResult.RenrafenDataGridView).CellEndEdit += new DataGridViewCellEventHandler(RenrafenDataGridView_CellEndEdit);
            (grdTransSortResult.RenrafenDataGridView).CellDoubleClick += new DataGridViewCellEventHandler(
                RenrafenDataGridView_CellDoubleClick);
            (grdTransSortResult.RenrafenDataGridView).ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(
                RenrafenDataGridView_ColumnHeaderMouseClick);

        }

       
        /// <summary>
        /// Sorts rows only when the "AfterName" header is clicked; that column is Programmatic, so
        /// the grid does not sort it by itself.
        /// </summary>
        private void RenrafenDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative column index means the click was not on a real column header.
            if (e.ColumnIndex < 0)
            {
                return;
            }
            if ((grdTransSortResult.RenrafenDataGridView).Columns[e.ColumnIndex].Name.Equals("AfterName"))
            {
                DataGridViewColumn transAfterNameColumn = (grdTransSortResult.RenrafenDataGridView).Columns[e.ColumnIndex];
                // Toggles the glyph: anything other than Ascending, including the initial None,
                // becomes Ascending, so the first click sorts ascending and later clicks
                // alternate.
                if (transAfterNameColumn.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                {
                    transAfterNameColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                else
                {
                    transAfterNameColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                // The single-argument Sort overload takes an IComparer, so SortAfterName orders
                // whole rows in the direction just shown on the header.
                SortAfterName sortAfterName = new SortAfterName(transAfterNameColumn.HeaderCell.SortGlyphDirection);
                (grdTransSortResult.RenrafenDataGridView).Sort(sortAfterName);
            }
        }

        /// <summary>
        /// Double-clicking a data row asks the presenter for a category for that row's item alone;
        /// header double-clicks (row index below zero) are ignored.
        /// </summary>
        void RenrafenDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // The double-clicked row's item gets the chosen category, and that row's combo box
            // shows it.
            IList<int> itemIds = new List<int> { DataConvert.ToInt(grdTransSortResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["ItemId"].Value) };
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            // A null result leaves the row unchanged.
            Sys_sysSort sysSort = Presenter.OnBatchAssignSort(itemIds);
            if (sysSort != null)
            {
                 IList<Sys_sysSort> list = new List<Sys_sysSort>();
                list.Add(sysSort);
               // The combo cell's list is replaced by a one-element list holding the returned
               // category, so the value set next is one of the cell's own items.
               DataGridViewComboBoxCell cboAfterName = (DataGridViewComboBoxCell)grdTransSortResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["AfterName"];
                cboAfterName.DataSource = list;
                cboAfterName.ValueMember = "id";
                cboAfterName.DisplayMember = "name";
                if (list.Count > 0  && list[0] != null)
                {
                    cboAfterName.Value = list[0].Id;
                }

            }
        }

        /// <summary>
        /// Editing any cell other than a data row's "AfterName" combo does nothing here.
        /// </summary>
        void RenrafenDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            if (grdTransSortResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name.Equals("AfterName"))
            {
                int itemId = DataConvert.ToInt(grdTransSortResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["ItemId"].Value);
                int sysSortId = DataConvert.ToInt(grdTransSortResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["AfterName"].Value);
                // A converted value of zero is treated as no category chosen, so the presenter is
                // not called.
                if (sysSortId != 0)
                {
                    Presenter.OnAssignSort(itemId, sysSortId);
                }
            }
        }

       


        /// <summary>
        /// Dispatches on the clicked column: "OperateName" assigns a category to one row, "Delete"
        /// removes one item and "SourceItemShowUrl" opens the source link; other columns and header
        /// clicks do nothing.
        /// </summary>
        void RenrafenDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Same flow as the double-click handler, but it is started from the operate link in
            // this row.
            if (grdTransSortResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name.Equals("OperateName"))
            {
                int itemId = DataConvert.ToInt(grdTransSortResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["ItemId"].Value);
                IList<int> itemIds = new List<int> { itemId };
                // The presenter receives the clicked row's item id, and that row's combo box shows
                // the result.
                Sys_sysSort sysSort = Presenter.OnBatchAssignSort(itemIds);
                if (sysSort != null)
                {
                    IList<Sys_sysSort> list = new List<Sys_sysSort>();
                    list.Add(sysSort);
                    DataGridViewComboBoxCell cboAfterName = (DataGridViewComboBoxCell)grdTransSortResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["AfterName"];
                    cboAfterName.DataSource = list;
                    cboAfterName.ValueMember = "id";
                    cboAfterName.DisplayMember = "name";
                    if (list.Count > 0 && list[0] != null)
                    {
                        cboAfterName.Value = list[0].Id;
                    }
                }
            }
            else if (grdTransSortResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name.Equals("Delete"))
            {
                int rowCount = grdTransSortResult.RenrafenDataGridView.Rows.Count;
                // The grid must keep at least one row, so with one row or fewer the delete is
                // refused before any confirmation is asked.
                if (rowCount <= 1)
                {
                    XtraMessageBox.Show("请至少保留一条数据！", "提示信息", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }
                    DialogResult dr = XtraMessageBox.Show("确认删除选中商品吗?", "删除确认", MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK)
                    {
                        DataGridViewRow row = grdTransSortResult.RenrafenDataGridView.Rows[e.RowIndex];
                        // Only the item id goes to the presenter; this handler does not remove the
                        // row itself.
                        int itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                        Presenter.OnDeleteItem(itemId);
                        // Renumbers the row headers after the deletion so the numbering has no
                        // gaps.
                        grdTransSortResult.RenrafenDataGridView.SortRowHeaderIndex();
                    }
                
            }
            else if (grdTransSortResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name.Equals("SourceItemShowUrl"))
            {
                // The URL is read from the cell's Tag, which UpdateRow fills; the cell's Value
                // only holds the link text.
                string ItemShowUrl = grdTransSortResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["SourceItemShowUrl"].Tag.ToString();
                if (!string.IsNullOrEmpty(ItemShowUrl))
                {
                    UrlUtil.OpenUrlUseDefaultBrowser(ItemShowUrl);
                }
            }
           
        }

        #region ITransSortResultView 成员

        /// <summary>
        /// 属性依赖倒置 控制器对象
        /// </summary>
        public ITransSortResultPresenter Presenter { get; set; }

        /// <summary>
        /// 初始化列配置
        /// </summary>
        private void InitialColumns()
        {
            (grdTransSortResult.RenrafenDataGridView).Columns.Clear();
            // Columns are cleared first, so calling this again does not duplicate them.
            grdTransSortResult.RenrafenDataGridView.AddCheckBoxColumn();


            (grdTransSortResult.RenrafenDataGridView).Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "ItemId",
                HeaderText = "商品id",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            (grdTransSortResult.RenrafenDataGridView).Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "ItemName",
                HeaderText = "商品名称",
                FillWeight = 55f,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                SortMode = DataGridViewColumnSortMode.Automatic,
            });
            (grdTransSortResult.RenrafenDataGridView).Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "SourceItemShowUrl",
                HeaderText = "",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            (grdTransSortResult.RenrafenDataGridView).Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "BeforeName",
                HeaderText = "转换前",
                FillWeight = 13f,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic
            });

            (grdTransSortResult.RenrafenDataGridView).Columns.Add(new DataGridViewComboBoxColumn()
            {
                Name = "AfterName",
                HeaderText = "转换后",
                FillWeight = 12f,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                SortMode = DataGridViewColumnSortMode.Programmatic
            });

            (grdTransSortResult.RenrafenDataGridView).Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "OperateName",
                HeaderText = "",
                FillWeight = 8f,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            (grdTransSortResult.RenrafenDataGridView).Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "Delete",
                HeaderText = "",
                Width =50,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            // Set once the columns are in the grid: Mono's DataGridViewLinkColumn.LinkBehavior fails before.
            ((DataGridViewLinkColumn)(grdTransSortResult.RenrafenDataGridView).Columns["OperateName"]).LinkBehavior = LinkBehavior.NeverUnderline;
            ((DataGridViewLinkColumn)(grdTransSortResult.RenrafenDataGridView).Columns["Delete"]).LinkBehavior = LinkBehavior.NeverUnderline;
            (grdTransSortResult.RenrafenDataGridView).ReadOnly = false;
            // Every column except "AfterName" is made read-only, so the category combo is the only
            // cell the user can edit.
            foreach (DataGridViewColumn column in (grdTransSortResult.RenrafenDataGridView).Columns)
            {
                if (column.Name != "AfterName")
                {
                    column.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// 显示转换结果
        /// </summary>
        /// <param name="itemSorts"></param>
        public void ShowTransSortResult(IList<AssignSortItemViewEntity> itemSorts)
        {
            // Existing rows are removed and disposed one by one before the final Clear.
            if ((grdTransSortResult.RenrafenDataGridView).Rows.Count > 0)
            {
                DataGridViewRow row;
                // The iterator "i--, i++" leaves i unchanged, and each removal shifts the next row
                // down to index i; each pass therefore removes index 0 until Rows.Count reaches
                // zero.
                for (int i = 0; i < (grdTransSortResult.RenrafenDataGridView).Rows.Count; i--, i++)
                {
                    row = (grdTransSortResult.RenrafenDataGridView).Rows[i];

                    (grdTransSortResult.RenrafenDataGridView).Rows.Remove(row);

                    row.Dispose();
                }
                (grdTransSortResult.RenrafenDataGridView).Rows.Clear();
            }
            (grdTransSortResult.RenrafenDataGridView).AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            foreach (AssignSortItemViewEntity item in itemSorts)
            {
                // As soon as one item has an empty source URL, the whole link column is hidden,
                // and this method never makes it visible again.
                if (string.IsNullOrEmpty(item.SourceItemShowUrl) && grdTransSortResult.RenrafenDataGridView.Columns.Contains("SourceItemShowUrl") && grdTransSortResult.RenrafenDataGridView.Columns["SourceItemShowUrl"].Visible)
                {
                    grdTransSortResult.RenrafenDataGridView.Columns["SourceItemShowUrl"].Visible = false;
                }
                int itemRowIndex = (grdTransSortResult.RenrafenDataGridView).Rows.Add();
                DataGridViewRow itemRow = (grdTransSortResult.RenrafenDataGridView).Rows[itemRowIndex];
                UpdateRow(item,itemRow);
            }
            (grdTransSortResult.RenrafenDataGridView).AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Auto-sizing is switched off while rows are added and set back to Fill afterwards,
            // and only then are the row headers renumbered.
            grdTransSortResult.RenrafenDataGridView.SortRowHeaderIndex();
        }

        /// <summary>
        /// Writes one view entity into a row and sets the row colour by how many candidate
        /// categories exist: none gives Moccasin and an unbound combo, one is preselected, and
        /// several leave the combo empty with an AntiqueWhite row.
        /// </summary>
        private void UpdateRow(AssignSortItemViewEntity item, DataGridViewRow row)
        {
            DataGridViewComboBoxCell cboAfterName =   (DataGridViewComboBoxCell)  row.Cells["AfterName"]; 
            row.Cells["ItemId"].Value = item.ItemId;
            row.Cells["ItemName"].Value = item.ItemName;
            row.Cells["BeforeName"].Value = item.BeforeSortName;
            row.Cells["OperateName"].Value = item.OperateName;
            row.Cells["Delete"].Value = item.Delete;
            row.Cells["SourceItemShowUrl"].Value = "详情";
            row.Cells["SourceItemShowUrl"].Tag = item.SourceItemShowUrl;
            row.Cells["SourceItemShowUrl"].ToolTipText = "查看源商品详情";

            // With no candidate categories, the method returns before binding the combo, so the
            // row keeps an empty "AfterName" and stands out in Moccasin.
            if ( item.OptionalSorts == null ||  item.OptionalSorts.Count == 0)
            {
                cboAfterName = null;
                row.DefaultCellStyle.BackColor = Color.Moccasin;
                return;
            }
                cboAfterName.DataSource = item.OptionalSorts;
                cboAfterName.ValueMember = "Value";
                cboAfterName.DisplayMember = "Name";

            // For example, OptionalSorts with one entry whose Value is 7 selects 7 in the combo;
            // with three entries nothing is selected and the user must choose.
            if (item.OptionalSorts.Count == 1)
            {
                cboAfterName.Value = item.OptionalSorts[0].Value;
            }
            else
            {
                cboAfterName.Value = null;
                row.DefaultCellStyle.BackColor = Color.AntiqueWhite;
            }
        }

        /// <summary>
        /// 由优选分类列表获取目标类目下拉列表数据源
        /// </summary>
        /// <param name="OptionalSorts"></param>
        /// <returns></returns>
        private DataTable GetDataSourceForTargetSort(IList<Bean> OptionalSorts)
        {
            // Builds a two-column Name/Value table with one row per Bean; null or empty input
            // gives null instead of an empty table.
            if (OptionalSorts == null || OptionalSorts.Count <= 0)
            {
                return null;
            }
            DataTable dt = new DataTable();
            dt.Columns.AddRange(new DataColumn[] { new DataColumn("Name"), 
                            new DataColumn("Value")});
            DataRow dr = null;
            foreach (Bean value in OptionalSorts)
            {
                dr = dt.NewRow();
                dr["Name"] = value.Name;
                dr["Value"] = value.Value;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 刷新转换结果
        /// </summary>
        /// <param name="itemSorts"></param>
        public void RefreshTransSortReulst(IList<AssignSortItemViewEntity> itemSorts)
        {
            // For every entity, scans all rows and rewrites each row whose item id matches, so the
            // cost grows with entities times rows.
            foreach (AssignSortItemViewEntity item in itemSorts)
            {
                foreach (DataGridViewRow row in (grdTransSortResult.RenrafenDataGridView).Rows)
                {
                    if (DataConvert.ToInt(row.Cells["itemId"].Value) == item.ItemId)
                    {
                       UpdateRow(item,row);
                    }
                }
            }

        }

        /// <summary>
        /// Removes only the first row with the given item id; the break also stops the foreach
        /// before it goes on over the collection it just changed.
        /// </summary>
        public void DeleteRow(int itemId)
        {
            foreach (DataGridViewRow row in (grdTransSortResult.RenrafenDataGridView).Rows)
            {
                if (DataConvert.ToInt(row.Cells["itemId"].Value) == itemId)
                {
                    (grdTransSortResult.RenrafenDataGridView).Rows.Remove(row);
                    break;
                }
              
            }
        }

        /// <summary>
        /// Returns the grid's RowCount as-is, with no filtering.
        /// </summary>
        public int GetCount()
        {
            return grdTransSortResult.RenrafenDataGridView.RowCount;
        }

        /// <summary>
        /// 转换商品列表后,检查是否有商品转换前类目在转换后类目列表都不存在，
        /// 判断规则 检测商品列表中类目为0的个数，如果存在，弹出转换/添加类目窗口
        /// </summary>
        public void CheckTransSortResult()
        {
            // Looks for any row whose "AfterName" value converts to zero or less, meaning no
            // category has been set, and stops at the first one found.
            bool isNull = false;
            foreach (DataGridViewRow row in (grdTransSortResult.RenrafenDataGridView).Rows)
            {
                if (DataConvert.ToInt(row.Cells["AfterName"].Value) <= 0)
                {
                    isNull = true;
                    break;
                }
            }
            if (isNull)
            {
                ShowSetSortView();
            }
        }

        /// <summary>
        /// 显示 转换/添加类目窗体
        /// </summary>
        private void ShowSetSortView()
        {
            // The set-sort presenter gets this view's tool code and presenter before its view is
            // shown, so it can work with the same conversion result.
            ISetSortPresenter setSortPresenter = ObjectGetter.GetPresenter<ISetSortPresenter>();
            setSortPresenter.ToolCode = Presenter.ToolCode;
            setSortPresenter.TransSortResultPresenter = Presenter;
           setSortPresenter.ShowView();
        }

        #endregion


        /// <summary>
        /// Asks the presenter once for a category for all checked items, then binds that category
        /// into the combo of every checked row.
        /// </summary>
        private void BatchTransSortBtn_Click(object sender, EventArgs e)
        {
            IList<int> itemIds = GetSelectedItemIds();
            if (itemIds == null || itemIds.Count == 0)
            {
                XtraMessageBox.Show("请选择商品！");
                return;
            }
            Sys_sysSort sysSort = Presenter.OnBatchAssignSort(itemIds);
            if (sysSort != null)
            {
                IList<Sys_sysSort> list = new List<Sys_sysSort>();
                list.Add(sysSort);
                DataGridViewComboBoxCell cboAfterName ;
                foreach (DataGridViewRow item in grdTransSortResult.RenrafenDataGridView.Rows)
                {
                    // Rows are picked again by their checkbox state rather than by the ids already
                    // collected, so the combo updates follow the same checked rows.
                    if (DataConvert.ToBoolean(item.Cells["checkBox"].Value))
                    {
                        cboAfterName = (DataGridViewComboBoxCell) item.Cells["AfterName"];
                        cboAfterName.DataSource = list;
                        cboAfterName.ValueMember = "id";
                        cboAfterName.DisplayMember = "name";
                        if (list.Count > 0 && list[0] != null)
                        {
                            cboAfterName.Value = list[0].Id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the "ItemId" of every checked row in grid order; if nothing is checked, the
        /// list is empty, never null.
        /// </summary>
        private IList<int> GetSelectedItemIds()
        {
            IList<int> list=new List<int>();
            int itemId;
            foreach (DataGridViewRow item in grdTransSortResult.RenrafenDataGridView.Rows)
            {
                if (DataConvert.ToBoolean(item.Cells["checkBox"].Value))
                {
                    itemId =DataConvert.ToInt(item.Cells["ItemId"].Value);
                    list.Add(itemId);
                }
            }
            return list;
        }

        /// <summary>
        /// Collects the row indexes of checked rows and counts unchecked ones, then asks for
        /// confirmation before deleting.
        /// </summary>
        private void btnBatchDelete_Click(object sender, EventArgs e)
        {
            List<int> selectItemList = new List<int>();
            int noSelect = 0;
            foreach (DataGridViewRow item in grdTransSortResult.RenrafenDataGridView.Rows)
            {
                // Example: with 5 rows and 2 checked, noSelect is 3 and selectItemList holds the
                // two indexes.
                if (!DataConvert.ToBoolean(item.Cells["checkBox"].Value))
                {
                    noSelect++;
                }
                else
                {
                    selectItemList.Add(item.Index);
                }
            }

            // With every row checked, or with an empty grid, noSelect is 0, so the delete is
            // refused so that at least one row is kept.
            if (noSelect <= 0)
            {
                XtraMessageBox.Show("请至少保留一条数据！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (selectItemList.Count <= 0)
            {
                XtraMessageBox.Show("请先选择您要删除的数据！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult dr = XtraMessageBox.Show("确认删除选中商品吗?", "删除确认", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.OK)
            {
                string command = "批量删除商品";
                // The deletion runs through ExcuteUseProgessBar under this label, with the index
                // list as its only argument.
                ExcuteUseProgessBar.Excute(command, new ExcuteDelegate(BatchDelete), new object[] { selectItemList });
            }
        }

        /// <summary>
        /// The first argument is the list of row indexes built by btnBatchDelete_Click.
        /// </summary>
        private object BatchDelete(params object[] parms)
        {
            List<int> selectItemRowIndex = parms[0] as List<int>;
            // Processing from the highest index down means that, if a deletion removes its row,
            // the indexes still waiting are not shifted.
            selectItemRowIndex.Reverse();
            DataGridViewRow row;
            int itemId;
            foreach (int rowIndex in selectItemRowIndex)
            {
                row = grdTransSortResult.RenrafenDataGridView.Rows[rowIndex];
                itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                Presenter.OnDeleteItem(itemId);
            }
           // Row headers are renumbered once, after all deletions have been requested.
           grdTransSortResult.RenrafenDataGridView.SortRowHeaderIndex();
             return true;
        }

        /// <summary>
        /// Checking the box calls ShowTransSortResultByIsNoTransEnd on the presenter, matching the
        /// box's label about showing only unfinished items; unchecking calls ShowTransSortResult.
        /// </summary>
        private void cbIsTransEnd_CheckedChanged(object sender, EventArgs e)
        {
            if (cbIsTransEnd.Checked)
            {
                Presenter.ShowTransSortResultByIsNoTransEnd();
            }
            else
            {
                Presenter.ShowTransSortResult();
            }
        }
    }
}
