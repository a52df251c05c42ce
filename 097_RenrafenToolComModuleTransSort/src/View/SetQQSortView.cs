/*
 * A modal dialog lets the user pick one category from a list of Qq_precedence records and exposes
 * the chosen id as SysSortId. ShowView keeps the full list, binds it to the grid and blocks in
 * ShowDialog. Searching filters the kept list by substring of name or path and rebinds the grid.
 * This runs on each text change when the list has at most 100 entries, and otherwise only on the
 * search button or Enter. OK reads the hidden sortId cell of the selected row. Cancel, or OK with
 * no selection, sets SysSortId to 0.
 */
namespace Renrafen.Tool.ComModule.TransSort.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.TransSort;
    using Renrafen.Tool.ComModule.TransSort.IPresenter;
    using Renrafen.Tool.ComModule.TransSort.IView;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Controls;
    using Renrafen.ToolBox.Tool;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    public class SetQQSortView : XtraForm, ISetQQSortView, IViewBase
    {
        /// <summary>
        /// Full unfiltered list; every search filters this rather than the grid's current rows, so
        /// shortening the key brings rows back.
        /// </summary>
        private IList<Qq_precedence> _qqPrecedenceList;
        private DataGridViewTextBoxColumn sortId;
        private DataGridViewTextBoxColumn sortName;
        private DataGridViewTextBoxColumn sortPath;
        private RenrafenDataGridViewWithCheckBox grdSortRelList;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private TextBox txtSortName;
        private Button btnSearch;
        private IContainer components;

        public SetQQSortView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        private void BindPrecedenceList(IList<Qq_precedence> qqPrecedenceList)
        {
            // Rows are cleared first, so a null list leaves the grid empty.
            this.grdSortRelList.Rows.Clear();
            if (qqPrecedenceList != null)
            {
                int rowIndex = 0;
                DataGridViewRow row = null;
                foreach (Qq_precedence entity in qqPrecedenceList)
                {
                    rowIndex = this.grdSortRelList.Rows.Add();
                    row = this.grdSortRelList.Rows[rowIndex];
                    row.Cells["sortName"].Value = entity.Sortname;
                    row.Cells["sortPath"].Value = entity.Sortpath;
                    row.Cells["sortId"].Value = entity.Syssortid;
                }
                this.grdSortRelList.SortRowHeaderIndex();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.SysSortId = 0;
            base.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.grdSortRelList.SelectedRows.Count > 0)
            {
                DataGridViewRow row = this.grdSortRelList.SelectedRows[0];
                // The hidden sortId column carries the record's Syssortid.
                this.SysSortId = DataConvert.ToInt(row.Cells["sortId"].Value);
                base.Close();
            }
            else
            {
                // Without a selected row the dialog stays open and SysSortId is reset to 0.
                XtraMessageBox.Show("请选择一个类目！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.SysSortId = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IList<Qq_precedence> GetPrecedenceList(string keys)
        {
            // A null or empty list, or an empty key, returns the stored list itself, so an empty
            // key shows every row.
            if ((this._qqPrecedenceList == null) || (this._qqPrecedenceList.Count <= 0) || string.IsNullOrEmpty(keys))
            {
                return this._qqPrecedenceList;
            }
            IList<Qq_precedence> list = new List<Qq_precedence>();
            foreach (Qq_precedence precedence in this._qqPrecedenceList)
            {
                // IndexOf is case-sensitive; the else-if adds an entity matching both name and
                // path only once. E.g. key "Shoes" adds name "Sports Shoes", and name "Bags" with
                // path "Women/Shoes" through the path test.
                if ((precedence.Sortname != null) && (precedence.Sortname.IndexOf(keys) >= 0))
                {
                    list.Add(precedence);
                }
                else if ((precedence.Sortpath != null) && (precedence.Sortpath.IndexOf(keys) >= 0))
                {
                    list.Add(precedence);
                }
            }
            return list;
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            this.grdSortRelList = new RenrafenDataGridViewWithCheckBox();
            this.sortPath = new DataGridViewTextBoxColumn();
            this.sortName = new DataGridViewTextBoxColumn();
            this.sortId = new DataGridViewTextBoxColumn();
            this.btnCancel = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.txtSortName = new TextBox();
            this.btnSearch = new Button();
            ((ISupportInitialize)this.grdSortRelList).BeginInit();
            base.SuspendLayout();
            this.grdSortRelList.AllowUserToAddRows = false;
            this.grdSortRelList.AllowUserToDeleteRows = false;
            style.BackColor = SystemColors.Info;
            this.grdSortRelList.AlternatingRowsDefaultCellStyle = style;
            this.grdSortRelList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grdSortRelList.BackgroundColor = SystemColors.Window;
            this.grdSortRelList.BorderStyle = BorderStyle.Fixed3D;
            this.grdSortRelList.CheckBoxColumnVisible = false;
            this.grdSortRelList.CheckedChangedWithRowSelected = true;
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = SystemColors.Control;
            style2.Font = new Font("Tahoma", 9f);
            style2.ForeColor = SystemColors.WindowText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            this.grdSortRelList.ColumnHeadersDefaultCellStyle = style2;
            this.grdSortRelList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdSortRelList.Columns.AddRange(new DataGridViewColumn[] { this.sortPath, this.sortName, this.sortId });
            this.grdSortRelList.DispalyTotalInfo = true;
            this.grdSortRelList.Location = new Point(2, 40);
            this.grdSortRelList.MinimumSize = new Size(0x12a, 0x7a);
            this.grdSortRelList.MultiSelect = false;
            this.grdSortRelList.Name = "grdSortRelList";
            this.grdSortRelList.ReadOnly = true;
            this.grdSortRelList.RowHeadersWidth = 0x41;
            this.grdSortRelList.RowTemplate.Height = 0x12;
            this.grdSortRelList.RowTemplate.Resizable = DataGridViewTriState.False;
            this.grdSortRelList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdSortRelList.Size = new Size(0x1a8, 0xea);
            this.grdSortRelList.TabIndex = 3;
            this.sortPath.HeaderText = "类目路径";
            this.sortPath.Name = "sortPath";
            this.sortPath.ReadOnly = true;
            this.sortName.HeaderText = "类目名称";
            this.sortName.Name = "sortName";
            this.sortName.ReadOnly = true;
            this.sortId.HeaderText = "类目Id";
            this.sortId.Name = "sortId";
            this.sortId.ReadOnly = true;
            this.sortId.Visible = false;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(0x157, 0x11a);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x51, 0x17);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(0x100, 0x11a);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x51, 0x17);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.txtSortName.Location = new Point(12, 12);
            this.txtSortName.Name = "txtSortName";
            this.txtSortName.Size = new Size(0x9b, 0x15);
            this.txtSortName.TabIndex = 8;
            this.txtSortName.TextChanged += new EventHandler(this.txtSortName_TextChanged);
            this.txtSortName.KeyDown += new KeyEventHandler(this.txtSortName_KeyDown);
            this.btnSearch.Location = new Point(0xad, 12);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(0x4b, 0x17);
            this.btnSearch.TabIndex = 9;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1b1, 0x13d);
            base.Controls.Add(this.btnSearch);
            base.Controls.Add(this.txtSortName);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.grdSortRelList);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SetQQSortView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设置类目";
            ((ISupportInitialize)this.grdSortRelList).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void ShowView(IList<Qq_precedence> qqPrecedenceList)
        {
            try
            {
                this._qqPrecedenceList = qqPrecedenceList;
                if ((qqPrecedenceList != null) && (qqPrecedenceList.Count > 0))
                {
                    IList<Qq_precedence> list = this.GetPrecedenceList(string.Empty);
                    this.BindPrecedenceList(list);
                }
            }
            finally
            {
                // The finally shows the dialog even if binding throws; the exception then
                // propagates once the dialog closes.
                base.ShowDialog();
            }
        }

        private void Search()
        {
            if (this._qqPrecedenceList != null)
            {
                // Trimming makes a whitespace-only key count as empty, which shows all rows.
                string keys = this.txtSortName.Text.Trim();
                IList<Qq_precedence> precedenceList = this.GetPrecedenceList(keys);
                this.BindPrecedenceList(precedenceList);
            }
        }

        private void txtSortName_TextChanged(object sender, EventArgs e)
        {
            // Live filtering only for lists of 100 or fewer; larger lists filter on the search
            // button or Enter alone.
            if ((this._qqPrecedenceList != null) && (this._qqPrecedenceList.Count <= 100))
            {
                this.Search();
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.Search();
        }

        private void txtSortName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.Search();
            }
        }

        public IPresenter.ISetQQSortPresenter Presenter { get; set; }

        /// <summary>
        /// 0 after Cancel or after OK without a selection; otherwise the id from the selected row's
        /// sortId cell.
        /// </summary>
        public int SysSortId { get; set; }
    }
}
