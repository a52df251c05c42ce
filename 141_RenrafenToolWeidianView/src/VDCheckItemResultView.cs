/*
 * Fourth wizard page: shows each converted item with its check result and, for items that already
 * exist in the shop, lets the user choose whether to skip them or upload them as new. The handlers
 * treat grid row i as entry i of _resultList, matching the order in which BindGridView adds rows.
 * The upload button gathers the duplicate choices into a map and passes it to the presenter, and
 * RefreshCheckItemResult updates names and prices after an edit.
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
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.View
{
    /// <summary>
    /// 转换结果和重复铺货检测结果：重复的宝贝可选放弃上传或作为新宝贝上传，然后上传
    /// </summary>
    public class VDCheckItemResultView : XtraUserControl, IVDCheckItemResultView
    {
        /// <summary>
        /// Display texts of the two choices; btnNext sends the chosen text itself to the presenter,
        /// so these strings are also the values it receives.
        /// </summary>
        private const string WaiveUpload = "放弃上传";
        private const string NewInsertUpload = "新增上传";
        private IList<VDCheckItemResultViewEntity> _resultList = new List<VDCheckItemResultViewEntity>();
        private LabelControl lblMessage;
        private DataGridView grdItems;
        private SimpleButton btnNext;

        public VDCheckItemResultView()
        {
            InitializeComponent();
        }

        public IVDCheckItemResultPresenter VDCheckItemResultPresenter { get; set; }

        public void BindGridView(IList<VDCheckItemResultViewEntity> vdCheckItemResultList, bool isFirst)
        {
            _resultList = vdCheckItemResultList ?? new List<VDCheckItemResultViewEntity>();
            this.grdItems.Rows.Clear();
            int repeatCount = 0;
            foreach (VDCheckItemResultViewEntity result in _resultList)
            {
                int index = this.grdItems.Rows.Add(result.ItemId, result.SourceItemName, DataConvert.ToString(result.Price), result.ShopSortNames, result.CheckReuslt, null, "编辑");
                DataGridViewCell cell = this.grdItems.Rows[index].Cells["state"];
                // An item with no ShopItemId is not a duplicate, so its state cell shows a fixed,
                // read-only upload text. A duplicate instead gets a combo cell preset from
                // VDCheckItemState.
                if (string.IsNullOrEmpty(result.ShopItemId))
                {
                    cell.Value = "上传";
                    cell.ReadOnly = true;
                }
                else
                {
                    repeatCount++;
                    DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                    comboCell.Items.AddRange(WaiveUpload, NewInsertUpload);
                    // Any state other than waiveUpload shows as the new-insert choice.
                    comboCell.Value = result.VDCheckItemState == VDCheckItemStateEnum.waiveUpload ? WaiveUpload : NewInsertUpload;
                    this.grdItems.Rows[index].Cells["state"] = comboCell;
                }
            }
            this.lblMessage.Text = "共6步，当前第4步，转换结果：共" + _resultList.Count + "条宝贝，与店铺中宝贝重复" + repeatCount + "条";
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
        /// 宝贝编辑后刷新名称和价格
        /// </summary>
        public void RefreshCheckItemResult(IList<Sp_item> spItemList)
        {
            // Every row is compared with every item, so the work is rows × items; items not in the
            // grid are ignored.
            foreach (DataGridViewRow row in this.grdItems.Rows)
            {
                foreach (Sp_item item in spItemList)
                {
                    if (item.Id == DataConvert.ToInt(row.Cells["itemId"].Value))
                    {
                        row.Cells["name"].Value = item.Name;
                        row.Cells["price"].Value = DataConvert.ToString(item.Price);
                    }
                }
            }
        }

        private void grdItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && this.grdItems.Columns[e.ColumnIndex].Name == "modify")
            {
                // The presenter receives the Ids of all listed items together with the Id and shop
                // of the clicked one.
                VDCheckItemResultViewEntity result = _resultList[e.RowIndex];
                List<int> itemIdList = new List<int>();
                foreach (VDCheckItemResultViewEntity r in _resultList)
                {
                    itemIdList.Add(r.ItemId);
                }
                VDCheckItemResultPresenter.OnModifyItem(itemIdList, result.ItemId, result.ShopId);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_resultList.Count <= 0)
            {
                XtraMessageBox.Show("没有可以上传的宝贝", "提示消息");
                return;
            }
            // EndEdit commits a combo selection that is still being edited, so the value read
            // below is the one on screen.
            this.grdItems.EndEdit();
            Dictionary<int, Dictionary<int, string>> checkItemResult = new Dictionary<int, Dictionary<int, string>>();
            for (int i = 0; i < _resultList.Count; i++)
            {
                if (!string.IsNullOrEmpty(_resultList[i].ShopItemId))
                {
                    string state = DataConvert.ToString(this.grdItems.Rows[i].Cells["state"].Value);
                    // Only duplicates are added, each mapping item Id to its shop item Id and
                    // chosen text. For example, item 7 matching shop item 900 with the skip text
                    // chosen becomes {7: {900: skip text}}.
                    checkItemResult[_resultList[i].ItemId] = new Dictionary<int, string> { { DataConvert.ToInt(_resultList[i].ShopItemId), state } };
                }
            }
            VDCheckItemResultPresenter.NextStep(checkItemResult);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.grdItems = new DataGridView();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(10, 10);
            this.lblMessage.Size = new Size(680, 22);

            this.grdItems.Location = new Point(10, 40);
            this.grdItems.Size = new Size(680, 355);
            this.grdItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "itemId", HeaderText = "编号", Width = 50, ReadOnly = true });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "name", HeaderText = "宝贝名称", Width = 230, ReadOnly = true });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "price", HeaderText = "价格", Width = 60, ReadOnly = true });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "shopSort", HeaderText = "所属分类", Width = 100, ReadOnly = true });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "checkResult", HeaderText = "检测结果", Width = 70, ReadOnly = true });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "state", HeaderText = "处理方式", Width = 90 });
            this.grdItems.Columns.Add(new DataGridViewLinkColumn() { Name = "modify", HeaderText = "操作", Width = 50 });
            this.grdItems.CellContentClick += new DataGridViewCellEventHandler(this.grdItems_CellContentClick);

            this.btnNext.Location = new Point(610, 405);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Text = "上传";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.btnNext);
            this.Name = "VDCheckItemResultView";
            this.Size = new Size(700, 440);
            this.ResumeLayout(false);
        }
    }
}
