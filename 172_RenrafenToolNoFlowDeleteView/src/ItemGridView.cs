/*
 * An abstract base control for the no-flow item pages. It lists items in a checkable grid, with
 * each row's Tag holding its ItemSycmViewEntity, and it runs export, delist, delete and record
 * removal on the checked rows. Subclasses supply storage and the shop through UpdateState,
 * RemoveItems, Export and GetShopId. Delist and delete call the Taobao item API row by row, then
 * store the new state only for the ids that succeeded. Export saves the chosen paths into user
 * config, hands the items to Export and remembers their ids. HideProgressBar, called when the
 * export ends, then marks those ids 已导出. The progress methods re-post themselves to the UI thread,
 * so they can be called from worker threads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Top.Api.Request;

namespace Renrafen.Tool.NoFlowDelete.View
{
    /// <summary>
    /// 无流量商品列表页面的共同部分：可勾选的商品表、进度条、导出/下架/删除
    /// （NoFlowResultView 显示刚找到的商品，NoFlowDeleteView 显示保存的商品）
    /// </summary>
    public abstract class ItemGridView : XtraUserControl
    {
        /// <summary>
        /// Column order matters: BindItems adds row values by position, in the order colCheck,
        /// colItemId, colTitle, colCode, colPv, colUv, colState.
        /// </summary>
        protected DataGridView dgvItems;
        protected LabelControl lblInfo;
        protected ProgressBar pbProgress;
        protected LabelControl lblProgress;

        /// <summary>
        /// Holds the ids of the last export batch. It is replaced on each export and emptied after
        /// HideProgressBar marks the items, so a second HideProgressBar changes nothing.
        /// </summary>
        private List<string> _exportingIds = new List<string>();

        protected ItemGridView()
        {
            this.SuspendLayout();
            this.lblInfo = new LabelControl();
            this.lblInfo.Location = new Point(12, 10);
            this.lblInfo.Size = new Size(736, 20);

            this.dgvItems = new DataGridView();
            this.dgvItems.Location = new Point(12, 36);
            this.dgvItems.Size = new Size(736, 330);
            // The grid is anchored on all four sides, so it absorbs resizing while the progress
            // bar, label and buttons stay pinned to the bottom.
            this.dgvItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The checkbox column is the only editable one, because every text column is created
            // ReadOnly.
            DataGridViewCheckBoxColumn colCheck = new DataGridViewCheckBoxColumn();
            colCheck.Name = "colCheck";
            colCheck.HeaderText = "选择";
            colCheck.Width = 40;
            this.dgvItems.Columns.Add(colCheck);
            AddTextColumn("colItemId", "商品ID", 100);
            AddTextColumn("colTitle", "商品标题", 280);
            AddTextColumn("colCode", "商家编码", 90);
            AddTextColumn("colPv", "浏览量", 60);
            AddTextColumn("colUv", "访客数", 60);
            AddTextColumn("colState", "状态", 70);

            this.pbProgress = new ProgressBar();
            this.pbProgress.Location = new Point(12, 372);
            this.pbProgress.Size = new Size(736, 18);
            this.pbProgress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pbProgress.Visible = false;
            this.lblProgress = new LabelControl();
            this.lblProgress.Location = new Point(12, 394);
            this.lblProgress.Size = new Size(736, 18);
            this.lblProgress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lblProgress);
            AnchorStyles bottomLeft = AnchorStyles.Bottom | AnchorStyles.Left;
            // 全选 only checks rows; there is no matching uncheck.
            this.Controls.Add(ViewHelper.NewButton("全选", 12, 420, 60, bottomLeft, (s, e) => CheckAll()));
            this.Controls.Add(ViewHelper.NewButton("导出", 78, 420, 70, bottomLeft, this.btnExport_Click));
            this.Controls.Add(ViewHelper.NewButton("下架", 154, 420, 70, bottomLeft, (s, e) => Operate(true)));
            this.Controls.Add(ViewHelper.NewButton("删除商品", 230, 420, 80, bottomLeft, (s, e) => Operate(false)));
            this.Controls.Add(ViewHelper.NewButton("移除记录", 316, 420, 80, bottomLeft, this.btnRemove_Click));
            this.Size = new Size(760, 460);
            this.ResumeLayout(false);
        }

        private void AddTextColumn(string name, string header, int width)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.HeaderText = header;
            column.Width = width;
            column.ReadOnly = true;
            this.dgvItems.Columns.Add(column);
        }

        #region 由页面实现

        /// <summary>
        /// 修改商品的处理状态
        /// </summary>
        protected abstract void UpdateState(string itemIds, int state);

        /// <summary>
        /// 删除商品记录
        /// </summary>
        protected abstract void RemoveItems(string itemIds);

        /// <summary>
        /// 下载并导出这些商品
        /// </summary>
        protected abstract void Export(IList<Sp_waitDownloadItem> itemList);

        /// <summary>
        /// 商品所在的店铺（sys_shop.id）
        /// </summary>
        protected abstract int GetShopId();

        #endregion

        /// <summary>
        /// 显示商品
        /// </summary>
        protected void BindItems(IList<ItemSycmViewEntity> items)
        {
            // Clearing first makes each call a full rebind rather than an append.
            this.dgvItems.Rows.Clear();
            foreach (ItemSycmViewEntity item in items)
            {
                // The state is shown by its enum name, and each row starts unchecked (false).
                int index = this.dgvItems.Rows.Add(false, item.ItemId, item.Title, item.Code, item.Pv, item.Uv, item.State.ToString());
                // The handlers below cast Tag back to ItemSycmViewEntity, so rows must be added
                // through this method.
                this.dgvItems.Rows[index].Tag = item;
            }
            this.lblInfo.Text = "共" + items.Count + "个无流量商品。";
        }

        private void CheckAll()
        {
            foreach (DataGridViewRow row in this.dgvItems.Rows)
            {
                row.Cells["colCheck"].Value = true;
            }
        }

        private List<DataGridViewRow> GetCheckedRows()
        {
            // Commits a checkbox edit still in progress; without this, the box the user just
            // clicked can still report its old value.
            this.dgvItems.EndEdit();
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.dgvItems.Rows)
            {
                if (DataConvert.ToBoolean(row.Cells["colCheck"].Value))
                {
                    rows.Add(row);
                }
            }
            // The message is shown here, but an empty list is still returned; each caller checks
            // Count and stops.
            if (rows.Count <= 0)
            {
                XtraMessageBox.Show("请先勾选商品。", "提示", MessageBoxButtons.OK);
            }
            return rows;
        }

        private static string JoinIds(List<string> ids)
        {
            // For example, ["11","12"] becomes "11,12", and an empty list becomes "".
            return string.Join(",", ids.ToArray());
        }

        private void SetState(DataGridViewRow row, NoFlowItemStateEnum state)
        {
            // The entity is updated as well as the cell, because HideProgressBar decides by
            // item.State, not by the cell text.
            ItemSycmViewEntity item = row.Tag as ItemSycmViewEntity;
            if (item != null)
            {
                item.State = state;
            }
            row.Cells["colState"].Value = state.ToString();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = GetCheckedRows();
            if (rows.Count <= 0)
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "淘宝数据包|*.csv";
                dialog.FileName = "无流量商品.csv";
                // A cancelled dialog returns before any config is written and before _exportingIds
                // is replaced.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The picture folder sits next to the CSV and is named after it. For example,
                // D:\out\无流量商品.csv gives D:\out\无流量商品.
                string photoPath = Path.Combine(Path.GetDirectoryName(dialog.FileName), Path.GetFileNameWithoutExtension(dialog.FileName));
                // These four settings are written to user config before Export runs.
                ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "fileName", dialog.FileName);
                ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "photoPath", photoPath);
                ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "isTaobao5", "false");
                ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "picOpeType", "0");
            }
            List<Sp_waitDownloadItem> itemList = new List<Sp_waitDownloadItem>();
            // A new list replaces the previous batch, so only this export's ids are marked when it
            // finishes.
            _exportingIds = new List<string>();
            foreach (DataGridViewRow row in rows)
            {
                ItemSycmViewEntity item = (ItemSycmViewEntity)row.Tag;
                Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem();
                waitItem.Sysid = 1;
                waitItem.Onlinekey = item.ItemId;
                waitItem.Name = item.Title;
                waitItem.Detailurl = item.Url;
                waitItem.Modifytime = DateTime.Now;
                itemList.Add(waitItem);
                _exportingIds.Add(item.ItemId);
            }
            // Hands the items to the subclass; progress calls and the final HideProgressBar arrive
            // through the methods below.
            Export(itemList);
        }

        /// <summary>
        /// 下架（true）或删除（false）勾选的商品
        /// </summary>
        private void Operate(bool delisting)
        {
            List<DataGridViewRow> rows = GetCheckedRows();
            if (rows.Count <= 0)
            {
                return;
            }
            string action = delisting ? "下架" : "删除";
            // The operation starts only on OK; Cancel or closing the box aborts before any API
            // call.
            if (XtraMessageBox.Show("确定" + action + "勾选的" + rows.Count + "个商品吗？此操作直接作用于店铺。", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // The shop id is read once and used for every row in the batch.
            int shopId = GetShopId();
            List<string> doneIds = new List<string>();
            int failCount = 0;
            foreach (DataGridViewRow row in rows)
            {
                ItemSycmViewEntity item = (ItemSycmViewEntity)row.Tag;
                // ItemId is stored as a string, while the API request takes a long num_iid.
                long numIid = DataConvert.ToLong(item.ItemId);
                TopResponse response;
                if (delisting)
                {
                    ItemUpdateDelistingRequest request = new ItemUpdateDelistingRequest();
                    request.NumIid = numIid;
                    response = ToolServer.Taobao.Item.Delisting(request, shopId);
                }
                else
                {
                    ItemDeleteRequest request = new ItemDeleteRequest();
                    request.NumIid = numIid;
                    response = ToolServer.Taobao.Item.Delete(request, shopId);
                }
                // A null response counts as a failure, just like an error response.
                if (response != null && !response.IsError)
                {
                    doneIds.Add(item.ItemId);
                    // Only rows that succeeded change state in the grid; failed rows keep their
                    // old state.
                    SetState(row, delisting ? NoFlowItemStateEnum.已下架 : NoFlowItemStateEnum.已删除);
                }
                else
                {
                    failCount++;
                    // The log gets the API error text when a response exists; a null response logs
                    // an empty reason.
                    Log.WriteLog(action + "商品" + item.ItemId + "失败：" + (response == null ? string.Empty : response.ErrMsg + " " + response.SubErrMsg));
                }
            }
            if (doneIds.Count > 0)
            {
                // A single UpdateState call stores the new state for every succeeded id, for
                // example "11,12". Nothing is stored when all rows failed.
                UpdateState(JoinIds(doneIds), (int)(delisting ? NoFlowItemStateEnum.已下架 : NoFlowItemStateEnum.已删除));
            }
            XtraMessageBox.Show(action + "成功" + doneIds.Count + "个，失败" + failCount + "个。", "提示", MessageBoxButtons.OK);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = GetCheckedRows();
            if (rows.Count <= 0)
            {
                return;
            }
            List<string> ids = new List<string>();
            foreach (DataGridViewRow row in rows)
            {
                // The loop runs over the separate list returned by GetCheckedRows, so removing
                // rows from dgvItems.Rows inside it does not disturb the iteration.
                ids.Add(((ItemSycmViewEntity)row.Tag).ItemId);
                this.dgvItems.Rows.Remove(row);
            }
            // Only the records are removed; the shop items themselves are not touched.
            RemoveItems(JoinIds(ids));
            this.lblInfo.Text = "共" + this.dgvItems.Rows.Count + "个无流量商品。";
        }

        #region 进度

        public void InitialProgressBar(string taskInfo, int maxValue, int curValue)
        {
            if (this.InvokeRequired)
            {
                // Off the UI thread, the same call is queued onto the UI thread with BeginInvoke
                // and this invocation returns at once, without waiting for it to run.
                this.BeginInvoke(new Action<string, int, int>(InitialProgressBar), taskInfo, maxValue, curValue);
                return;
            }
            this.pbProgress.Visible = true;
            // Maximum is set to at least 0 and Value is clamped into [0, Maximum], because
            // ProgressBar rejects a Value outside that range.
            this.pbProgress.Maximum = Math.Max(maxValue, 0);
            this.pbProgress.Value = Math.Max(0, Math.Min(curValue, this.pbProgress.Maximum));
            this.lblProgress.Text = taskInfo;
        }

        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<ProgressBarViewEntity>(ShowCurrentProgress), viewEntity);
                return;
            }
            // Visible is set here too, so an update shows the bar even if InitialProgressBar was
            // never called.
            this.pbProgress.Visible = true;
            this.pbProgress.Maximum = Math.Max(viewEntity.MaxValue, 0);
            this.pbProgress.Value = Math.Max(0, Math.Min(viewEntity.CurValue, this.pbProgress.Maximum));
            this.lblProgress.Text = (viewEntity.TaskInfo ?? string.Empty) + " " + (viewEntity.ProgressInfo ?? string.Empty);
        }

        /// <summary>
        /// 导出结束：导出的商品记为已导出
        /// </summary>
        public void HideProgressBar()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(HideProgressBar));
                return;
            }
            this.pbProgress.Visible = false;
            this.lblProgress.Text = string.Empty;
            // When no export is pending, hiding the bar only clears the label.
            if (_exportingIds.Count > 0)
            {
                // The stored state becomes 已导出 for every exported id. In the grid only rows still
                // 未处理 change, so a row already 已下架 or 已删除 keeps its label.
                UpdateState(JoinIds(_exportingIds), (int)NoFlowItemStateEnum.已导出);
                foreach (DataGridViewRow row in this.dgvItems.Rows)
                {
                    ItemSycmViewEntity item = row.Tag as ItemSycmViewEntity;
                    if (item != null && _exportingIds.Contains(item.ItemId) && item.State == NoFlowItemStateEnum.未处理)
                    {
                        SetState(row, NoFlowItemStateEnum.已导出);
                    }
                }
                _exportingIds = new List<string>();
            }
        }

        #endregion
    }
}
