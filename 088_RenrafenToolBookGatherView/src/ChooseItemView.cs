/*
 * User control listing found books in a grid with a check box column, where the user ticks the
 * ones to pass on for download. BindGridView fills the rows from Sp_CacheitemList items, all
 * ticked or all unticked according to isChecked, and the select-all box rewrites every row's tick.
 * On Next, each ticked row becomes a Sp_waitDownloadItem marked NotDownload, and the list goes to
 * ChooseItemPresenter.OnNextStep. Back calls LastStep. ChooseItemPresenter must be set before
 * either button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 选择待下载的图书：勾选找到的图书，下一步加入待下载列表
    /// </summary>
    public class ChooseItemView : XtraUserControl, IChooseItemView, IViewBase
    {
        private DataGridView dgvItems;
        private CheckBox chkAll;
        private SimpleButton btnLast;
        private SimpleButton btnNext;

        public ChooseItemView()
        {
            this.dgvItems = new DataGridView();
            this.chkAll = new CheckBox();
            this.btnLast = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.Location = new Point(20, 20);
            this.dgvItems.Size = new Size(620, 300);
            this.dgvItems.Name = "dgvItems";
            // The check box column is the only editable one; the ReadOnly loop below covers just
            // the text columns.
            this.dgvItems.Columns.Add(new DataGridViewCheckBoxColumn { Name = "selected", HeaderText = "选择", Width = 40 });
            // Each pair is column name then header text; this order must match the positional
            // values passed to Rows.Add in BindGridView.
            foreach (string[] column in new[] { new[] { "bookName", "书名" }, new[] { "author", "作者" }, new[] { "detailUrl", "地址" }, new[] { "onlineKey", "编号" }, new[] { "sysId", "网站" } })
            {
                this.dgvItems.Columns.Add(column[0], column[1]);
                this.dgvItems.Columns[column[0]].ReadOnly = true;
            }
            this.dgvItems.Columns["detailUrl"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // onlineKey and sysId are hidden but kept in every row so btnNext_Click can read them
            // back into the download item.
            this.dgvItems.Columns["onlineKey"].Visible = false;
            this.dgvItems.Columns["sysId"].Visible = false;
            this.chkAll.Location = new Point(20, 330);
            this.chkAll.Text = "全选";
            // Set before the CheckedChanged handler is attached and while the grid is empty, so it
            // changes no row here.
            this.chkAll.Checked = true;
            // Toggling the box overwrites every row's tick, discarding single ticks the user made;
            // BindGridView ticks rows from its own isChecked argument, not from this box, so the
            // two can disagree.
            this.chkAll.CheckedChanged += delegate
            {
                foreach (DataGridViewRow row in this.dgvItems.Rows)
                {
                    row.Cells["selected"].Value = this.chkAll.Checked;
                }
            };
            this.btnLast.Location = new Point(470, 330);
            this.btnLast.Size = new Size(80, 26);
            this.btnLast.Text = "上一步";
            this.btnLast.Click += delegate { ChooseItemPresenter.LastStep(); };
            this.btnNext.Location = new Point(560, 330);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.Controls.AddRange(new Control[] { this.dgvItems, this.chkAll, this.btnLast, this.btnNext });
            this.Name = "ChooseItemView";
            this.Size = new Size(660, 370);
        }

        public IChooseItemPresenter ChooseItemPresenter { get; set; }

        public void BindGridView(IList<Sp_CacheitemList> listSpCacheItem, bool isChecked)
        {
            // Rows are cleared before the null check, so a null list leaves an empty grid.
            this.dgvItems.Rows.Clear();
            if (listSpCacheItem == null)
            {
                return;
            }
            foreach (Sp_CacheitemList item in listSpCacheItem)
            {
                // Values follow the column order built in the constructor: tick, book name,
                // author, URL, online key, sysId.
                this.dgvItems.Rows.Add(isChecked, item.bookName, item.author, item.detailUrl, item.onlineKey, item.sysId);
            }
        }

        public void ShowView()
        {
            ToolViewDisplay.Display(this);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Commits a check box cell still in edit mode, so a tick the user has just clicked is
            // counted.
            this.dgvItems.EndEdit();
            List<Sp_waitDownloadItem> waitList = new List<Sp_waitDownloadItem>();
            foreach (DataGridViewRow row in this.dgvItems.Rows)
            {
                // Unticked rows are skipped; DataConvert.ToBoolean reads the cell value as the
                // tick state.
                if (!DataConvert.ToBoolean(row.Cells["selected"].Value))
                {
                    continue;
                }
                Sp_waitDownloadItem item = new Sp_waitDownloadItem();
                item.Onlinekey = DataConvert.ToString(row.Cells["onlineKey"].Value);
                item.Name = DataConvert.ToString(row.Cells["bookName"].Value);
                item.Detailurl = DataConvert.ToString(row.Cells["detailUrl"].Value);
                item.Sysid = DataConvert.ToInt(row.Cells["sysId"].Value);
                item.Downloadstate = (int)NetStepEnum.NotDownload;
                item.Modifytime = DateTime.Now;
                waitList.Add(item);
            }
            // Only blocks when rows exist and none is ticked; an empty grid sends an empty list on
            // to the presenter.
            if (this.dgvItems.Rows.Count > 0 && waitList.Count <= 0)
            {
                XtraMessageBox.Show("请选择要下载的图书", "提示信息", MessageBoxButtons.OK);
                return;
            }
            ChooseItemPresenter.OnNextStep(waitList);
        }
    }
}
