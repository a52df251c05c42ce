/*
 * Keeps a list of ISBNs to gather in two places at once: the grid and the presenter's saved gather
 * messages. The constructor fills the grid from the presenter. Adding validates the length,
 * rejects duplicates found in the presenter's list, then appends a row and saves a message.
 * Deleting through the link cell removes the message and then the row, and clearing empties both.
 * After rows are added or removed, the row headers are renumbered over visible rows, and the
 * grid's painting draws a visible-row count in its top-left corner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity.Classify;
using Renrafen.ToolBox.DbEntity.Source;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.DbEntity;
namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 采集设置界面
    /// </summary>
    public partial class ISBNGatheUC : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The presenter is assigned before BindGridView because that call reads the saved messages
        /// from it.
        /// </summary>
        public ISBNGatheUC(IChooseSourcesShopPresenter chooseSourcesShopPresenter)
        {
            InitializeComponent();
            ChooseSourcesShopPresenter = chooseSourcesShopPresenter;
            // Each time the grid paints, this draws the row total over the corner cell above the
            // row headers.
            dgvISBNBooksList.Paint += new PaintEventHandler(dgv_Paint);
            BindGridView();

        }

        /// <summary>
        /// 采集表示层接口
        /// </summary>
        public IChooseSourcesShopPresenter ChooseSourcesShopPresenter { get; set; }
        private void btnAddBIsbn_Click(object sender, EventArgs e)
        {
            string error = string.Empty;

            //检测Isbn
            CheckoutIsbn(txtBISBN.Text, out error);

            // CheckoutIsbn leaves error empty only when the input passes, so any text here aborts
            // the add before the duplicate check.
            if (!string.IsNullOrEmpty(error))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(error, "提示信息", MessageBoxButtons.OK);
                return;
            }
            //判断采集列表里是否已存在
            IList<Sp_gatherMessage> list = ChooseSourcesShopPresenter.GetSpGatherMessage();
            foreach (var item in list)
            {
                // The duplicate test is a substring match on saved ISBNs. For example, a saved
                // "9787111111111" also blocks typing "7111111111".
                if (item.Isbn.Contains(txtBISBN.Text))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请勿添加相同的ISBN！", "提示信息", MessageBoxButtons.OK);
                    return;
                }
            }
            // The row is shown before the message is saved, and renumbering gives it the next
            // header number.
            int i = dgvISBNBooksList.Rows.Add();
            DataGridViewRow row = dgvISBNBooksList.Rows[i];
            row.Cells["BookISBN"].Value = txtBISBN.Text;
            row.Cells["delete"].Value = "删除";
            SortGridRowHeaderIndex(dgvISBNBooksList);
            //保存ISBN信息
            Sp_gatherMessage spGatherMessage = new Sp_gatherMessage();
            spGatherMessage.Isbn = txtBISBN.Text.Trim();
            spGatherMessage.IsISBN = 0;
            ChooseSourcesShopPresenter.SaveGatheMessage(spGatherMessage);
        }

        /// <summary>
        /// 控件绘制事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_Paint(object sender, PaintEventArgs e)
        {
            //在表格控件背景绘制该表格的行数
            if (sender is DataGridView)
            {
                DataGridView dgv = sender as DataGridView;
                // Only visible rows are counted, so the total matches the header numbering from
                // SortGridRowHeaderIndex.
                int rowCount = 0;

                //将可见的数据行统计出来
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    if (row.Visible)
                    {
                        rowCount++;
                    }
                }

                // With three visible rows this draws "共3".
                string strContent = "共" + rowCount;

                //测量文本的大小
                SizeF sizetext = e.Graphics.MeasureString(strContent, this.Font);

                //计算绘制文本的X坐标,注意、表格控件新增的列会导致RowHeadersWidth变大
                float x = (dgv.RowHeadersWidth - sizetext.Width) / 2;

                //计算绘制文本的Y坐标
                float y = (dgv.ColumnHeadersHeight - sizetext.Height) / 2 + 2;

                //绘制
                e.Graphics.DrawString(strContent, this.Font, new SolidBrush(this.ForeColor), x, y);
            }

        }

        /// <summary>
        /// 聚焦事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ISBNGatheUC_Paint(object sender, PaintEventArgs e)
        {
            // The handler stays subscribed, so every repaint of the control reselects the ISBN box
            // text and refocuses it. The next typed or scanned ISBN then replaces the previous
            // one.
            txtBISBN.SelectAll();
            txtBISBN.Focus();
        }

        #region 事件

        #region 排号
        /// <summary>
        /// 表格重新排号
        /// </summary>
        /// <param name="dgvGrid">数据网格</param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Hidden rows are skipped without using up a number. For example, the sequence
            // visible, hidden, visible is numbered 1 and 2.
            int rowNum = 1;

            for (int row = 0; row < dgvGrid.Rows.Count; row++)
            {
                if (dgvGrid.Rows[row].Visible)
                {
                    dgvGrid.Rows[row].HeaderCell.Value =
                        rowNum.ToString();
                    rowNum++;
                }
            }
        }

        #endregion

        #region 删除ISBN
        private void dgvISBNBooksList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right clicks and header cells, whose index is -1, are ignored.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvISBNBooksList.Columns[e.ColumnIndex].Name == "delete")
            {
                // The grid text is the key for deletion, so the presenter's message is removed
                // before the row that holds it disappears.
                string isbn = DataConvert.ToString(dgvISBNBooksList.Rows[e.RowIndex].Cells["BookISBN"].Value);
                ChooseSourcesShopPresenter.DeleteGatherMessage(isbn);
                dgvISBNBooksList.Rows.Remove(dgvISBNBooksList.Rows[e.RowIndex]);
            }
            SortGridRowHeaderIndex(dgvISBNBooksList);
        }
        #endregion

        #region 绑定采集列表
        private void BindGridView()
        {
            IList<Sp_gatherMessage> list = ChooseSourcesShopPresenter.GetSpGatherMessage();
            // An empty list leaves the grid empty and skips renumbering.
            if (list.Count > 0)
            {
                foreach (var item in list)
                {
                    int i = dgvISBNBooksList.Rows.Add();
                    DataGridViewRow row = dgvISBNBooksList.Rows[i];
                    row.Cells["BookISBN"].Value = item.Isbn;
                    row.Cells["delete"].Value = "删除";
                }
                SortGridRowHeaderIndex(dgvISBNBooksList);
            }
        }
        #endregion

        #region 重新设置采集平台
        private void linkGatheSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The reset of the gather platforms is left entirely to the presenter.
            ChooseSourcesShopPresenter.OnSourceReset();
        }
        #endregion

        #region ISBN校验
        /// <summary>
        /// ISBN校验
        /// </summary>
        /// <param name="isbn"></param>
        /// <param name="Error"></param>
        private void CheckoutIsbn(string isbn, out string Error)
        {
            Error = string.Empty;
            // Whitespace-only input passes this test and then fails the length check with a
            // trimmed length of 0.
            if (string.IsNullOrEmpty(isbn))
            {
                Error = "请输入ISBN信息！";
                return;
            }
            // Only the trimmed length is checked: any 10 or 13 characters pass, and 11 characters
            // gets the length message.
            switch (isbn.Trim().Length)
            {
                case 10:
                    break;
                case 13:
                    break;
                default:
                    Error = "有效的ISBN位数为10或者13位！";
                    break;
            }
        }
        #endregion

        #region 清空ISBN列表
        /// <summary>
        /// 清空ISBN列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkClearList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both the grid and the saved messages are emptied; no renumbering is needed because
            // no rows remain.
            dgvISBNBooksList.Rows.Clear();
            ChooseSourcesShopPresenter.ClearGatherSavaData();
        }
        #endregion

        #region 只可输入13位
        private void txtBISBN_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (character 8) is always let through, so the user can still shorten a full
            // 13-character entry.
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }
            // Other keys are swallowed once 13 unselected characters, the longer valid length, are present.
            if (txtBISBN.Text.Length - txtBISBN.SelectionLength >= 13)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region 拖动窗口大小自动适应控件长度
        private void ISBNGatheUC_SizeChanged(object sender, EventArgs e)
        {
            // Below 394 pixels the layout is left as it was.
            if (this.Height < 394)
            {
                return;
            }
            // For a height of 500, height = 68, which gives group box 434, grid 275 and bottom
            // labels at 393. For a height of 600, height = 168 minus 132 = 36, which gives 402,
            // 243 and 361.
            int height = this.Height - 394 - 38;
            if (height > 125)
            {
                height -= 132;
            }
            this.groupBox1.Height = 366 + height;
            this.dgvISBNBooksList.Height = 207 + height;
            this.lab_sourceOrder.Top = 325 + height;
            this.linkGatheSet.Top = 325 + height;
        }
        #endregion
        #endregion
    }
}
