/*
 * A dialog that lists download records in a read-only grid with ISBN, name, result and description
 * columns. Both ShowView overloads fetch records from the presenter, either all of them or those
 * with one state, and Bind refills the grid and then blocks in ShowDialog. Each call therefore
 * opens the window modally with fresh rows.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 下载明细：图书的下载记录（全部，或只看成功、失败的）
    /// </summary>
    public class ExportDetailView : XtraForm, IExportDetailView, IViewBase
    {
        private DataGridView dgvRecords;
        private IExportDetailPresenter _exportDetailPresenter;

        public ExportDetailView()
        {
            this.dgvRecords = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, Name = "dgvRecords" };
            this.dgvRecords.Columns.Add("isbn", "ISBN");
            this.dgvRecords.Columns.Add("bookname", "书名");
            this.dgvRecords.Columns.Add("state", "结果");
            this.dgvRecords.Columns.Add("tdescribe", "说明");
            this.dgvRecords.Columns["bookname"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Controls.Add(this.dgvRecords);
            this.ClientSize = new Size(600, 360);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "下载明细";
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Gets the presenter from ObjectGetter on first use and keeps it for later calls.
        /// </summary>
        private IExportDetailPresenter ExportDetailPresenter
        {
            get
            {
                if (_exportDetailPresenter == null)
                {
                    _exportDetailPresenter = ObjectGetter.GetPresenter<IExportDetailPresenter>();
                }
                return _exportDetailPresenter;
            }
        }

        public void ShowView()
        {
            Bind(ExportDetailPresenter.getList());
        }

        /// <summary>
        /// state goes unchanged to getList; it is the same State value Bind shows, where 1 reads as
        /// success.
        /// </summary>
        public void ShowView(int state)
        {
            Bind(ExportDetailPresenter.getList(state));
        }

        private void Bind(IList<Sp_DownloadRecord> records)
        {
            // Clearing first keeps rows from an earlier showing out of the grid.
            this.dgvRecords.Rows.Clear();
            foreach (Sp_DownloadRecord record in records)
            {
                // Any State other than 1, such as 0 or 2, is shown as 失败.
                this.dgvRecords.Rows.Add(record.Isbn, record.Bookname, record.State == 1 ? "成功" : "失败", record.Tdescribe);
            }
            this.ShowDialog();
        }
    }
}
