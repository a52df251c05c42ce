/*
 * Shows a modal dialog with two keyword grids, one listing the available tools and one listing the
 * already chosen tools, and returns the tool the user picks. Callers use ShowAddView or
 * ShowEditView. These store the shop id and the current key, fill both grids through KeyListBind,
 * then block on ShowDialog. A left click on a non-empty link cell in either grid stores that row's
 * tool in selectedTool and closes the dialog with OK. The search box and button refill only the
 * first grid, using the Presenter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.OftenTools;
using ToolItems;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Views.SortEditor;

namespace ToolSelection
{
    internal partial class ToolSelectionForm : XtraForm, ISortEditorView, IViewBase
    {
        /// <summary>
        /// Kept from the Show call so it can be stamped onto the returned tool after the dialog
        /// closes.
        /// </summary>
        private int shopId;
        private string selectKey;
        /// <summary>
        /// Set only by the two click handlers and read after ShowDialog returns.
        /// </summary>
        private ToolItem selectedTool;

        public ToolSelectionForm()
        {
            InitializeComponent();
            
            // Runs after InitializeComponent, so it replaces the icon loaded from resources.
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Must be assigned before the user types or clicks search, since both search handlers call
        /// it directly.
        /// </summary>
        public ISortEditorPresenter Presenter { get; set; }

        public ToolItem ShowAddView(int shopId, IList<ToolItem> selectedTools, IList<ToolItem> tools)
        {
            this.shopId = shopId;
            // Cleared so that a key left over from an earlier edit call does not blank a row's
            // link.
            selectKey = null;
            KeyListBind(selectedTools, tools);
            this.ShowDialog();
            // Closing the window any way other than a successful link click gives a result other
            // than OK, and the method then returns null.
            if (this.DialogResult != DialogResult.OK) return null;
            if (selectedTool != null) selectedTool.SetShopId(this.shopId);
            return selectedTool;
        }

        public ToolItem ShowEditView(int shopId, IList<ToolItem> selectedTools, IList<ToolItem> tools, string selectKey)
        {
            this.shopId = shopId;
            this.selectKey = selectKey;
            KeyListBind(selectedTools, tools);
            this.ShowDialog();
            if (this.DialogResult != DialogResult.OK) return null;
            if (selectedTool != null) selectedTool.SetShopId(this.shopId);
            return selectedTool;
        }

        /// <summary>
        /// The available list is bound before the chosen list, and both read the selectKey already
        /// stored.
        /// </summary>
        private void KeyListBind(IList<ToolItem> selectedTools, IList<ToolItem> tools)
        {
            TaoBaoKeyListBind(tools);
            SelectedKeyListBind(selectedTools);
        }

        private void TaoBaoKeyListBind(IList<ToolItem> tools)
        {
            KeyGridView.Rows.Clear();
            // A null or empty list leaves the grid empty rather than failing.
            if (tools == null || tools.Count <= 0) return;
            DataGridViewRow dg = null;
            int index = 0;
            for (int i = 0; i < tools.Count; i++)
            {
                index = KeyGridView.Rows.Add();
                // Reads Rows[i] instead of the returned index; this works because the grid was
                // cleared above, so each new row lands at position i.
                dg = KeyGridView.Rows[i];
                dg.Cells["img"].Value = tools[i].GetIcon();
                dg.Cells["Skey"].Value = tools[i].Name;
                dg.Cells["Ikey"].Value = tools[i].GetInfo().Summary;
                // The tool whose key equals selectKey gets empty link text, which the click
                // handler treats as not selectable.
                if (tools[i].GetKey() == selectKey)
                {
                    dg.Cells["SelectType"].Value = "";
                }
                else
                {
                    dg.Cells["SelectType"].Value = "选 择";
                }
                // The tool is kept on the row so a click can return it without a lookup.
                dg.Tag = tools[i];
            }

        }

        private void SelectedKeyListBind(IList<ToolItem> tools)
        {
            KeyGridView1.Rows.Clear();
            if (tools == null || tools.Count <= 0) return;
            DataGridViewRow dg = null;
            int index = 0;
            for (int i = 0; i < tools.Count; i++)
            {
                index = KeyGridView1.Rows.Add();
                dg = KeyGridView1.Rows[i];
                dg.Cells["img"].Value = tools[i].GetIcon();
                dg.Cells["Skey"].Value = tools[i].Name;
                dg.Cells["Ikey"].Value = tools[i].GetInfo().Summary;
                // Same rule as the first grid: the matching key gets no link text.
                if (tools[i].GetKey() == selectKey)
                {
                    dg.Cells["removeType"].Value = "";
                }
                else
                {
                    dg.Cells["removeType"].Value = "选 择";
                }
                dg.Tag = tools[i];
            }

        }



        private void DataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indices mean a header cell was clicked.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (e.Button == MouseButtons.Left)
            {
                // Only clicks in the link column count, matched by a case-insensitive substring of
                // the column name.
                if (KeyGridView.Columns[e.ColumnIndex].Name.IndexOf("SelectType", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    string UserNick = DataConvert.ToString(KeyGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    // Empty text marks the currently selected row, so clicking it does nothing.
                    if (!string.IsNullOrEmpty(UserNick))
                    {
                        selectedTool = KeyGridView.Rows[e.RowIndex].Tag as ToolItem;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
        }

        private void DataGridView2_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (e.Button == MouseButtons.Left)
            {
                // The chosen grid's link column is named "removeType", but a click here selects
                // the row just like in the first grid.
                if (KeyGridView1.Columns[e.ColumnIndex].Name.IndexOf("removeType", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    string UserNick = DataConvert.ToString(KeyGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    if (!string.IsNullOrEmpty(UserNick))
                    {
                        selectedTool = KeyGridView1.Rows[e.RowIndex].Tag as ToolItem;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Only the available list is rebound, and selectKey still blanks the matching row.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string keys = SearchT.Text.Trim();
            IList<ToolItem> tools = Presenter.SearchToolsByKeys(keys);
            TaoBaoKeyListBind(tools);
        }

        /// <summary>
        /// Runs a search on every keystroke, with the same effect as pressing the button.
        /// </summary>
        private void SearchT_TextChanged(object sender, EventArgs e)
        {
            string keys = SearchT.Text.Trim();
            IList<ToolItem> tools = Presenter.SearchToolsByKeys(keys);
            TaoBaoKeyListBind(tools);
        }
    }
}
