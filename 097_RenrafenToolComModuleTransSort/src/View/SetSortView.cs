/*
 * Modal dialog where the user maps each source category to a target category. ShowView fills one
 * grid row per SetSortViewEntity and then opens the dialog. The link columns and the combo column
 * call back into ISetSortPresenter, which updates single rows through ShowSort and ClaerSort. OK
 * gathers source-to-target ids from the grid and hands them to the presenter's OnSave.
 * _targetSysId, stored by ShowView, decides how the set-category link picks a target sort.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.ComModule.TransSort.IView;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Data;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.View
{
    public partial class SetSortView : DevExpress.XtraEditors.XtraForm, ISetSortView
    {
        /// <summary>
        /// Target platform id stored by ShowView and read by CellMouseClick to choose how a sort is
        /// picked.
        /// </summary>
        private int _targetSysId;

        public SetSortView()
        {
            // InitializeComponent must run before InitialColumns, which walks the columns it
            // creates; the icon set after it replaces the one loaded from resources.
            InitializeComponent();
            this.InitialColumns();
            
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 只有转换后的类目名称列可修改，其他都只读
        /// </summary>
        private void InitialColumns()
        {
            // The grid as a whole is opened for editing, and every other column is then locked one
            // by one.
            this.grdSortRelList.ReadOnly = false;
            foreach (DataGridViewColumn column in this.grdSortRelList.Columns)
            {
                if (column.Name != this.sortName2.Name)
                {
                    column.ReadOnly = true;
                }                
            }
        }

        #region ISetSortView 成员

        public ISetSortPresenter Presenter { get; set; }
        /// <summary>
        /// 类目设置对应关系实体列表
        /// </summary>
        /// <param name="setSortViewEntityList"></param>
        /// <param name="targetSysId"></param>
        public void ShowView(IList<SetSortViewEntity> setSortViewEntityList, int targetSysId)
        {
            // The id is stored before the empty check, so clicks use the latest target platform
            // even when no rows are loaded.
            _targetSysId = targetSysId;
            // The dialog opens from the finally block, so a null or empty list still shows it,
            // with the grid left as it was.
            try
            {
                if (setSortViewEntityList == null || setSortViewEntityList.Count <= 0)
                {
                    return;
                }
                // Rows are rebuilt from scratch on each call.
                this.grdSortRelList.Rows.Clear();
                int rowIndex = 0;
                DataGridViewRow row = null;
                DataGridViewComboBoxCell sortCell = null;
                foreach (SetSortViewEntity entity in setSortViewEntityList)
                {
                    rowIndex = this.grdSortRelList.Rows.Add();
                    row = this.grdSortRelList.Rows[rowIndex];
                    row.Cells[sortId1.Name].Value = entity.SortId1;
                    row.Cells[sysName1.Name].Value = entity.SysName1;
                    row.Cells[sortPath1.Name].Value = entity.SortPath1;
                    row.Cells[sortName1.Name].Value = entity.SortName1;
                    row.Cells[sysName2.Name].Value = entity.SysName2;
                    row.Cells[sortPath2.Name].Value = entity.SortPath2;
                    // The combo's options come from each entity's own table, so different rows can
                    // list different sorts.
                    sortCell = row.Cells[sortName2.Name] as DataGridViewComboBoxCell;
                    if (entity.DtSysSort != null && entity.DtSysSort.Rows.Count > 0)
                    {
                        sortCell.DataSource = entity.DtSysSort;
                        sortCell.DisplayMember = "Name";
                        sortCell.ValueMember = "Id";
                        // A saved target id of 0 or below leaves the combo unselected.
                        if (entity.SortId2 > 0)
                        {
                            sortCell.Value = entity.SortId2.ToString();
                        }
                    }

                    row.Cells[operate.Name].Value = "设置";
                    row.Cells[clearSort.Name].Value = "清除";
                }
                grdSortRelList.SortRowHeaderIndex();
            }
            finally
            {
                this.ShowDialog();
            }
        }

        /// <summary>
        /// Called after a sort is chosen: sets the row's path cell, makes sure the sort is an
        /// option of the row's combo, then selects it.
        /// </summary>
        public void ShowSort(Sys_sysSort sysSort, int rowIndex)
        {
            if (sysSort == null)
            {
                return;
            }
            // A row index past the last row is ignored; with 3 rows, index 3 returns here.
            if (this.grdSortRelList.Rows.Count < rowIndex + 1)
            {
                return;
            }
            DataGridViewRow row = this.grdSortRelList.Rows[rowIndex];
            if (row==null)
            {
                return;
            }
            row.Cells[sortPath2.Name].Value = sysSort.Path;
            //行的类目2是ComboBoxCell,获取值加到表格数据源中
            DataGridViewComboBoxCell rowCell = row.Cells[sortName2.Name] as DataGridViewComboBoxCell;
            DataTable dtSysSort = rowCell.DataSource as DataTable;
            // When the cell has no table, or an empty one, a new table with Name and Id columns is
            // built.
            if (dtSysSort == null || dtSysSort.Rows.Count<=0)
            {
                dtSysSort = new DataTable();
                dtSysSort.Columns.Add(new DataColumn("Name"));
                dtSysSort.Columns.Add(new DataColumn("Id"));
            }
            // The Id filter keeps options unique; a new sort goes in at the top, so choosing Id 42
            // twice adds only one option.
            if (dtSysSort.Select("Id='" + sysSort.Id + "'").Length <= 0)
            {
                DataRow addRow = dtSysSort.NewRow();
                addRow["Name"] = sysSort.Name;
                addRow["Id"] = sysSort.Id;
                dtSysSort.Rows.InsertAt(addRow, 0);
            }
            rowCell.DataSource = dtSysSort;
            rowCell.DisplayMember = "Name";
            rowCell.ValueMember = "Id";

            // Only a positive Id is selected.
            if (sysSort != null && sysSort.Id > 0)
            {
                rowCell.Value = sysSort.Id.ToString();
            }
        }

        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// The set-category link asks for a sort id and the clear link asks the presenter to clear
        /// the row; clicks on headers, where an index is -1, are ignored.
        /// </summary>
        private void grdSortRelList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            if (this.grdSortRelList.Columns[e.ColumnIndex].Name.Equals(operate.Name))
            {
                int sortId = 0;
                int shopId = 0;
                //如果目标平台是QQ
                if (_targetSysId==8)
                {
                    // GetShopId is only called when _targetSysId is 8.
                    shopId = this.Presenter.GetShopId();
                }
                // With _targetSysId 8 and a shop id above 0 the presenter's GetSortId picks the
                // sort; every other case, including 8 with shop id 0, falls back to
                // ProductData.SelectPrdSort for the target platform.
                if (_targetSysId == 8 && shopId > 0)
                {
                    sortId = this.Presenter.GetSortId(shopId);
                }
                else
                {
                    sortId = ToolServer.ProductData.SelectPrdSort(_targetSysId);
                }
                // The chosen id, whatever its value, goes to OnSelSort together with the clicked
                // row index.
                this.Presenter.OnSelSort(sortId, e.RowIndex);
            }
            else if (this.grdSortRelList.Columns[e.ColumnIndex].Name.Equals(clearSort.Name))
            {
                this.Presenter.OnClear(e.RowIndex);
            }
        }

        private void grdSortRelList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // An edit of the combo sends the selected Id, converted to int, down the same
            // OnSelSort path as the link.
            if (this.grdSortRelList.Columns[e.ColumnIndex].Name.Equals(sortName2.Name))
            {
                int sortId = DataConvert.ToInt(this.grdSortRelList.Rows[e.RowIndex].Cells[sortName2.Name].Value);
                this.Presenter.OnSelSort(sortId, e.RowIndex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Maps each row's source sort id to its chosen target id for every row whose target is
            // above 0.
            Dictionary<int, int> dicSortId1AndSortId2 = new Dictionary<int, int>();
            int sortId1 = 0;
            int sortId2 = 0;
            bool hasPrompt = false;
            foreach (DataGridViewRow row in this.grdSortRelList.Rows)
            {
                sortId2 = DataConvert.ToInt(row.Cells["sortName2"].Value);
                // The prompt appears at most once, at the first row without a target; Cancel
                // returns without saving, OK carries on and such rows are left out of the map.
                if (sortId2 <= 0 && !hasPrompt)
                {
                    DialogResult dialog = XtraMessageBox.Show("还有类目没有设置成功，是否继续操作？" + Environment.NewLine + "点击确定，继续操作；点击取消，返回设置。", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    hasPrompt = true;
                    if (dialog == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                if (sortId2 > 0)
                {
                    sortId1 = DataConvert.ToInt(row.Cells["sortId1"].Value);
                    // The indexer lets a later row with the same source id overwrite an earlier
                    // one instead of throwing.
                    dicSortId1AndSortId2[sortId1] = sortId2;
                }
            }
            // The map, which may be empty, goes to the presenter; this handler does not close the
            // dialog itself.
            this.Presenter.OnSave(dicSortId1AndSortId2);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion


        #region ISetSortView 成员


        /// <summary>
        /// Clears one row's path and combo selection; the combo's option table stays, so a cleared
        /// sort can be picked again.
        /// </summary>
        public void ClaerSort(int rowIndex)
        {
            // A row index past the last row is ignored, as in ShowSort.
            if (this.grdSortRelList.Rows.Count < rowIndex + 1)
            {
                return;
            }
            DataGridViewRow row = this.grdSortRelList.Rows[rowIndex];
            if (row == null)
            {
                return;
            }
            row.Cells[sortPath2.Name].Value = null;
            //行的类目2是ComboBoxCell,获取值加到表格数据源中
            DataGridViewComboBoxCell rowCell = row.Cells[sortName2.Name] as DataGridViewComboBoxCell;
            rowCell.Value = null;
        }
        #endregion
    }
}
