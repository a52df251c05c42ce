/*
 * Runs a modal entry form where receiver rows are typed, pasted from the clipboard, copied or
 * deleted in a grid, then saved or printed. ShowView seeds twelve blank rows and opens the dialog.
 * Copy, paste and add actions fill the first all-empty row before appending a new one, and
 * renumber the row headers afterwards. Both the OK and print buttons turn the grid into Dy_order
 * objects through GetCommonDGViewValue. OK hands the list to EntryPrintDataPresenter for batch
 * insert; print sends the returned ids to PrintPresenter. Closing or cancelling clears the rows so
 * the next ShowView starts fresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.Tool.Print.IView;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.Common;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.Print.View
{
    public partial class EntryPrintDataView : XtraForm, IEntryPrintDataView
    {
        /// <summary>
        /// Backing field for PrintPresenter; stays null until the getter first runs or a caller
        /// assigns it.
        /// </summary>
        private IPrintPresenter _printPresenter;//打印业务机，包含对首选项的操作

        #region 属性
        /// <summary>
        /// 打印业务机，包含对首选项的操作
        /// </summary>
        public IPrintPresenter PrintPresenter
        {
            get
            {
                // Lazy lookup: the presenter is fetched from ObjectGetter on first access only, so
                // an injected value set beforehand is never overwritten.
                if (_printPresenter == null)
                {
                    _printPresenter = ObjectGetter.GetPresenter<IPrintPresenter>();
                }
                return _printPresenter;
            }
            set
            {
                _printPresenter = value;
            }
        }

        /// <summary>
        /// 快递单数据处理业务机，包含对快递单的增删改查
        /// </summary>
        public IEntryPrintDataPresenter EntryPrintDataPresenter { get; set; }
        #endregion

        /// <summary>
        /// The Paint handler is attached here rather than in the designer file; it draws the
        /// visible-row total over the row-header column.
        /// </summary>
        public EntryPrintDataView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.dgvWaybillInfoList.Paint += new PaintEventHandler(dgv_Paint); 
        }

        #region 接口成员

        /// <summary>
        /// Initialize must run before ShowDialog because the dialog blocks until the form closes.
        /// Each call adds twelve rows, and the FormClosing handler clears them, so repeated calls
        /// do not accumulate rows.
        /// </summary>
        public void ShowView()
        {
            Initialize();
            dgvWaybillInfoList.Focus();
            this.ShowDialog();
        }


        #endregion

        #region 初始化

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void Initialize()
        {
            // Each seeded row gets empty strings in the four data cells, so the empty-row checks
            // elsewhere treat it as free. It also gets the link texts for the copy and delete
            // columns.
            int rowCount = 12;
            for (int i = 0; i < rowCount; i++)
            {
                int index = dgvWaybillInfoList.Rows.Add();
                DataGridViewRow row = dgvWaybillInfoList.Rows[index];
                row.Cells["ReceiverName"].Value = string.Empty;
                row.Cells["ReceiverTel"].Value = string.Empty;
                row.Cells["ReceiverAddress"].Value = string.Empty;
                row.Cells["userDefine"].Value = string.Empty;
                row.Cells["NewInsertColunm"].Value = "复制为新行";
                row.Cells["Delete"].Value = "删除";
                // Renumbers every header on each pass; only the state after the last iteration
                // matters, giving headers 1 to 12.
                SortGridRowHeaderIndex(dgvWaybillInfoList);
            }
        }

        #endregion

        #region 事件

        private void EntryPrintDataView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing here, rather than only in Cancel, also empties the grid when the form is
            // closed by OK, print or the window's close box.
            dgvWaybillInfoList.Rows.Clear();
            this.Close();
        }

        /// <summary>
        /// 单击(新增)按钮，增加一行为空的数据
        /// </summary>
        private void btnNewInsertColunm_Click(object sender, EventArgs e)
        {
          // The new row is filled exactly like the seeded rows, so later blank-row searches can
          // reuse it.
          int index=  dgvWaybillInfoList.Rows.Add();
          DataGridViewRow row = dgvWaybillInfoList.Rows[index];
          row.Cells["ReceiverName"].Value = string.Empty;
          row.Cells["ReceiverTel"].Value = string.Empty;
          row.Cells["ReceiverAddress"].Value = string.Empty;
          row.Cells["userDefine"].Value = string.Empty;
          row.Cells["NewInsertColunm"].Value = "复制为新行";
          row.Cells["Delete"].Value = "删除";
          SortGridRowHeaderIndex(dgvWaybillInfoList);
          // Scrolls so the new row is the first one shown. For example, with 15 rows, index 14
          // becomes the top visible row.
          dgvWaybillInfoList.FirstDisplayedScrollingRowIndex = index;//新插入的行总是显示在最前方
          this.Focus();
        }

        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers visible rows consecutively from 1 and skips hidden ones. With rows 0 to 3
            // where row 2 is hidden, the headers read 1, 2, (none), 3.
            int Index = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible == true)
                {
                    dgvGrid.Rows[i].HeaderCell.Value = Index.ToString();
                    Index = ++Index;
                }
            }
        }

        /// <summary>
        /// 修改dataGridView序号列样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_Paint(object sender, PaintEventArgs e)//在 DataGridView 上添加 Paint 事件的方法
        {
            if (sender is DataGridView)
            {
                DataGridView dgrid = sender as DataGridView;

                #region 统计当前可见行的数量
                // Counts visible rows on every repaint, so the total follows additions, deletions
                // and pastes without extra bookkeeping.
                int index = 0, count = 0;
                while (index < dgrid.Rows.Count)
                {
                    if (dgrid.Rows[index].Visible == true)
                    {
                        count++;//统计可见行数量
                    }
                    index++;
                }
                #endregion

                #region 绘制统计信息
                //绘制统计信息
                string info = "共" + count;
                //以下四行的代码放在序号行的表头
                //设置位置在区域中间
                SizeF infoSize = e.Graphics.MeasureString(info, Font);
                // Centres the text horizontally in the row-header column. With RowHeadersWidth 60
                // and a measured text width of 30, x = (60 - 30) / 2 = 15.
                float infowidth = (dgrid.RowHeadersWidth - infoSize.Width) / 2;
                // Centres the text vertically in the column-header band, then shifts it 2 pixels
                // down. With header height 25 and text height 15, y = (25 - 15) / 2 + 2 = 7.
                float infohiehth = (dgrid.ColumnHeadersHeight - infoSize.Height) / 2 + 2;
                e.Graphics.DrawString(info, Font, new SolidBrush(ForeColor), infowidth, infohiehth);
                #endregion
            }
        }

        /// <summary>
        /// 鼠标单击单元格，单击新增行，以及删除键事件，单击复制为新行是复制这一行的内容生成一个新的快递单
        /// </summary>
        private void dgvWaybillInfoList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores right or middle clicks and clicks on header cells, where RowIndex or
            // ColumnIndex is -1.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)//只允许鼠标左键单击操作
            {
                return;
            }
            if (dgvWaybillInfoList.Columns[e.ColumnIndex].Name == "NewInsertColunm")//单击复制为新行
            {
                // Moving the current cell ends any edit still open in another cell. Values typed
                // there are therefore committed before the chosen row is read.
                dgvWaybillInfoList.CurrentCell = dgvWaybillInfoList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                dgvWaybillInfoList.BeginEdit(true);
                DataGridViewRow rowChoose = dgvWaybillInfoList.Rows[e.RowIndex];
                // A non-empty result lists the missing required fields; copying is refused until
                // name, phone and address are filled.
                string infoStr = JYCopyNewColumnInfo(rowChoose);
                if (!string.IsNullOrEmpty(infoStr))
                {
                    XtraMessageBox.Show(infoStr + "为必填项,不能为空！");
                    return;
                }
                // Copies the clicked row into the first blank row, or into a new row when none is
                // blank.
                BindData(dgvWaybillInfoList.Rows[e.RowIndex]);
            }
            if (dgvWaybillInfoList.Columns[e.ColumnIndex].Name == "Delete")//单击删除一行
            {
                // Deletion needs no confirmation; the remaining rows are renumbered straight away
                // so the headers stay consecutive.
                dgvWaybillInfoList.Rows.Remove(dgvWaybillInfoList.Rows[e.RowIndex]);
                SortGridRowHeaderIndex(dgvWaybillInfoList);//重新排序

            }
        }

        /// <summary>
        /// 录入多条快递单确定按钮
        /// </summary>
        private void btnYes_Click(object sender, EventArgs e)
        {
            // false marks these orders as saved without printing; the same flag is true on the
            // print path. An empty list means validation already showed its message, so the form
            // stays open.
            IList<Dy_order> dtOrders = GetCommonDGViewValue(false);
            if (dtOrders == null || dtOrders.Count <= 0)
            {
                return;
            }
            EntryPrintDataPresenter.BatchInsertDYData(dtOrders);
            this.Close();
        }

        /// <summary>
        /// 录入多条快递单确定取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is saved; the rows are discarded before closing.
            this.dgvWaybillInfoList.Rows.Clear();
            this.Close();
        }

        /// <summary>
        /// 从剪贴板读取复制数据，有重复数据不予添加
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            // The presenter reads and parses the clipboard; only an empty result is handled here.
            List<Dy_order> dyOrders = EntryPrintDataPresenter.GetCopyContent();//获取复制的数据
            if (dyOrders.Count <= 0)
            {
                XtraMessageBox.Show("请复制有效的数据！");//剪贴板数据处理后无有效数据
                return;
            }
            List<int> deleteRowIndexs = new List<int>();
            #region 得到空行索引集合
            // Collects the indexes of rows whose four data cells are all empty, in grid order, so
            // pasted orders fill gaps top-down before new rows are appended.
            foreach (DataGridViewRow row in this.dgvWaybillInfoList.Rows)
            {
                if (string.IsNullOrEmpty(DataConvert.ToString(row.Cells["ReceiverName"].Value)) && string.IsNullOrEmpty(DataConvert.ToString(row.Cells["ReceiverTel"].Value))
                    && string.IsNullOrEmpty(DataConvert.ToString(row.Cells["ReceiverAddress"].Value)) && string.IsNullOrEmpty(DataConvert.ToString(row.Cells["userDefine"].Value)))
                {
                    deleteRowIndexs.Add(row.Index);
                }
            }
            #endregion
            int rowNum = 0;//当前行数，下标
            int count = 0;//纪录重复数据的数量，重复数据不予添加
            foreach (Dy_order dtOrder in dyOrders)
            {
                // CheckRepeat compares against the grid as it currently stands, including rows
                // filled earlier in this same loop. Identical entries within one paste are
                // therefore kept only once.
                if (CheckRepeat(dtOrder))
                {
                    count++;
                    continue;
                }
                //当有空行时，依次补充空行再新增行，否则直接新增行
                if (deleteRowIndexs.Count > 0)
                {
                    // Takes the first remaining blank index and removes it right away. The break
                    // exits the loop before the changed list is enumerated again.
                    foreach (int k in deleteRowIndexs)
                    {
                        rowNum = k;//得到空行索引
                        deleteRowIndexs.Remove(k);//将去除重复的同行索引从集合中移除
                        break;
                    }
                }
                else
                {
                   // No blank rows are left, so the order goes into a newly appended row.
                   rowNum= this.dgvWaybillInfoList.Rows.Add();
                }
                DataGridViewRow row = this.dgvWaybillInfoList.Rows[rowNum];
                row.Cells["ReceiverName"].Value = dtOrder.Receivername;
                row.Cells["ReceiverTel"].Value = dtOrder.Receivertel;
                row.Cells["ReceiverAddress"].Value = dtOrder.Receiveraddress;
                row.Cells["userDefine"].Value = dtOrder.Userdefine;
                row.Cells["NewInsertColunm"].Value = "复制为新行";
                row.Cells["Delete"].Value = "删除";
            }
            SortGridRowHeaderIndex(this.dgvWaybillInfoList);
            if (count != 0)
            {
                // Reports both totals. For example, pasting 5 orders where 2 match existing rows
                // gives a message saying 5 were copied and 2 were dropped.
                XtraMessageBox.Show("复制" + dyOrders.Count + "条快递单信息,有" + count + "条出现重复已被抛弃！");
            }
        }

        /// <summary>
        /// 是否追加后立即打印
        /// </summary>
        private void btnStatePrint_Click(object sender, EventArgs e)
        {
            // true marks the orders for immediate printing. The list, which may be empty after
            // failed validation, goes to DirectlyPrintOrder. The form only closes when ids come
            // back.
            IList<Dy_order> dtOrders = GetCommonDGViewValue(true);
            IList<int> tempDyOrderIds = EntryPrintDataPresenter.DirectlyPrintOrder(dtOrders);
            if (tempDyOrderIds == null || tempDyOrderIds.Count <= 0)
            {
                return;
            }
            // The ids returned by the entry presenter are passed on for printing.
            PrintPresenter.StartSetAndPrintOrder(tempDyOrderIds);
            this.Close();
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 获取将底部dgv数据转为快递单的集合
        /// </summary>
        /// <returns></returns>
        private IList<Dy_order> GetCommonDGViewValue(bool addState)
        {
            IList<Dy_order> result = new List<Dy_order>();
            try
            {
                string str = string.Empty;
                // A 1-based grid position that also advances on blank rows, so error messages name
                // the row as it appears on screen.
                int count = 1;
                foreach (DataGridViewRow row in this.dgvWaybillInfoList.Rows)
                {
                    Dy_order dtOrder = new Dy_order();
                    string vName = DataConvert.ToString(row.Cells["ReceiverName"].Value);
                    string vTel = DataConvert.ToString(row.Cells["ReceiverTel"].Value);
                    string vAddress = DataConvert.ToString(row.Cells["ReceiverAddress"].Value);
                    string vuserDefine = DataConvert.ToString(row.Cells["userDefine"].Value);
                    // Rows with all four cells empty, such as unused seeded rows, are skipped
                    // instead of being reported as incomplete.
                    if (string.IsNullOrEmpty(vName) && string.IsNullOrEmpty(vTel)
                        && string.IsNullOrEmpty(vAddress) && string.IsNullOrEmpty(vuserDefine))//与空行会影响对行的判断，所以当全部为空时则判断为空行并跳入下一循环
                    {
                        count++;
                        continue;
                    }
                    // Remarks are optional; a missing name, phone or address records an error line
                    // for this row. Checking continues so every faulty row is reported together.
                    if (string.IsNullOrEmpty(vName) || string.IsNullOrEmpty(vTel) || string.IsNullOrEmpty(vAddress))
                    {
                        str = str + "第" + count + "行，快递单信息存在必填项未填！\n";
                    }
                    else
                    {
                        string province = string.Empty;
                        string city = string.Empty;
                        string dist = string.Empty;
                        dtOrder.Receivername = DataConvert.ToString(row.Cells["ReceiverName"].Value);
                        dtOrder.Receivertel = DataConvert.ToString(row.Cells["ReceiverTel"].Value);
                        // Splits the address into province, city and district. Their concatenation
                        // becomes the area, and "无" is stored when all three are empty.
                        CommonArea.GetArea(vAddress, ref province, ref city, ref dist); ;
                        dtOrder.Receiverarea = province + city + dist;
                        if (string.IsNullOrEmpty(dtOrder.Receiverarea))
                        {
                            dtOrder.Receiverarea = "无";
                        }
                        dtOrder.Receiveraddress = vAddress.Trim();
                        dtOrder.Userdefine = vuserDefine;
                        //快递单的修改时间默认为当然自动生成的时间
                        dtOrder.Modifytime = System.DateTime.Now;
                        // New orders start in state 0, meaning waiting to print, per the existing
                        // comment.
                        dtOrder.State = 0;//本地默认为0待打印
                        dtOrder.AddState = addState;
                        result.Add(dtOrder);
                    }
                    count++;
                }
                // Any incomplete row rejects the whole batch: a new empty list is returned even if
                // other rows were valid.
                if (!string.IsNullOrEmpty(str))
                {
                    XtraMessageBox.Show(str);
                    return new List<Dy_order>();
                }
                if (result.Count <= 0)
                {
                    XtraMessageBox.Show("请至少录入一条快递单信息！");
                    return result;
                }
            }
            catch (Exception ex)
            {
                // On an exception the error is only logged, and whatever orders were collected
                // before the failure are returned.
                Log.WriteLog("获取dgvWaybillInfoList数据出错！" + ex.Message);
            }
            return result;
        }



        /// <summary>
        /// 将选择的一行数据依次匹配并补充到空行和新增行中
        /// </summary>
        private void BindData(DataGridViewRow rowChoose)
        {
            // Counts rows scanned before the first blank one. If it reaches Rows.Count, no row was
            // blank. For example, with 5 rows where row 3 is blank, the loop stops at 3, and 3
            // differs from 5, so row 3 receives the copy.
            int countBlckRow = 0;//统计不为空的行的数量
            foreach (DataGridViewRow dgvRow in dgvWaybillInfoList.Rows)
            {
                //第一个为空的行输入选择的行的内容
                if ((DataConvert.ToString(dgvRow.Cells["ReceiverName"].Value) == string.Empty) && (DataConvert.ToString(dgvRow.Cells["ReceiverTel"].Value) == string.Empty)
                    && (DataConvert.ToString(dgvRow.Cells["ReceiverAddress"].Value) == string.Empty) && (DataConvert.ToString(dgvRow.Cells["userDefine"].Value) == string.Empty))
                {
                    // Only the four data cells are copied; a blank row already holds its link
                    // texts from when it was created.
                    dgvRow.Cells["ReceiverName"].Value = rowChoose.Cells["ReceiverName"].Value;
                    dgvRow.Cells["ReceiverTel"].Value = rowChoose.Cells["ReceiverTel"].Value;
                    dgvRow.Cells["ReceiverAddress"].Value = rowChoose.Cells["ReceiverAddress"].Value;
                    dgvRow.Cells["userDefine"].Value = rowChoose.Cells["userDefine"].Value;
                    break;
                }
                countBlckRow++;
            }
            // Reached only when no row is blank; an appended row needs its link texts set as well.
            if (countBlckRow == dgvWaybillInfoList.Rows.Count)//判断有无空行，若无则新增一行，再继续此行
            {
                int index = dgvWaybillInfoList.Rows.Add();
                DataGridViewRow dgvRow = dgvWaybillInfoList.Rows[index];
                dgvRow.Cells["ReceiverName"].Value = rowChoose.Cells["ReceiverName"].Value;
                dgvRow.Cells["ReceiverTel"].Value = rowChoose.Cells["ReceiverTel"].Value;
                dgvRow.Cells["ReceiverAddress"].Value = rowChoose.Cells["ReceiverAddress"].Value;
                dgvRow.Cells["userDefine"].Value = rowChoose.Cells["userDefine"].Value;
                dgvRow.Cells["NewInsertColunm"].Value = "复制为新行";
                dgvRow.Cells["Delete"].Value = "删除";
                dgvWaybillInfoList.FirstDisplayedScrollingRowIndex = index;//新插入的行总是显示在最前方
                this.Focus();

            }
            SortGridRowHeaderIndex(dgvWaybillInfoList);
        }

        /// <summary>
        /// 重复性数据验证
        /// </summary>
        private bool CheckRepeat(Dy_order dyOrder)
        {
            // Two entries count as the same only when all four fields are equal, remarks included;
            // a difference in any field keeps the order.
            bool result = false;
            if (dgvWaybillInfoList.Rows != null && dgvWaybillInfoList.Rows.Count > 0)
            {
                if (dyOrder != null)
                {
                    foreach (DataGridViewRow row in dgvWaybillInfoList.Rows)
                    {
                        if ((DataConvert.ToString(row.Cells["ReceiverName"].Value) == dyOrder.Receivername) && (DataConvert.ToString(row.Cells["ReceiverTel"].Value) == dyOrder.Receivertel)
                            && (DataConvert.ToString(row.Cells["ReceiverAddress"].Value) == dyOrder.Receiveraddress) && (DataConvert.ToString(row.Cells["userDefine"].Value) == dyOrder.Userdefine))
                        {
                            return true;

                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 判断新增的行中必填项是否为空
        /// </summary>
        private string JYCopyNewColumnInfo(DataGridViewRow dgv)
        {
            // Builds a tab-separated list of the labels for the missing fields. An empty string
            // means the row passes, and the caller appends the required-field message to a
            // non-empty one.
            string infoStr = string.Empty;
            if (string.IsNullOrEmpty(dgv.Cells["ReceiverName"].Value.ToString()))
            {
                infoStr = infoStr + "发货人" + "\t";
            }
            if (string.IsNullOrEmpty(dgv.Cells["ReceiverTel"].Value.ToString()))
            {
                infoStr = infoStr + "电话" + "\t";
            }
            if (string.IsNullOrEmpty(dgv.Cells["ReceiverAddress"].Value.ToString()))
            {
                infoStr = infoStr + "地址" + "\t";
            }
            return infoStr;
        }

        #endregion

    }
}
