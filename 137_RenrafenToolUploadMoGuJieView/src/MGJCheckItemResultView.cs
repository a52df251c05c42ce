// Per-tool copy of 143 QuaveZaCheckItemResultView (QuaveZa), with the Mogujie names.
using Renrafen.Tool.ComModule.CommOperate.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 重复铺货检测结果：店铺中已有同名（同编码）商品时，为每个商品选择放弃、新增或覆盖上传
    /// </summary>
    public class MGJCheckItemResultView : XtraUserControl, IMGJCheckItemResultView
    {
        /// <summary>
        /// 处理方式，写入上传任务的备注
        /// </summary>
        private static readonly string[] Handles = new string[] { "放弃上传", "新增上传", "覆盖上传" };

        private LabelControl lblMessage;
        private ComboBox cmbAllHandle;
        private DataGridView grdResult;
        private SimpleButton btnBefore;
        private SimpleButton btnNext;

        public MGJCheckItemResultView()
        {
            InitializeComponent();
        }

        public IMGJCheckItemResultPresenter MGJCheckItemResultPresenter { get; set; }

        /// <summary>
        /// Clears the grid and adds one row per entity. newInsertUpload maps to the second handle,
        /// coverUpload to the third and any other state to the first. With isFirst set, every row
        /// is forced to the first handle. A null list leaves the grid empty and the label
        /// unchanged.
        /// </summary>
        public void BindGridView(IList<MGJCheckItemResultViewEntity> checkItemResultList, bool isFirst)
        {
            this.grdResult.Rows.Clear();
            if (checkItemResultList == null)
            {
                return;
            }
            foreach (MGJCheckItemResultViewEntity entity in checkItemResultList)
            {
                string handle = entity.VDCheckItemState == MGJCheckItemStateEnum.newInsertUpload ? Handles[1]
                    : entity.VDCheckItemState == MGJCheckItemStateEnum.coverUpload ? Handles[2] : Handles[0];
                if (isFirst)
                {
                    handle = Handles[0];
                }
                // The values must follow the column order set up in InitializeComponent: the three
                // hidden ids, source name and code, shop name and code, check result, handle, then
                // the link text.
                this.grdResult.Rows.Add(entity.ItemId, entity.ShopId, entity.ShopItemId,
                    entity.SourceItemName, entity.SourceItemCode, entity.ShopItemName, entity.ShopItemCode, entity.CheckReuslt, handle, "编辑");
            }
            // The first count is rows, not distinct items, because one item gets several rows when
            // several shop items match it.
            this.lblMessage.Text = "店铺中已有" + checkItemResultList.Count + "个相同的商品，请选择处理方式（共" + MGJCheckItemResultPresenter.GetSpItemCount() + "个商品待上传）";
        }

        public void ShowView()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 检测重复铺货时显示检测进度控件，检测结束后由BindGridView/ShowView显示结果
        /// </summary>
        public void LoadItemCheckView(UserControl itemCheckView)
        {
            // Puts the progress control into the tool host; a null control is ignored.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null && itemCheckView != null)
            {
                toolView.DisplayView(itemCheckView);
            }
        }

        /// <summary>
        /// 编辑商品后刷新资料的名称和编码
        /// </summary>
        public void RefreshCheckItemResult(IList<Sp_item> spItemList)
        {
            // Rows are matched on the hidden itemId, and every row of that item is updated. Only
            // the source columns change; items not in the grid are skipped.
            foreach (DataGridViewRow row in this.grdResult.Rows)
            {
                int itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                foreach (Sp_item item in spItemList)
                {
                    if (item.Id == itemId)
                    {
                        row.Cells["sourceName"].Value = item.Name;
                        row.Cells["sourceCode"].Value = item.Code;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the chosen handle into every row. The indexes match because the combo items were
        /// added from Handles. Rows can still be changed one by one afterwards.
        /// </summary>
        private void cmbAllHandle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbAllHandle.SelectedIndex < 0)
            {
                return;
            }
            foreach (DataGridViewRow row in this.grdResult.Rows)
            {
                row.Cells["handle"].Value = Handles[this.cmbAllHandle.SelectedIndex];
            }
        }

        private void grdResult_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to the modify link column and ignores the header row, whose index is -1.
            if (e.RowIndex < 0 || this.grdResult.Columns[e.ColumnIndex].Name != "modify")
            {
                return;
            }
            // Collects distinct item ids in grid order for editor navigation. For example, rows
            // for items 4, 4 and 7 give [4,7].
            List<int> itemIdList = new List<int>();
            foreach (DataGridViewRow row in this.grdResult.Rows)
            {
                int id = DataConvert.ToInt(row.Cells["itemId"].Value);
                if (!itemIdList.Contains(id))
                {
                    itemIdList.Add(id);
                }
            }
            DataGridViewRow current = this.grdResult.Rows[e.RowIndex];
            MGJCheckItemResultPresenter.OnModifyItem(itemIdList, DataConvert.ToInt(current.Cells["itemId"].Value), DataConvert.ToInt(current.Cells["shopId"].Value));
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            MGJCheckItemResultPresenter.OnBeforeStep();
        }

        /// <summary>
        /// 每个商品：店铺中商品编号 → 处理方式（上传时存为“店铺商品编号;处理方式”）
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // The outer key is the item id, the inner key is the shop item id, and the value is
            // the handle's display text. If a pair appears in two rows, the later row overwrites
            // the earlier one.
            Dictionary<int, Dictionary<int, string>> checkResult = new Dictionary<int, Dictionary<int, string>>();
            foreach (DataGridViewRow row in this.grdResult.Rows)
            {
                int itemId = DataConvert.ToInt(row.Cells["itemId"].Value);
                if (!checkResult.ContainsKey(itemId))
                {
                    checkResult[itemId] = new Dictionary<int, string>();
                }
                checkResult[itemId][DataConvert.ToInt(row.Cells["shopItemId"].Value)] = DataConvert.ToString(row.Cells["handle"].Value);
            }
            MGJCheckItemResultPresenter.NextStep(checkResult);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.cmbAllHandle = new ComboBox();
            this.grdResult = new DataGridView();
            this.btnBefore = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(10, 10);
            this.lblMessage.Size = new Size(480, 22);
            this.cmbAllHandle.Location = new Point(500, 8);
            this.cmbAllHandle.Size = new Size(190, 22);
            this.cmbAllHandle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAllHandle.Items.AddRange(Handles);
            this.cmbAllHandle.SelectedIndexChanged += new EventHandler(this.cmbAllHandle_SelectedIndexChanged);

            this.grdResult.Location = new Point(10, 40);
            this.grdResult.Size = new Size(680, 355);
            this.grdResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdResult.AllowUserToAddRows = false;
            this.grdResult.RowHeadersVisible = false;
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "itemId", Visible = false });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "shopId", Visible = false });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "shopItemId", Visible = false });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "sourceName", HeaderText = "资料-商品名称", Width = 170, ReadOnly = true });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "sourceCode", HeaderText = "资料-商家编码", Width = 80, ReadOnly = true });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "shopName", HeaderText = "店铺中-商品名称", Width = 170, ReadOnly = true });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "shopCode", HeaderText = "店铺中-商家编码", Width = 80, ReadOnly = true });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "checkResult", HeaderText = "检测结果", Width = 70, ReadOnly = true });
            DataGridViewComboBoxColumn handleColumn = new DataGridViewComboBoxColumn() { Name = "handle", HeaderText = "处理方式", Width = 80 };
            handleColumn.Items.AddRange(Handles);
            this.grdResult.Columns.Add(handleColumn);
            this.grdResult.Columns.Add(new DataGridViewLinkColumn() { Name = "modify", HeaderText = "操作", Width = 40 });
            this.grdResult.CellContentClick += new DataGridViewCellEventHandler(this.grdResult_CellContentClick);

            this.btnBefore.Location = new Point(510, 405);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);
            this.btnNext.Location = new Point(600, 405);
            this.btnNext.Size = new Size(90, 26);
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Text = "下一步：上传";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.cmbAllHandle);
            this.Controls.Add(this.grdResult);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnNext);
            this.Name = "MGJCheckItemResultView";
            this.Size = new Size(700, 440);
            this.ResumeLayout(false);
        }
    }
}
