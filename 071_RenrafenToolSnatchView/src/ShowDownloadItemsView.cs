/*
 * Lists the fetched items in a grid and lets the user delete rows, run the filter, hide or clear
 * earlier fetches, and move on. The presenter fills it through ShowItem. Each action that changes
 * the data calls back into the presenter and asks for the list again, passing the current checkbox
 * state and the saved message. The grid is therefore always rebuilt from the presenter's answer
 * rather than edited in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.Tool.Snatch.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Snatch.View
{
    /// <summary>
    /// 抓取到的商品：可删除、按关键词智能过滤、排除以前抓取过的商品，然后下一步选择店铺
    /// </summary>
    public class ShowDownloadItemsView : XtraUserControl, IShowDownloadItemsView
    {
        /// <summary>
        /// Items currently shown; filled by ShowItem and passed on to filtering and to the next
        /// step.
        /// </summary>
        private IList<Sp_item> _itemList = new List<Sp_item>();
        /// <summary>
        /// Kept so refresh requests can pass the same message back to the presenter.
        /// </summary>
        private string _downloadMsg = string.Empty;
        private LabelControl lblStep;
        private LabelControl lblMessage;
        private CheckBox chkExcludeHistory;
        private DataGridView grdItems;
        private SimpleButton btnFilter;
        private SimpleButton btnClearHistory;
        private SimpleButton btnBefore;
        private SimpleButton btnNext;
        private SimpleButton btnRestart;

        public ShowDownloadItemsView()
        {
            InitializeComponent();
        }

        public IShowDownloadItemsPresenter Presenter { get; set; }

        public void ShowItem(string downloadMsg, IList<Sp_item> itemList, bool isExcludeHistoryData)
        {
            _downloadMsg = downloadMsg;
            // A null list becomes empty so the count check in btnNext_Click cannot throw.
            _itemList = itemList ?? new List<Sp_item>();
            this.lblMessage.Text = downloadMsg;
            // The handler is detached while the box is set from code, so showing the list neither
            // saves the setting nor asks the presenter for the list again.
            this.chkExcludeHistory.CheckedChanged -= this.chkExcludeHistory_CheckedChanged;
            this.chkExcludeHistory.Checked = isExcludeHistoryData;
            this.chkExcludeHistory.CheckedChanged += this.chkExcludeHistory_CheckedChanged;
            this.grdItems.Rows.Clear();
            foreach (Sp_item item in _itemList)
            {
                // Values follow the column order built in InitializeComponent; the last one is the
                // link text of the delete column.
                this.grdItems.Rows.Add(item.Id, item.Name, DataConvert.ToString(item.Price), item.Nums, item.Showurl, "删除");
            }
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        private void chkExcludeHistory_CheckedChanged(object sender, EventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, this.chkExcludeHistory.Checked.ToString().ToLower());
            Presenter.OnShowSpItemList(this.chkExcludeHistory.Checked, _downloadMsg);
        }

        private void grdItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, and only the delete column acts; the item id is
            // read from the row's itemId cell.
            if (e.RowIndex >= 0 && this.grdItems.Columns[e.ColumnIndex].Name == "delete")
            {
                Presenter.DeleteItem(DataConvert.ToInt(this.grdItems.Rows[e.RowIndex].Cells["itemId"].Value));
                Presenter.OnShowSpItemList(this.chkExcludeHistory.Checked, _downloadMsg);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            Presenter.CapFilter(this.chkExcludeHistory.Checked, _itemList);
        }

        private void btnClearHistory_Click(object sender, EventArgs e)
        {
            Presenter.OnClearHistoryData();
            Presenter.OnShowSpItemList(this.chkExcludeHistory.Checked, _downloadMsg);
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            Presenter.OnBeforeStep();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Keeps an empty list, for example after every row was deleted or hidden, from
            // reaching the next step.
            if (_itemList.Count <= 0)
            {
                XtraMessageBox.Show("没有可以处理的商品，请单击上一步重新选择商品", "提示信息");
                return;
            }
            Presenter.OnNext(_itemList);
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("重新开始将清除已抓取的商品，确定重新开始吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Presenter.OnRestart();
            }
        }

        private SimpleButton NewButton(string text, int x, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            // Every button sits on the same bottom row at y 405 and is anchored bottom-left, so
            // the row follows the bottom edge when the view is resized.
            button.Location = new Point(x, 405);
            button.Size = new Size(90, 26);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button.Text = text;
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            this.lblStep = new LabelControl();
            this.lblMessage = new LabelControl();
            this.chkExcludeHistory = new CheckBox();
            this.grdItems = new DataGridView();
            this.SuspendLayout();

            this.lblStep.Location = new Point(10, 8);
            this.lblStep.Size = new Size(680, 22);
            this.lblStep.Text = "确认抓取到的商品，然后下一步选择店铺";

            this.lblMessage.Location = new Point(10, 32);
            this.lblMessage.Size = new Size(450, 22);

            this.chkExcludeHistory.Location = new Point(470, 32);
            this.chkExcludeHistory.Size = new Size(220, 22);
            this.chkExcludeHistory.Text = "不显示以前抓取过的商品";
            this.chkExcludeHistory.CheckedChanged += new EventHandler(this.chkExcludeHistory_CheckedChanged);

            this.grdItems.Location = new Point(10, 60);
            this.grdItems.Size = new Size(680, 335);
            this.grdItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "itemId", HeaderText = "编号", Width = 50 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "name", HeaderText = "商品名称", Width = 300 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "price", HeaderText = "价格", Width = 70 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "nums", HeaderText = "库存", Width = 60 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "showUrl", HeaderText = "地址", Width = 140 });
            this.grdItems.Columns.Add(new DataGridViewLinkColumn() { Name = "delete", HeaderText = "操作", Width = 50 });
            this.grdItems.CellContentClick += new DataGridViewCellEventHandler(this.grdItems_CellContentClick);

            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.chkExcludeHistory);
            this.Controls.Add(this.grdItems);
            this.btnFilter = NewButton("智能过滤", 10, this.btnFilter_Click);
            this.btnClearHistory = NewButton("清除历史记录", 105, this.btnClearHistory_Click);
            this.btnBefore = NewButton("上一步", 410, this.btnBefore_Click);
            this.btnNext = NewButton("下一步", 505, this.btnNext_Click);
            this.btnRestart = NewButton("重新开始", 600, this.btnRestart_Click);
            this.Name = "ShowDownloadItemsView";
            this.Size = new Size(700, 440);
            this.ResumeLayout(false);
        }
    }
}
