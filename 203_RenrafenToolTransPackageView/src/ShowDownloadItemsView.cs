/*
 * Lists imported items in a grid, with a check box column and each row's Sp_item kept in its Tag.
 * ShowItem fills the grid and shows the page. When called off the UI thread, it reruns itself
 * through the tool view's Invoke. The isExcludeHistoryData flag it receives is stored and handed
 * back on delete and filter, so those calls reuse the mode of the last load. Delete, Export and
 * Next act on checked rows only, while Filter sends every row. Delete calls DeleteItem once per
 * checked row and then asks the presenter to reload the list. The export combo box starts at
 * Taobao.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.TransPackage.Common;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.TransPackage.View
{
    /// <summary>
    /// 导入的商品列表：勾选、删除、智能过滤、导出为淘宝或阿里数据包，或进入下一步
    /// </summary>
    public class ShowDownloadItemsView : XtraUserControl, IShowDownloadItemsView
    {
        private LabelControl lblMsg;
        private DataGridView gridItems;
        private SimpleButton btnBefore;
        private SimpleButton btnRestart;
        private SimpleButton btnDelete;
        private SimpleButton btnFilter;
        private ComboBox cmbExportSys;
        private SimpleButton btnExport;
        private SimpleButton btnNext;
        /// <summary>
        /// Last value given to ShowItem; false until ShowItem first runs.
        /// </summary>
        private bool _isExcludeHistoryData;

        public ShowDownloadItemsView()
        {
            InitializeComponent();
            // Takes the code set through CommonData.Initial; a sharing tool can overwrite it.
            this.ToolCode = CommonData.ToolCode;
        }

        private void InitializeComponent()
        {
            this.lblMsg = new LabelControl();
            this.gridItems = new DataGridView();
            this.btnBefore = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.btnDelete = new SimpleButton();
            this.btnFilter = new SimpleButton();
            this.cmbExportSys = new ComboBox();
            this.btnExport = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblMsg.Location = new Point(20, 12);
            this.lblMsg.Size = new Size(620, 20);

            this.gridItems.Location = new Point(20, 38);
            this.gridItems.Size = new Size(620, 300);
            this.gridItems.AllowUserToAddRows = false;
            this.gridItems.AllowUserToDeleteRows = false;
            this.gridItems.RowHeadersVisible = false;
            this.gridItems.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Check", HeaderText = "选择", Width = 40 });
            this.gridItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", HeaderText = "宝贝名称", Width = 330, ReadOnly = true });
            this.gridItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "Code", HeaderText = "商家编码", Width = 130, ReadOnly = true });
            this.gridItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "Price", HeaderText = "价格", Width = 100, ReadOnly = true });

            this.btnBefore.Location = new Point(20, 350);
            this.btnBefore.Size = new Size(70, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnRestart.Location = new Point(96, 350);
            this.btnRestart.Size = new Size(70, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.btnDelete.Location = new Point(172, 350);
            this.btnDelete.Size = new Size(70, 26);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);

            this.btnFilter.Location = new Point(248, 350);
            this.btnFilter.Size = new Size(70, 26);
            this.btnFilter.Text = "智能过滤";
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);

            this.cmbExportSys.Location = new Point(340, 352);
            this.cmbExportSys.Size = new Size(100, 22);
            this.cmbExportSys.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbExportSys.Items.AddRange(new object[] { SysEnumSnatch.Taobao, SysEnumSnatch.Alibaba });
            this.cmbExportSys.SelectedIndex = 0;

            this.btnExport.Location = new Point(446, 350);
            this.btnExport.Size = new Size(80, 26);
            this.btnExport.Text = "导出数据包";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);

            this.btnNext.Location = new Point(570, 350);
            this.btnNext.Size = new Size(70, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.gridItems);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.cmbExportSys);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnNext);
            this.Name = "ShowDownloadItemsView";
            this.Size = new Size(660, 390);
            this.ResumeLayout(false);
        }

        #region IShowDownloadItemsView 成员

        public IShowDownloadItemsPresenter Presenter { get; set; }

        /// <summary>
        /// 显示本页面的工具：默认是转包工具，共用本页面的工具（上传到淘宝）设为它自己的编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 在工具中显示商品列表；导入结束的通知来自后台线程，转到工具页面的界面线程
        /// </summary>
        public void ShowItem(string msg, IList<Sp_item> itemList, bool isExcludeHistoryData)
        {
            ToolViewBase toolView = ToolInfo.GetToolView(this.ToolCode);
            // Invoke waits for the UI thread, so the caller resumes only after the grid is filled.
            // With no tool view, the code runs on the calling thread and nothing is displayed.
            if (toolView != null && toolView.InvokeRequired)
            {
                toolView.Invoke(new Action<string, IList<Sp_item>, bool>(ShowItem), msg, itemList, isExcludeHistoryData);
                return;
            }
            _isExcludeHistoryData = isExcludeHistoryData;
            this.lblMsg.Text = msg;
            // Rows from the previous call are removed first, so a reload never shows an item
            // twice.
            this.gridItems.Rows.Clear();
            // A null list leaves the grid empty while the message is still shown.
            if (itemList != null)
            {
                foreach (Sp_item item in itemList)
                {
                    // New rows start checked. The price is shown with two decimals, so 12.5
                    // appears as "12.50".
                    int index = this.gridItems.Rows.Add(true, item.Name, item.Code, item.Price.ToString("0.00"));
                    // The Tag holds the entity, so GetItems returns real Sp_item objects rather
                    // than cell text.
                    this.gridItems.Rows[index].Tag = item;
                }
            }
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        /// <summary>
        /// 列表中的商品（只取勾选的，或全部）
        /// </summary>
        private IList<Sp_item> GetItems(bool checkedOnly)
        {
            IList<Sp_item> list = new List<Sp_item>();
            foreach (DataGridViewRow row in this.gridItems.Rows)
            {
                // When checkedOnly is false every row is taken. Otherwise Convert.ToBoolean turns
                // a null cell value into false, so such a row is skipped.
                if (!checkedOnly || Convert.ToBoolean(row.Cells["Check"].Value))
                {
                    list.Add((Sp_item)row.Tag);
                }
            }
            return list;
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            Presenter.OnBeforeStep();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            Presenter.OnRestart();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            IList<Sp_item> items = GetItems(true);
            if (items.Count == 0)
            {
                XtraMessageBox.Show("请勾选要删除的商品", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // DeleteItem is called once per checked item with its Id; there is no batch call.
            foreach (Sp_item item in items)
            {
                Presenter.DeleteItem(item.Id);
            }
            // After deleting, the list is reloaded with the stored flag and an empty message.
            Presenter.OnShowSpItemList(_isExcludeHistoryData, string.Empty);
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // The filter gets every row, checked or not, along with the stored flag.
            Presenter.CapFilter(_isExcludeHistoryData, GetItems(false));
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            IList<Sp_item> items = GetItems(true);
            if (items.Count == 0)
            {
                XtraMessageBox.Show("请勾选要导出的商品", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The combo box holds SysEnumSnatch values, so the cast gets the chosen target
            // directly.
            Presenter.OnExportItem((SysEnumSnatch)this.cmbExportSys.SelectedItem, items);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Sends only the checked items. An empty list is passed as it is, with no prompt here.
            Presenter.OnNext(GetItems(true));
        }
    }
}
