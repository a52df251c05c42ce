/*
 * First wizard page: the user pastes item addresses, the presenter sorts them, and the grid lists
 * the items waiting to be downloaded. The presenter drives the page through BindGridView, which
 * replaces _waitDownLoadList. The add and delete handlers only call the presenter, and the next
 * handler passes the current list on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.View
{
    /// <summary>
    /// 选择宝贝：输入宝贝地址，列出待下载的宝贝
    /// </summary>
    public class ChooseItemView : XtraUserControl, IChooseItemView
    {
        /// <summary>
        /// Last list given to BindGridView; btnNext checks its count, so it has to stay in step
        /// with the grid.
        /// </summary>
        private IList<Sp_waitDownloadItem> _waitDownLoadList = new List<Sp_waitDownloadItem>();
        private LabelControl lblStep;
        private MemoEdit txtUrls;
        private SimpleButton btnAddUrls;
        private DataGridView grdItems;
        private LabelControl lblCount;
        private SimpleButton btnNext;

        public ChooseItemView()
        {
            InitializeComponent();
        }

        public IChooseItemPresenter Presenter { get; set; }

        public void ShowView()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void BindGridView(IList<Sp_waitDownloadItem> waitDownLoadList)
        {
            // A null list is stored as empty, so the count label and btnNext never see null.
            _waitDownLoadList = waitDownLoadList ?? new List<Sp_waitDownloadItem>();
            this.grdItems.Rows.Clear();
            foreach (Sp_waitDownloadItem item in _waitDownLoadList)
            {
                this.grdItems.Rows.Add(item.Onlinekey, item.Detailurl, "删除");
            }
            this.lblCount.Text = "待下载宝贝：" + _waitDownLoadList.Count + "个";
        }

        private void btnAddUrls_Click(object sender, EventArgs e)
        {
            // The presenter returns the lines it could not take, and only those are put back in
            // the box, so accepted addresses disappear and rejected ones stay for editing.
            IList<string> unknownUrls = Presenter.OnAddItemUrls(this.txtUrls.Lines);
            this.txtUrls.Lines = new List<string>(unknownUrls).ToArray();
            if (unknownUrls.Count > 0)
            {
                XtraMessageBox.Show("以下不是宝贝地址：" + Environment.NewLine + string.Join(Environment.NewLine, unknownUrls), "提示消息");
            }
        }

        private void grdItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored. Only the link column named delete
            // acts, and cell 0 holds the Onlinekey that identifies the row.
            if (e.RowIndex >= 0 && this.grdItems.Columns[e.ColumnIndex].Name == "delete")
            {
                Presenter.DeleteWaitDownLoad(Convert.ToString(this.grdItems.Rows[e.RowIndex].Cells[0].Value));
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_waitDownLoadList.Count <= 0)
            {
                XtraMessageBox.Show("请先添加要转到微店的宝贝地址", "提示消息");
                return;
            }
            Presenter.OnNextStep(_waitDownLoadList);
        }

        private void InitializeComponent()
        {
            this.lblStep = new LabelControl();
            this.txtUrls = new MemoEdit();
            this.btnAddUrls = new SimpleButton();
            this.grdItems = new DataGridView();
            this.lblCount = new LabelControl();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblStep.Location = new Point(10, 10);
            this.lblStep.Size = new Size(560, 20);
            this.lblStep.Text = "共6步，当前第1步，选择宝贝：输入宝贝地址（每行一个），点击添加";

            this.txtUrls.Location = new Point(10, 35);
            this.txtUrls.Size = new Size(560, 70);

            this.btnAddUrls.Location = new Point(580, 35);
            this.btnAddUrls.Size = new Size(110, 26);
            this.btnAddUrls.Text = "添加";
            this.btnAddUrls.Click += new EventHandler(this.btnAddUrls_Click);

            this.grdItems.Location = new Point(10, 115);
            this.grdItems.Size = new Size(680, 280);
            this.grdItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "onlineKey", HeaderText = "宝贝编号", Width = 200 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "url", HeaderText = "地址", Width = 420 });
            this.grdItems.Columns.Add(new DataGridViewLinkColumn() { Name = "delete", HeaderText = "操作", Width = 50 });
            this.grdItems.CellContentClick += new DataGridViewCellEventHandler(this.grdItems_CellContentClick);

            this.lblCount.Location = new Point(10, 405);
            this.lblCount.Size = new Size(200, 20);
            this.lblCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            this.btnNext.Location = new Point(610, 405);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.txtUrls);
            this.Controls.Add(this.btnAddUrls);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnNext);
            this.Name = "ChooseItemView";
            this.Size = new Size(700, 440);
            this.ResumeLayout(false);
        }
    }
}
