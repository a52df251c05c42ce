/*
 * Lists waybills in a grid, filtered by the print-state and time combos and a search box, and runs
 * each toolbar action on the rows whose check box column is ticked. Buttons and links hand the
 * ticked Ids to the presenter or open a dialog, and then rebuild the grid through RefreshList.
 * ShowPrintDetail clears the grid and every tick on each rebuild, so any tick that must survive
 * has to be set again afterwards. The grid rows, with their hidden Id column, are the only state
 * the handlers share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.Print.Common;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Print.View
{
    /// <summary>
    /// 首页：运单列表，导入、录入、修改、批量修改、删除和打印运单
    /// </summary>
    public partial class StartPageView : XtraUserControl, IStartPageView, IViewBase
    {
        public StartPageView()
        {
            InitializeComponent();
            // Index 0 on cmbState falls into the "other" branch of RefreshList, so the first
            // search returns orders in every state.
            cmbState.SelectedIndex = 0;
            cmbTime.SelectedIndex = 0;
        }

        #region IView成员
        /// <summary>
        /// 首页Presenter
        /// </summary>
        public IStartPagePresenter ChooseItemPresenter { get; set; }

        /// <summary>
        /// 设置运单列表
        /// </summary>
        public void ShowPrintDetail(IList<Dy_order> dyOrderList)
        {
            // Old rows and ticks are dropped, so ticks never carry over from one query to the
            // next.
            dgvOrders.Rows.Clear();
            // The select-all box is reset to match, since every new row starts unticked.
            ckAll.Checked = false;
            if (dyOrderList != null)
            {
                foreach (Dy_order dyOrder in dyOrderList)
                {
                    int index = dgvOrders.Rows.Add();
                    DataGridViewRow row = dgvOrders.Rows[index];
                    // Each row starts with an explicit false, so GetCheckedIdList sees an unticked
                    // box rather than an empty cell.
                    row.Cells["colCheck"].Value = false;
                    row.Cells["Id"].Value = dyOrder.Id;
                    row.Cells["Receivername"].Value = dyOrder.Receivername;
                    row.Cells["Receivertel"].Value = dyOrder.Receivertel;
                    row.Cells["Receiverarea"].Value = dyOrder.Receiverarea;
                    row.Cells["Receiveraddress"].Value = dyOrder.Receiveraddress;
                    row.Cells["Ordercode"].Value = dyOrder.Ordercode;
                    row.Cells["Productname"].Value = dyOrder.Productname;
                    row.Cells["Waybillid"].Value = dyOrder.Waybillid;
                    // Only State 1 is shown as printed; 0 and any other value are shown as not
                    // printed.
                    row.Cells["State"].Value = dyOrder.State == 1 ? "已打印" : "未打印";
                    row.Cells["Modifytime"].Value = dyOrder.Modifytime.ToString("yyyy-MM-dd HH:mm");
                }
            }
            // A null list leaves the grid empty, and the label reports the grid row count, not the
            // list length.
            lblCount.Text = "共" + dgvOrders.Rows.Count + "条快递单";
        }

        /// <summary>
        /// 在工具中显示首页
        /// </summary>
        public void ShowView()
        {
            // If no host view is registered for the tool code, nothing is displayed and no error
            // is raised.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 勾选的运单Id
        /// </summary>
        private IList<int> GetCheckedIdList()
        {
            IList<int> idList = new List<int>();
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                // The tick is read from the grid, so it is up to date only after
                // dgvOrders_CurrentCellDirtyStateChanged has committed the edit.
                if (DataConvert.ToBoolean(row.Cells["colCheck"].Value))
                {
                    idList.Add(DataConvert.ToInt(row.Cells["Id"].Value));
                }
            }
            return idList;
        }

        /// <summary>
        /// 按查询条件刷新运单列表
        /// </summary>
        private void RefreshList()
        {
            // 状态：0 未打印，1 已打印，其它为全部
            int state = cmbState.SelectedIndex == 1 ? 0 : (cmbState.SelectedIndex == 2 ? 1 : 2);
            try
            {
                // The search text is trimmed, but the time filter is passed as the combo's display
                // text, not its index.
                ShowPrintDetail(ChooseItemPresenter.DataOperatePresenter.SelectDyorderList(txtSearch.Text.Trim(), state, cmbTime.Text));
            }
            catch (Exception ex)
            {
                // When the query throws, the grid keeps its previous rows, so the list can be out
                // of date.
                Log.WriteLog("查询快递单出错！" + ex);
                XtraMessageBox.Show("查询快递单出错！");
            }
        }
        #endregion

        #region 事件
        private void butSearch_Click(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void butImport_Click(object sender, EventArgs e)
        {
            ImportDataView importDataView = new ImportDataView();
            importDataView.ShowDialog();
            // The list is reloaded however the import dialog was closed.
            RefreshList();
        }

        private void butEntry_Click(object sender, EventArgs e)
        {
            ChooseItemPresenter.StartEntry();
            RefreshList();
        }

        private void butPrint_Click(object sender, EventArgs e)
        {
            IList<int> idList = GetCheckedIdList();
            if (idList.Count <= 0)
            {
                XtraMessageBox.Show("请勾选要打印的快递单！");
                return;
            }
            IList<int> needOrderIdList;
            // needOrderIdList returns the Ids that the presenter left unprinted because their
            // receiver details are incomplete.
            ChooseItemPresenter.StartPrint(idList, out needOrderIdList);
            RefreshList();
            // 收件人信息不全的运单保持勾选，以便编辑
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                row.Cells["colCheck"].Value = needOrderIdList.Contains(DataConvert.ToInt(row.Cells["Id"].Value));
            }
        }

        private void butTemplate_Click(object sender, EventArgs e)
        {
            TemplateSetView templateSetView = new TemplateSetView(string.Empty);
            templateSetView.ShowDialog();
        }

        private void butSender_Click(object sender, EventArgs e)
        {
            SenderMsgView senderMsgView = new SenderMsgView();
            senderMsgView.ShowDialog();
        }

        private void butDelete_Click(object sender, EventArgs e)
        {
            IList<int> idList = GetCheckedIdList();
            if (idList.Count <= 0)
            {
                XtraMessageBox.Show("请勾选要删除的快递单！");
                return;
            }
            // Nothing is deleted unless the user confirms with OK; the prompt shows how many
            // orders are ticked.
            if (XtraMessageBox.Show("您确定要删除勾选的" + idList.Count + "条快递单吗？", "删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            foreach (int id in idList)
            {
                // Orders are deleted one Id at a time, and the grid is reloaded only after the
                // whole loop has finished.
                ChooseItemPresenter.DataOperatePresenter.DeleteItems(id);
            }
            RefreshList();
        }

        /// <summary>
        /// 批量修改：链接的名称就是批量修改的类型
        /// </summary>
        private void linkBatch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            IList<int> idList = GetCheckedIdList();
            if (idList.Count <= 0)
            {
                XtraMessageBox.Show("请勾选要修改的快递单！");
                return;
            }
            // The sender's Control.Name is passed as it stands, so renaming a link changes what
            // the presenter receives.
            ChooseItemPresenter.BatchModifyInfo(idList, ((Control)sender).Name);
            RefreshList();
        }

        private void dgvOrders_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives a row index of -1 and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            ChooseItemPresenter.EditOrderInfo(DataConvert.ToInt(dgvOrders.Rows[e.RowIndex].Cells["Id"].Value));
            RefreshList();
        }

        /// <summary>
        /// 勾选立即生效，勾选的运单不必等单元格离开编辑状态
        /// </summary>
        private void dgvOrders_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvOrders.IsCurrentCellDirty)
            {
                // Without this commit, a clicked check box stays in edit mode and keeps its old
                // value until the cell loses focus.
                dgvOrders.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void ckAll_Click(object sender, EventArgs e)
        {
            // Every row takes the select-all box's current Checked value, so one click ticks or
            // clears the whole list.
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                row.Cells["colCheck"].Value = ckAll.Checked;
            }
        }
        #endregion
    }
}
