/*
 * Shows the scraped items in a checkbox grid as one step of a step-by-step wizard, and passes the
 * user's choices to Presenter. ShowItem fills the grid and stores each Sp_item in its row's Tag.
 * The next-step, export, filter and delete handlers read items back from those Tags or from hidden
 * cells. Intial must build the columns before ShowItem runs, because rows are filled by column
 * name. Deletions call Presenter.DeleteItem before removing rows locally, and the row headers are
 * renumbered after rows are filled or removed. Presenter must be set before any handler that calls
 * it fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchJD.Common;
using Renrafen.Tool.SnatchJD.IPresenter;
using Renrafen.Tool.SnatchJD.IView;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.IO;


namespace Renrafen.Tool.SnatchJD.View
{
    public partial class ShowDownloadItemsView : XtraUserControl, IShowDownloadItemsView, IStop
    {
        public ShowDownloadItemsView()
        {
            // InitializeComponent creates the controls. Intial then replaces the grid's columns
            // with the fixed set that ShowItem and the handlers look up by name.
            InitializeComponent();
            Intial();

            // The drop-down menu gets two entries. Each one exports only the selected rows whose
            // Sysid matches its target.
            DXPopupMenu dxp = new DXPopupMenu();
            DXMenuItem miExportTaobao = new DXMenuItem() { Caption = "导出淘宝数据" };
            miExportTaobao.Click += miExportTaobao_Click;
            dxp.Items.Add(miExportTaobao);
            DXMenuItem miExportPaipai = new DXMenuItem() { Caption = "导出拍拍数据" };
            miExportPaipai.Click += miExportPaipai_Click;
            dxp.Items.Add(miExportPaipai);
            ddbExport.DropDownControl = dxp;

            // Centers the two step buttons on splitContainer1 with a 10px gap between them. For
            // example, with width 965 and buttons 75 wide, BeforeStep.Left = 482 - 75 - 5 = 402
            // and NextStep.Left = 402 + 75 + 10 = 487.
            btnBeforeStep.Left = splitContainer1.Width / 2 - btnBeforeStep.Width - 5;
            btnNextStep.Left = btnBeforeStep.Left + btnBeforeStep.Width + 10;
        }

        //导出淘宝数据
        void miExportTaobao_Click(object sender, EventArgs e)
        {
            // Selected rows from other platforms are dropped. If nothing remains, the user is told
            // and the presenter is not called.
            IList<Sp_item> list = GetChooseItem(SysEnumSnatch.Taobao);
            if (list == null || list.Count <= 0)
            {
                XtraMessageBox.Show("您没有选择淘宝商品，请先选择", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }
            Presenter.OnExportItem(SysEnumSnatch.Taobao, list);
        }

        //导出拍拍数据
        void miExportPaipai_Click(object sender, EventArgs e)
        {
            // Same flow as the Taobao export, filtered on the Paipai Sysid.
            IList<Sp_item> list = GetChooseItem(SysEnumSnatch.Paipai);
            if (list == null || list.Count <= 0)
            {
                XtraMessageBox.Show("您没有选择拍拍商品，请先选择", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }
            Presenter.OnExportItem(SysEnumSnatch.Paipai, list);
        }

        /// <summary>
        /// 显示抓取下来的商品
        /// </summary>
        public void ShowItem(string downLoadMsg, IList<Sp_item> list, bool isExcludeHistoryData)
        {
            // Setting Checked in code does not raise the Click event, so this does not re-trigger
            // the reload in ckShowHistoryData_Click.
            ckExcludeHistoryData.Checked = isExcludeHistoryData;
            // A null or empty message keeps the label's current text.
            if (!String.IsNullOrEmpty(downLoadMsg))
            {
                lblDownLoadMsg.Text = downLoadMsg;
            }
            // Rows are cleared before the empty-list check, so a null or empty list leaves the
            // grid empty.
            dgvDownLoadItem.Rows.Clear();

            // Asks the tool view found for CommonData.ToolCode to display this control. This is
            // skipped when the lookup returns null.
            ToolViewBase tvb = ToolInfo.GetToolView(CommonData.ToolCode);
            if (tvb != null)
            {
                tvb.DisplayView(this);
            }

            if (list == null || list.Count == 0)
            {
                return;
            }

            foreach (Sp_item sp in list)
            {
                // Each item becomes one row. The Sp_item itself goes into row.Tag, which
                // GetALLItem and GetChooseItem read back.
                int index = dgvDownLoadItem.Rows.Add();
                DataGridViewRow row = dgvDownLoadItem.Rows[index];
                row.Cells["Id"].Value = sp.Id;
                row.Cells["Name"].Value = sp.Name;
                row.Cells["Sysid"].Value = sp.Sysid;
                // Sysid 1, 2, 7 and 9 get a platform label; any other value leaves SysInfo empty.
                if (sp.Sysid == 1)
                {
                    row.Cells["SysInfo"].Value = "淘宝网";
                }
                else if (sp.Sysid == 2)
                {
                    row.Cells["SysInfo"].Value = "拍拍网";
                }
                else if (sp.Sysid == 7)
                {
                    row.Cells["SysInfo"].Value = "阿里巴巴";
                }
                else if (sp.Sysid == 9)
                {
                    row.Cells["SysInfo"].Value = "京东商城";
                }
                row.Cells["Price"].Value = sp.Price;
                row.Cells["Delete"].Value = "删除";
                row.Cells["showUrl"].Value = sp.Showurl;
                row.Tag = sp;
            }
            // Numbers the new rows' headers starting from 1.
            SortGridRowHeaderIndex(dgvDownLoadItem);
        }

        /// <summary>
        /// Writes 1-based sequence numbers only into the headers of visible rows, so a hidden row
        /// uses no number and keeps its old header value. For example, rows that are visible,
        /// hidden, visible get 1, unchanged, 2.
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int sortIndex = 1;
            for (int rowIndex = 0; rowIndex < dgvGrid.Rows.Count; rowIndex++)
            {
                if (dgvGrid.Rows[rowIndex].Visible)
                {
                    dgvGrid.Rows[rowIndex].HeaderCell.Value = sortIndex.ToString();
                    sortIndex++;
                }
            }
        }

        private void dgvDownLoadItem_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on headers give negative indexes and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Only the Delete link column deletes. The item is deleted through the presenter by
            // its hidden Id before the row is removed from the grid. Renumbering runs after every
            // valid cell click, even when nothing was deleted.
            if (dgvDownLoadItem.Columns[e.ColumnIndex].Name == "Delete")
            {
                if (XtraMessageBox.Show("您是否确定删除此商品", "抓取商品提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    Presenter.DeleteItem(DataConvert.ToInt(dgvDownLoadItem.Rows[e.RowIndex].Cells["Id"].Value));
                    dgvDownLoadItem.Rows.Remove(dgvDownLoadItem.Rows[e.RowIndex]);
                }
            }
            SortGridRowHeaderIndex(dgvDownLoadItem);
        }

        //下一步
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Stays true unless the smart filter reports failure through its ref parameter. In
            // that case the click ends without moving on.
            bool isSuccess = true;
            // Saves the exclude-history choice as user config so later sessions can restore it.
            ConfigData.SetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, DataConvert.ToString(ckExcludeHistoryData.Checked));
            // Every row goes forward, whether or not it is checked or selected.
            IList<Sp_item> list = GetALLItem();
            // The setting is read as a string with "false" as the default, then parsed by
            // Convert.ToBoolean.
            bool isSmartFilter = Convert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "FilterSet", "SmartFilter", "false"));
            if (isSmartFilter)
            {
                list = Presenter.AutomaticCapFilter(list, ckExcludeHistoryData.Checked, ref isSuccess);
            }


            // Checked after filtering, so a filter that removes every item also blocks the next
            // step.
            if (list == null || list.Count == 0)
            {
                XtraMessageBox.Show("没有商品进入下一步操作，请重新抓取", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }
            if (isSuccess)
            {
                Presenter.OnNext(list);
            }
        }

        //上一步
        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            Presenter.OnBeforeStep();
        }

        /// <summary>
        /// Collects the Tag items of the selected rows, skipping rows whose Tag is not an Sp_item.
        /// </summary>
        private IList<Sp_item> GetChooseItem()
        {
            IList<Sp_item> list = new List<Sp_item>();
            Sp_item item = null;
            for (int i = 0; i < dgvDownLoadItem.SelectedRows.Count; i++)
            {
                item = dgvDownLoadItem.SelectedRows[i].Tag as Sp_item;
                if (item != null)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Collects the items of all rows, ignoring selection and checkboxes.
        /// </summary>
        private IList<Sp_item> GetALLItem()
        {
            IList<Sp_item> list = new List<Sp_item>();
            Sp_item item = null;
            for (int i = 0; i < dgvDownLoadItem.Rows.Count; i++)
            {
                item = dgvDownLoadItem.Rows[i].Tag as Sp_item;
                if (item != null)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Like GetChooseItem, but also requires Sysid to equal the enum's integer value.
        /// </summary>
        private IList<Sp_item> GetChooseItem(SysEnumSnatch sysEnum)
        {
            IList<Sp_item> list = new List<Sp_item>();
            Sp_item item = null;
            for (int i = 0; i < dgvDownLoadItem.SelectedRows.Count; i++)
            {
                item = dgvDownLoadItem.SelectedRows[i].Tag as Sp_item;
                if (item != null && item.Sysid == (int)sysEnum)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        public IShowDownloadItemsPresenter Presenter { get; set; }

        /// <summary>
        /// Fixed value that identifies this control as the download step.
        /// </summary>
        public StepEnum stepEnum
        {
            get { return StepEnum.DownLoad; }
        }

        private void lnkRestart_Click(object sender, EventArgs e)
        {
            // Restart only goes ahead after the user confirms.
            if (XtraMessageBox.Show("重新抓取后，会把当前数据删除，您确定要重新抓取吗?", "抓取商品提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                Presenter.OnRestart();
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void linkAll_Click(object sender, EventArgs e)
        {
            // Sets the checkbox and the row selection together, so checkbox-based batch delete and
            // selection-based export see the same rows.
            for (int i = 0; i < dgvDownLoadItem.Rows.Count; i++)
            {
                dgvDownLoadItem.Rows[i].Cells["checkBox"].Value = true;
                dgvDownLoadItem.Rows[i].Selected = true;
            }
        }

        /// <summary>
        /// 反选
        /// </summary>
        private void linkFan_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvDownLoadItem.Rows.Count; i++)
            {
                // Inverts based on the checkbox value, not on the current selection, and sets both
                // the checkbox and the selection to the negation.
                bool selected = DataConvert.ToBoolean(dgvDownLoadItem.Rows[i].Cells["checkBox"].Value);
                dgvDownLoadItem.Rows[i].Cells["checkBox"].Value = !selected;
                dgvDownLoadItem.Rows[i].Selected = !selected;
            }
        }

        /// <summary>
        /// 全不选
        /// </summary>
        private void linkNo_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvDownLoadItem.Rows.Count; i++)
            {
                // Clears the checkbox and the selection together, keeping them in step as linkAll
                // does.
                dgvDownLoadItem.Rows[i].Cells["checkBox"].Value = false;
                dgvDownLoadItem.Rows[i].Selected = false;
            }
        }

        private void Intial()
        {
            // Clears any existing columns first, then adds the checkbox column that the select
            // links and batch delete read.
            dgvDownLoadItem.Columns.Clear();
            dgvDownLoadItem.AddCheckBoxColumn();

            // showUrl, Id and Sysid are hidden. They carry the data used by link export, deletion
            // and filtering.
            dgvDownLoadItem.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "showUrl",
                ValueType = typeof(string),
                HeaderText = "详情",
                Visible = false
            });
            dgvDownLoadItem.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Id",
                ValueType = typeof(Int32),
                HeaderText = "",
                Visible = false
            });
            dgvDownLoadItem.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Sysid",
                ValueType = typeof(Int32),
                HeaderText = "",
                Visible = false
            });
            dgvDownLoadItem.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Name",
                ValueType = typeof(string),
                HeaderText = "商品名称",
                Visible = true,
                Width = 550,
                MinimumWidth = 100
            });
            dgvDownLoadItem.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "SysInfo",
                ValueType = typeof(Int32),
                HeaderText = "所属平台",
                Width = 100,
                MinimumWidth = 100
            });


            // Right-aligned. The "F2" format shows two decimals, so 12.5 displays as 12.50.
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
            {
                Name = "Price",
                ValueType = typeof(decimal),
                HeaderText = "价格",
                MinimumWidth = 60
            };
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.DefaultCellStyle.Format = "F2";
            this.dgvDownLoadItem.Columns.Add(column);

            // The link text is set per row in ShowItem. Clicks are handled in
            // dgvDownLoadItem_CellMouseDown.
            DataGridViewLinkColumn column2 = new DataGridViewLinkColumn
            {
                Name = "Delete",
                HeaderText = "",
                Visible = true,
                MinimumWidth = 60,
            };
            column2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column2.ValueType = typeof(decimal);
            this.dgvDownLoadItem.Columns.Add(column2);
        }

        public void Stop()
        {
        }

        private void splitContainer1_SizeChanged(object sender, EventArgs e)
        {
            // Repeats the constructor's centering whenever the container is resized.
            btnBeforeStep.Left = splitContainer1.Width / 2 - btnBeforeStep.Width - 5;
            btnNextStep.Left = btnBeforeStep.Left + btnBeforeStep.Width + 10;
        }


        private void ckShowHistoryData_Click(object sender, EventArgs e)
        {
            // Reloads the list through the presenter with the new checkbox state and an empty
            // string argument.
            bool isExcludeHistoryData = ckExcludeHistoryData.Checked;
            Presenter.OnShowSpItemList(isExcludeHistoryData, string.Empty);
        }

        private void btnClearHistoryData_Click(object sender, EventArgs e)
        {
            // After clearing, the list is reloaded with the current checkbox state. An exception
            // is only logged, which skips both the success message and the reload.
            if (XtraMessageBox.Show("清除抓取历史，会把曾经处理过的商品记录（只是记录）全部删除，您确定要清除吗?", "提示信息", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    Presenter.OnClearHistoryData();

                    XtraMessageBox.Show("清除已完成。", "提示信息");
                    Presenter.OnShowSpItemList(ckExcludeHistoryData.Checked, string.Empty);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }

        private void btnDelMore_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("您是否确定批量删除选中商品", "显示商品提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Rows and ids are gathered first and removed afterwards, so the Rows collection
                // is not changed while it is being enumerated. Selection is based on the checkbox,
                // not on the highlighted rows.
                List<DataGridViewRow> deleteRows = new List<DataGridViewRow>();
                List<int> itemIdList = new List<int>();

                foreach (DataGridViewRow row in dgvDownLoadItem.Rows)
                {
                    DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)row.Cells["checkBox"];
                    if (DataConvert.ToBoolean(checkCell.Value))
                    {
                        deleteRows.Add(row);
                        itemIdList.Add(DataConvert.ToInt(row.Cells["id"].Value));
                    }
                }

                // Every presenter delete runs before any row is removed from the grid.
                foreach (int id in itemIdList)
                {
                    Presenter.DeleteItem(id);
                }
                foreach (DataGridViewRow row in deleteRows)
                {
                    dgvDownLoadItem.Rows.Remove(row);
                }
                SortGridRowHeaderIndex(dgvDownLoadItem);
            }
        }

        private void picNew_Click(object sender, EventArgs e)
        {
            // Opens a fixed help page in the default browser.
            UrlUtil.OpenUrlUseDefaultBrowser("http://www.vendor.example/Help.aspx?id=2452");
        }

        private void btnCapFilter_Click(object sender, EventArgs e)
        {
            // The filter receives every row. An empty grid shows a message instead.
            IList<Sp_item> items = GetALLItem();
            if (items.Count == 0)
            {
                XtraMessageBox.Show("不存在过滤商品", "提示");
                return;
            }
            Presenter.CapFilter(ckExcludeHistoryData.Checked, items);
        }

        private void lnkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Exports the name and hidden showUrl of each selected row.
            if (dgvDownLoadItem.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("没有可导出的商品地址!");
                return;
            }
            List<LinkInfo> linkInfoList = new List<LinkInfo>();
            LinkInfo li = null;
            foreach(DataGridViewRow dr in dgvDownLoadItem.SelectedRows)
            {
                li = new LinkInfo();
                li.LinkName = DataConvert.ToString(dr.Cells["Name"].Value);
                li.LinkUrl = DataConvert.ToString(dr.Cells["showUrl"].Value);
                linkInfoList.Add(li);
            }

            SaveFileDialog bff = new SaveFileDialog();
            bff.Filter = "CSV文件(*.csv)|*.csv"; //设置要选择的文件的类型 

            // The default folder sits at the root of the drive that holds
            // AppConfig.CurrentDomainDirectory and is created if missing. The suggested file name
            // ends with a yyyyMMdd-HHmmss timestamp.
            DirectoryInfo dir = new DirectoryInfo(AppConfig.CurrentDomainDirectory);
            string driveTemp = dir.Root.FullName + "商品助手抓取地址";
            if (!Directory.Exists(driveTemp))
            {
                Directory.CreateDirectory(driveTemp);
            }
            bff.InitialDirectory = driveTemp;
            bff.FileName = driveTemp + "\\抓取商品地址" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".csv";

            if (bff.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileFullPath = bff.FileName;

            if (File.Exists(fileFullPath))
            {
                DialogResult dRes = XtraMessageBox.Show("此文件存在,您确定要覆盖吗?", "提示信息",
                   MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
                   MessageBoxDefaultButton.Button2);

                // The warning's default button is Cancel, and choosing it aborts without writing.
                if (dRes == DialogResult.Cancel)//取消覆盖
                {
                    return;
                }
            }

            //写入
            StreamWriter sw = null;
            try
            {
                if (string.IsNullOrEmpty(fileFullPath) ||
                    linkInfoList == null || linkInfoList.Count <= 0)
                {
                    return;
                }

                // Encoding.Unicode writes UTF-16 little-endian with a byte order mark. A header
                // line is added first, and each line is a name, a tab, then the URL. Any exception
                // shows a failure message, is logged and returns before the success message.
                sw = new StreamWriter(fileFullPath, false, Encoding.Unicode);
                linkInfoList.Insert(0, new LinkInfo() { LinkName = "商品名称", LinkUrl = "商品链接" });
                foreach (LinkInfo info in linkInfoList)
                {
                    sw.WriteLine(info.LinkName + '\t' + info.LinkUrl);
                }

                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("导出失败!");
                Log.WriteLog("导出抓取地址失败", ex);
                return;
            }
            XtraMessageBox.Show("导出成功!");
        }
    }


}
