/*
 * Second wizard page: lists the items already downloaded, lets the user delete rows through the
 * presenter, and moves back or on. ShowItem both fills the grid and puts the page on screen, and
 * the next button refuses to continue while the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.View
{
    /// <summary>
    /// 已下载的宝贝：可删除，然后下一步
    /// </summary>
    public class ShowDownloadItemsView : XtraUserControl, IShowDownloadItemsView
    {
        /// <summary>
        /// Last list passed to ShowItem; btnNext reads its count.
        /// </summary>
        private IList<Sp_item> _itemList = new List<Sp_item>();
        private LabelControl lblMessage;
        private DataGridView grdItems;
        private SimpleButton btnBefore;
        private SimpleButton btnNext;

        public ShowDownloadItemsView()
        {
            InitializeComponent();
        }

        public IShowDownloadItemsPresenter Presenter { get; set; }

        public void ShowItem(string downloadMsg, IList<Sp_item> itemList)
        {
            _itemList = itemList ?? new List<Sp_item>();
            // downloadMsg is appended to the fixed step text, so the caller supplies the download
            // summary shown at the top.
            this.lblMessage.Text = "共6步，当前第2步，已下载的宝贝。" + downloadMsg;
            this.grdItems.Rows.Clear();
            foreach (Sp_item item in _itemList)
            {
                // Price goes through DataConvert.ToString before display, and the final cell holds
                // the text of the delete link.
                this.grdItems.Rows.Add(item.Id, item.Name, DataConvert.ToString(item.Price), item.Nums, item.Showurl, "删除");
            }
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        private void grdItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && this.grdItems.Columns[e.ColumnIndex].Name == "delete")
            {
                // The item Id comes from the itemId column, which ShowItem fills from Sp_item.Id.
                Presenter.DeleteItem(DataConvert.ToInt(this.grdItems.Rows[e.RowIndex].Cells["itemId"].Value));
            }
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            Presenter.OnBeforeStep();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_itemList.Count <= 0)
            {
                XtraMessageBox.Show("没有可以转换的宝贝，请单击上一步重新选择宝贝", "提示消息");
                return;
            }
            Presenter.NextStep();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.grdItems = new DataGridView();
            this.btnBefore = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(10, 10);
            this.lblMessage.Size = new Size(680, 22);

            this.grdItems.Location = new Point(10, 40);
            this.grdItems.Size = new Size(680, 355);
            this.grdItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "itemId", HeaderText = "编号", Width = 50 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "name", HeaderText = "宝贝名称", Width = 300 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "price", HeaderText = "价格", Width = 70 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "nums", HeaderText = "库存", Width = 60 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "showUrl", HeaderText = "地址", Width = 140 });
            this.grdItems.Columns.Add(new DataGridViewLinkColumn() { Name = "delete", HeaderText = "操作", Width = 50 });
            this.grdItems.CellContentClick += new DataGridViewCellEventHandler(this.grdItems_CellContentClick);

            this.btnBefore.Location = new Point(515, 405);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnNext.Location = new Point(610, 405);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnNext);
            this.Name = "ShowDownloadItemsView";
            this.Size = new Size(700, 440);
            this.ResumeLayout(false);
        }
    }
}
