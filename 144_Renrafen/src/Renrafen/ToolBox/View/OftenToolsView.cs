/*
 * Shows a modal dialog for picking the tool that goes into one numbered slot. The caller passes
 * the slot index, a recent-tools list, an all-tools list and, when editing, the code of the tool
 * already in the slot. BindGrid fills two grids and stores each row's entity in its Tag. Every row
 * gets the link text "设为常用工具", except a row whose Code equals the current code, which gets empty
 * text. Clicking a link with text stores that row's entity, closes the dialog with OK, and the
 * Show method stamps the slot index on the entity and returns it. The search box and button query
 * the presenter again and rebind only the all-tools grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ModelEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    internal partial class OftenToolsView : DevExpress.XtraEditors.XtraForm, IOftenToolsView, IViewBase
    {
        /// <summary>
        /// Presenter the search handlers query for matching tools, so it is expected to be assigned
        /// before the dialog is shown.
        /// </summary>
        private IOftenToolsPresenter jp;
        /// <summary>
        /// Slot number written into the chosen entity's IndexNum before it is returned.
        /// </summary>
        private int _oftenToolIndex = 0;
        /// <summary>
        /// Code of the tool currently in the slot. Its row shows no link, so it cannot be picked
        /// again.
        /// </summary>
        private string _curToolCode = null;
        /// <summary>
        /// Set by a link click in either grid and read once ShowDialog returns.
        /// </summary>
        private ToolViewEntity _selectedTool = null;

        public OftenToolsView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region IOftenToolsView 成员

        public IOftenToolsPresenter Presenter
        {
            get { return jp; }
            set { jp = value; }
        }

        /// <summary>
        /// Clears _curToolCode so that rows with a non-null Code all keep their link. ShowDialog
        /// blocks until the form closes. Any close other than a link click leaves DialogResult not
        /// OK, and the method returns null.
        /// </summary>
        public ToolViewEntity ShowAddView(int oftenToolIndex, IList<ToolViewEntity> latestUseTool, IList<ToolViewEntity> allTool)
        {
            _oftenToolIndex = oftenToolIndex;
            _curToolCode = null;
            BindGrid(latestUseTool, allTool);
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if (_selectedTool != null)
                {
                    _selectedTool.IndexNum = _oftenToolIndex;
                }
                return _selectedTool;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Same flow as ShowAddView, except that curToolCode blanks the link on the matching row in
        /// both grids.
        /// </summary>
        public ToolViewEntity ShowEditView(int oftenToolIndex, IList<ToolViewEntity> latestUseTool, IList<ToolViewEntity> allTool, string curToolCode)
        {
            _oftenToolIndex = oftenToolIndex;
            _curToolCode = curToolCode;
            this.BindGrid(latestUseTool, allTool);
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if (_selectedTool != null)
                {
                    _selectedTool.IndexNum = _oftenToolIndex;
                }
                return _selectedTool;
            }
            else
            {
                return null;
            }
        }
        private void BindGrid(IList<ToolViewEntity> latestUseTool, IList<ToolViewEntity> allTool)
        {
            BindAllTool(allTool);
            BindLatestUseTool(latestUseTool);
        }
        /// <summary>
        /// Clears the grid first so that a search result replaces the earlier rows instead of
        /// adding to them. A null or empty list leaves the grid empty.
        /// </summary>
        private void BindAllTool(IList<ToolViewEntity> allTool)
        {
            dgvAllTool.Rows.Clear();

            if (allTool == null || allTool.Count <= 0)
            {
                return;
            }

            DataGridViewRow dr = null;
            Int32 ind = 0;

            for (int i = 0; i < allTool.Count; i++)
            {
                ind = dgvAllTool.Rows.Add();
                // Rows[i] is the row just added, because the grid was cleared and rows are
                // appended in list order.
                dr = dgvAllTool.Rows[i];
                dr.Cells["allToolImg"].Value = allTool[i].Img;
                dr.Cells["allToolName"].Value = allTool[i].Name;
                dr.Cells["allToolSummary"].Value = allTool[i].ToolInfo.Summary;

                // For example, when editing with curToolCode "A", the row for tool "A" shows an
                // empty link, and the click handler ignores empty links.
                if (allTool[i].Code == _curToolCode)
                {
                    dr.Cells["allToolOpe"].Value = "";
                }
                else
                {
                    dr.Cells["allToolOpe"].Value = "设为常用工具";
                }

                // The Tag holds the caller's entity, so the dialog returns that same object with
                // its IndexNum set.
                dr.Tag = allTool[i];
            }
        }
        /// <summary>
        /// Mirrors BindAllTool for the recent-tools grid, whose column names have no "allTool"
        /// prefix.
        /// </summary>
        private void BindLatestUseTool(IList<ToolViewEntity> latestUseTool)
        {
            dgvLatestUse.Rows.Clear();

            if (latestUseTool == null || latestUseTool.Count <= 0)
            {
                return;
            }

            DataGridViewRow dr = null;
            Int32 ind = 0;

            for (int i = 0; i < latestUseTool.Count; i++)
            {
                ind = dgvLatestUse.Rows.Add();
                dr = dgvLatestUse.Rows[i];
                dr.Cells["toolImg"].Value = latestUseTool[i].Img;
                dr.Cells["toolName"].Value = latestUseTool[i].Name;
                dr.Cells["toolSummary"].Value = latestUseTool[i].ToolInfo.Summary;

                if (latestUseTool[i].Code == _curToolCode)
                {
                    dr.Cells["toolOpe"].Value = "";
                }
                else
                {
                    dr.Cells["toolOpe"].Value = "设为常用工具";
                }
                dr.Tag = latestUseTool[i];
            }
        }

        #endregion

        private void dgvLatestUse_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks arrive with an index of -1 and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Left && dgvLatestUse.Columns[e.ColumnIndex].Name.IndexOf("toolOpe", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                string val = DataConvert.ToString(dgvLatestUse.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                // Empty text marks the current tool's row, so clicking it does nothing.
                if (!String.IsNullOrEmpty(val))
                {
                    _selectedTool = dgvLatestUse.Rows[e.RowIndex].Tag as ToolViewEntity;
                    // Setting DialogResult before Close is what makes ShowDialog return with OK.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void dgvAllTool_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Left && dgvAllTool.Columns[e.ColumnIndex].Name.IndexOf("allToolOpe", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                string val = DataConvert.ToString(dgvAllTool.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                if (!String.IsNullOrEmpty(val))
                {
                    _selectedTool = dgvAllTool.Rows[e.RowIndex].Tag as ToolViewEntity;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Only the all-tools grid is rebound, and rows matching _curToolCode are still marked,
            // because BindAllTool reads that field.
            string keys = txtKeys.Text.Trim();
            IList<ToolViewEntity> tools = this.Presenter.SearchToolsByKeys(keys);
            BindAllTool(tools); 
        }

        private void txtKeys_TextChanged(object sender, EventArgs e)
        {
            // Runs the same search on every text change, so the list narrows as the user types.
            string keys = txtKeys.Text.Trim();
            IList<ToolViewEntity> tools = this.Presenter.SearchToolsByKeys(keys);
            BindAllTool(tools); 
        }
    }
}
