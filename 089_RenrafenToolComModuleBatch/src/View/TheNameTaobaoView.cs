/*
 * Shows a modal dialog that lists batch items with a proposed new name for each, lets the user
 * change a row's name by hand, ask the presenter to regenerate names for the selected rows, and
 * then submit every row. The constructor builds the grid columns and hooks the cell click handler.
 * The caller sets TheNameTaobaoPresenter, calls IntialView with the items, an id list and a sys
 * id, and then calls ShowView. Rows are keyed by the hidden itemId cell, and the editName cell
 * holds the value that saving reads. The presenter must be set before Reset or Save is clicked,
 * because both call it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 自动改名Dialog
    /// </summary>
    public partial class TheNameTaobaoView : DevExpress.XtraEditors.XtraForm, ITheNameTaobaoView, IViewBase
    {
        /// <summary>
        /// Stored by IntialView and passed unchanged to SaveChange; it stays 0 if IntialView
        /// returns early on null input.
        /// </summary>
        private int _sysId;
        /// <summary>
        /// 商品列表
        /// </summary>
        private List<int> _itemListId;
        /// <summary>
        /// 设置自动改名Presenter
        /// </summary>
        public ITheNameTaobaoPresenter TheNameTaobaoPresenter { get; set; }

        /// <summary>
        /// 默认构造
        /// </summary>
        public TheNameTaobaoView()
        {
            // InitializeComponent must run first, because InitializeColumns works on dgvItems,
            // which the designer code creates.
            InitializeComponent();
            InitializeColumns();
        }
        #region Private functions

        /// <summary>
        /// 初始化列信息
        /// </summary>
        void InitializeColumns()
        {
            // The check box column is added ahead of the text columns. The other methods read
            // cells by these column names, so renaming a column breaks UpdateView, ResetGridView,
            // GetSelectedList and btnSave_Click.
            this.dgvItems.RenrafenDataGridView.Columns.Clear();
            this.dgvItems.RenrafenDataGridView.AddCheckBoxColumn();
            // Hidden, but it carries the key used to match rows and to build the saved entities.
            this.dgvItems.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "itemId",
                HeaderText = "商品Id",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            this.dgvItems.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "itemName",
                Width = 320,
                HeaderText = "商品名称",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // Filled by UpdateView but hidden, so only itemName and editName show text values.
            this.dgvItems.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "currentName",
                Width = 220,
                HeaderText = "当前值",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            this.dgvItems.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "editName",
                Width = 320,
                HeaderText = "修改后值",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // Its "编辑" text is written per row by UpdateView. Clicks are handled through
            // CellMouseDown, so a left press anywhere in the cell opens the editor, not only a
            // press on the link text.
            this.dgvItems.RenrafenDataGridView.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "edit",
                HeaderText = "编辑",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // Subscribed once, from the constructor. Calling InitializeColumns a second time would
            // attach a second handler and open the editor twice per click.
            this.dgvItems.RenrafenDataGridView.CellMouseDown += RenrafenDataGridView_CellMouseDown;
        }

        void RenrafenDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header presses give a negative index, and returning here avoids indexing Columns[-1]
            // or Rows[-1].
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)//是否左键点击  
            {
                if (this.dgvItems.RenrafenDataGridView.Columns[e.ColumnIndex].Name == "edit")
                {
                    DataGridViewRow dgvr = this.dgvItems.RenrafenDataGridView.Rows[e.RowIndex];
                    int itemId = DataConvert.ToInt(dgvr.Cells["itemId"].Value);
                    string itemName = DataConvert.ToString(dgvr.Cells["itemName"].Value);
                    string editName = DataConvert.ToString(dgvr.Cells["editName"].Value);
                    EditNameView editNameView = new EditNameView(itemName, editName);
                    DialogResult dr = editNameView.ShowDialog();
                    // Cancel, or an empty or null name, leaves the cell unchanged, so a row cannot
                    // be blanked through this editor.
                    if (dr == DialogResult.OK && !string.IsNullOrEmpty(editNameView.EditName))
                    {
                        editName = editNameView.EditName;
                        dgvr.Cells["editName"].Value = editName;
                    }
                }
            }
        }
        #endregion

        #region ITheNameTaobaoView 成员
        /// <summary>
        /// Blocks until the form closes. The result is OK only when btnSave_Click has finished a
        /// save; Cancel and CloseView end with a different result.
        /// </summary>
        public DialogResult ShowView()
        {
            return this.ShowDialog();
        }
        /// <summary>
        /// 初始化窗体
        /// </summary>
        /// <param name="itemViews"></param>
        public void IntialView(IList<BatchItemViewEntity> itemViews, List<int> itemListId,int sysId)
        {
            // Either null aborts before any state changes, leaving the grid empty and _sysId at 0.
            if (itemViews == null || itemListId == null)
            {
                return;
            }
            this._sysId = sysId;
            this._itemListId = itemListId;
            this.Icon = ToolServer.ToolBoxIcon;
            // Counts itemViews; for example, 5 items give "您当前批量修改5个商品".
            this.lblNumsMessage.Text = "您当前批量修改" + itemViews.Count + "个商品";
            UpdateView(itemViews);
        }
        /// <summary>
        /// 重置界面值
        /// </summary>
        public void ResetChange()
        {
        }
        /// <summary>
        /// 更新商品列表
        /// </summary>
        /// <param name="items"></param>
        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            if (items == null)
            {
                return;
            }
            // Clearing first makes this a full replace; for example, a call with 3 items after a
            // call with 5 leaves 3 rows.
            this.dgvItems.RenrafenDataGridView.Rows.Clear();
            int rowIndex;
            foreach (BatchItemViewEntity item in items)
            {
                // Rows.Add returns the new row's index, and its cells are then filled by column
                // name.
                rowIndex = this.dgvItems.RenrafenDataGridView.Rows.Add();
                this.dgvItems.RenrafenDataGridView.Rows[rowIndex].Cells["itemId"].Value = item.ItemId;
                this.dgvItems.RenrafenDataGridView.Rows[rowIndex].Cells["itemName"].Value = item.ItemName;
                this.dgvItems.RenrafenDataGridView.Rows[rowIndex].Cells["currentName"].Value = item.CurrentValue;
                this.dgvItems.RenrafenDataGridView.Rows[rowIndex].Cells["editName"].Value = item.EditedValue;
                this.dgvItems.RenrafenDataGridView.Rows[rowIndex].Cells["edit"].Value = "编辑";
            }
            // Numbers the row headers once all rows exist.
            SortGridRowHeaderIndex(this.dgvItems.RenrafenDataGridView);
        }

        /// <summary>
        /// Updates existing rows in place instead of rebuilding the grid. Only currently selected
        /// rows are searched, and items whose id matches no selected row are ignored. The break
        /// stops at the first matching row for each item.
        /// </summary>
        private void ResetGridView(IList<BatchItemViewEntity> items)
        {
            if (items == null)
            {
                return;
            }
            int rowIndex = 0;
            foreach (BatchItemViewEntity item in items)
            {
                foreach (DataGridViewRow dgvr in this.dgvItems.RenrafenDataGridView.SelectedRows)
                {
                    // Both ids are compared as strings, so a boxed int 42 in the cell matches an
                    // item id of 42 because both become "42".
                    if (DataConvert.ToString(dgvr.Cells["itemId"].Value) == DataConvert.ToString(item.ItemId))
                    {
                        rowIndex = dgvr.Index;
                        this.dgvItems.RenrafenDataGridView.Rows[rowIndex].Cells["itemId"].Value = item.ItemId;
                        this.dgvItems.RenrafenDataGridView.Rows[rowIndex].Cells["itemName"].Value = item.ItemName;
                        this.dgvItems.RenrafenDataGridView.Rows[rowIndex].Cells["currentName"].Value = item.CurrentValue;
                        this.dgvItems.RenrafenDataGridView.Rows[rowIndex].Cells["editName"].Value = item.EditedValue;
                        this.dgvItems.RenrafenDataGridView.Rows[rowIndex].Cells["edit"].Value = "编辑";
                        break;
                    }
                }
            }
        }
        public void ShowChangeResult(string errorInfo)
        {
        }
        /// <summary>
        /// 向用户发起修改确认
        /// </summary>
        public bool AskUser(string message)
        {
            // OK is the default button, and the method returns true only when OK is chosen.
            DialogResult dr = XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            return dr.Equals(DialogResult.OK);
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Sends the ids of the selected rows to the presenter and writes the returned names back
        /// into those rows. With no rows selected, the list passed to OptimizationName is null
        /// rather than empty.
        /// </summary>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            List<int> selectedList = GetSelectedList();
            IList<BatchItemViewEntity> items = this.TheNameTaobaoPresenter.OptimizationName(selectedList);
            ResetGridView(items);
        }
        /// <summary>
        /// 重新排序行头序号，序号不连续
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Only visible rows advance the counter, so numbering stays consecutive; for example,
            // rows that are visible, hidden and visible get "1", no change and "2".
            Int32 recordNumber = 1;
            //隐藏、删除之前首行序数为 1
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                //加载之后检验可见性
                if (dgvGrid.Rows[i].Visible == true)
                {
                    //可见之后开始设置序数
                    dgvGrid.Rows[i].HeaderCell.Value = recordNumber.ToString();
                    recordNumber++;
                }
            }
        }

        /// <summary>
        /// 获取已选择的数据
        /// </summary>
        /// <returns></returns>
        private List<int> GetSelectedList()
        {
            // Stays null, not an empty list, when the grid has no selected rows.
            List<int> result = null;
            if (this.dgvItems.RenrafenDataGridView != null && this.dgvItems.RenrafenDataGridView.SelectedRows != null && this.dgvItems.RenrafenDataGridView.SelectedRows.Count > 0)
            {
                result = new List<int>();
                foreach (DataGridViewRow dgvr in this.dgvItems.RenrafenDataGridView.SelectedRows)
                {
                    result.Add(DataConvert.ToInt(dgvr.Cells["itemId"].Value));
                }
            }
            return result;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            IList<Sp_item> itemList = null;
            IList<Sp_alibabaItem> alibabaItemList = null;
            // With an empty grid nothing happens and the dialog stays open.
            if (this.dgvItems.RenrafenDataGridView != null && this.dgvItems.RenrafenDataGridView.Rows != null && this.dgvItems.RenrafenDataGridView.Rows.Count > 0)
            {
                // The count shown and the rows saved below are every grid row, and the check box
                // column is not read here. Button2 (Cancel) is the default, so pressing Enter
                // declines.
                DialogResult dr = XtraMessageBox.Show("自动改名可以使您的商品减少被各平台判定为重复商品的几率，减少被扣分的可能。" + Environment.NewLine + Environment.NewLine + "您确定要为选中的 " + this.dgvItems.RenrafenDataGridView.Rows.Count + " 条商品自动变更名称吗？",
                "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.OK)
                {
                    // The two lists are built in step, with one entry per row in row order.
                    // Sp_item takes Id and Name, and Sp_alibabaItem takes Itemid and Subject, both
                    // from the itemId and editName cells.
                    itemList = new List<Sp_item>();
                    alibabaItemList = new List<Sp_alibabaItem>();
                    Sp_item spItemValue = null;
                    Sp_alibabaItem spAlibabaItemValue = null;
                    foreach (DataGridViewRow dgvr in this.dgvItems.RenrafenDataGridView.Rows)
                    {
                        // Fresh instances are created for each row so that every list entry is a
                        // separate object.
                        spItemValue = new Sp_item();
                        spAlibabaItemValue = new Sp_alibabaItem();

                        spItemValue.Id = DataConvert.ToInt(dgvr.Cells["itemId"].Value);
                        spItemValue.Name = DataConvert.ToString(dgvr.Cells["editName"].Value);
                        itemList.Add(spItemValue);

                        spAlibabaItemValue.Itemid = DataConvert.ToInt(dgvr.Cells["itemId"].Value);
                        spAlibabaItemValue.Subject = DataConvert.ToString(dgvr.Cells["editName"].Value);
                        alibabaItemList.Add(spAlibabaItemValue);
                    }
                    // DialogResult is set only after SaveChange returns, so if the call throws,
                    // the dialog stays open.
                    this.TheNameTaobaoPresenter.SaveChange(itemList, alibabaItemList, this._sysId);
                    // Setting DialogResult closes the modal dialog, only after a save.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting Cancel closes the modal dialog. The designer also gives btnCancel a
            // DialogResult of Cancel, which by itself closes the form on click.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
