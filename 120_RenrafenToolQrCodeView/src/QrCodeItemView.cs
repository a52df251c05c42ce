/*
 * Lists generated QR codes with their image, item name and item address, and lets the user save a
 * copy of an image, delete a record, go back a step or start over. ShowView keeps the list and
 * rebinds the grid. Each row's Tag holds its Sp_qrcode, so the button handlers work on the record
 * rather than on cell text. A delete goes to the presenter first, then removes the record from the
 * kept list and rebinds, so the grid and the count label follow that list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QrCode.View
{
    /// <summary>
    /// 二维码列表：查看、另存、删除生成的二维码
    /// </summary>
    public class QrCodeItemView : XtraUserControl, IQrCodeItemView
    {
        private LabelControl lblInfo;
        private DataGridView dgvQrCode;
        private DataGridViewImageColumn colQrpic;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colShowurl;
        private SimpleButton btnSave;
        private SimpleButton btnDelete;
        private SimpleButton btnBefore;
        private SimpleButton btnRestart;

        /// <summary>
        /// Backs the grid and is never null, because ShowView swaps a null argument for an empty
        /// list.
        /// </summary>
        private IList<Sp_qrcode> _qrcodeList = new List<Sp_qrcode>();

        public QrCodeItemView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.dgvQrCode = new DataGridView();
            this.colQrpic = new DataGridViewImageColumn();
            this.colName = new DataGridViewTextBoxColumn();
            this.colShowurl = new DataGridViewTextBoxColumn();
            this.btnSave = new SimpleButton();
            this.btnDelete = new SimpleButton();
            this.btnBefore = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblInfo.Location = new Point(12, 10);
            this.lblInfo.Size = new Size(700, 20);

            this.colQrpic.Name = "colQrpic";
            this.colQrpic.HeaderText = "二维码";
            this.colQrpic.Width = 110;
            this.colQrpic.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.colName.Name = "colName";
            this.colName.HeaderText = "商品名称";
            this.colName.Width = 300;
            this.colShowurl.Name = "colShowurl";
            this.colShowurl.HeaderText = "商品地址";
            this.colShowurl.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            this.dgvQrCode.Location = new Point(12, 36);
            this.dgvQrCode.Size = new Size(736, 380);
            this.dgvQrCode.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvQrCode.AllowUserToAddRows = false;
            this.dgvQrCode.AllowUserToDeleteRows = false;
            this.dgvQrCode.ReadOnly = true;
            this.dgvQrCode.RowHeadersVisible = false;
            this.dgvQrCode.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvQrCode.RowTemplate.Height = 104;
            this.dgvQrCode.Columns.AddRange(new DataGridViewColumn[] { this.colQrpic, this.colName, this.colShowurl });

            this.btnSave.Location = new Point(12, 428);
            this.btnSave.Size = new Size(100, 26);
            this.btnSave.Text = "另存二维码";
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            this.btnDelete.Location = new Point(122, 428);
            this.btnDelete.Size = new Size(80, 26);
            this.btnDelete.Text = "删除";
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);

            this.btnBefore.Location = new Point(578, 428);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnRestart.Location = new Point(668, 428);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.dgvQrCode);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnRestart);
            this.Name = "QrCodeItemView";
            this.Size = new Size(760, 466);
            this.ResumeLayout(false);
        }

        #region IQrCodeItemView 成员

        public IQrCodeItemPresenter Presenter { get; set; }

        public void ShowView(IList<Sp_qrcode> qrcodeList)
        {
            _qrcodeList = qrcodeList ?? new List<Sp_qrcode>();
            BindGrid();

            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds every row from _qrcodeList and refreshes the count; three records give three
        /// rows and a count of 3, and a missing image file leaves an empty image cell.
        /// </summary>
        private void BindGrid()
        {
            this.dgvQrCode.Rows.Clear();
            foreach (Sp_qrcode qrcode in _qrcodeList)
            {
                int index = this.dgvQrCode.Rows.Add(LoadImage(qrcode.Qrpic), qrcode.Name, qrcode.Showurl);
                this.dgvQrCode.Rows[index].Tag = qrcode;
            }
            this.lblInfo.Text = "共生成二维码" + _qrcodeList.Count + "个。";
        }

        /// <summary>
        /// 二维码图片的完整路径（记录中是相对程序目录的路径）
        /// </summary>
        private static string GetFullPath(string qrpic)
        {
            if (string.IsNullOrEmpty(qrpic))
            {
                return string.Empty;
            }
            // Backslashes become the platform separator and leading separators are dropped;
            // without the trim, Path.Combine would treat "\pic\a.jpg" as rooted and discard the
            // base directory.
            string relative = qrpic.Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar);
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative);
        }

        /// <summary>
        /// 读入图片（复制到内存，不占用文件）
        /// </summary>
        private static Image LoadImage(string qrpic)
        {
            string path = GetFullPath(qrpic);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            // A Bitmap read from a stream needs that stream kept open, so it is copied into a new
            // Bitmap before the stream is disposed here.
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
            {
                return new Bitmap(Image.FromStream(ms));
            }
        }

        private Sp_qrcode GetSelected()
        {
            if (this.dgvQrCode.CurrentRow == null)
            {
                XtraMessageBox.Show("请先选择一个二维码。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            // The row Tag set in BindGrid carries the record.
            return this.dgvQrCode.CurrentRow.Tag as Sp_qrcode;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Sp_qrcode qrcode = GetSelected();
            if (qrcode == null)
            {
                return;
            }
            string path = GetFullPath(qrcode.Qrpic);
            // This also catches an empty Qrpic, because GetFullPath then returns an empty path.
            if (!File.Exists(path))
            {
                XtraMessageBox.Show("二维码图片不存在。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "JPG图片|*.jpg";
                dialog.FileName = qrcode.ItemId + ".jpg";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Overwriting is allowed because the save dialog has already asked before
                    // replacing an existing file.
                    File.Copy(path, dialog.FileName, true);
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Sp_qrcode qrcode = GetSelected();
            if (qrcode == null)
            {
                return;
            }
            if (XtraMessageBox.Show("确定删除选中的二维码吗？", "删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            Presenter.DeleteSpQrCodeById(qrcode.Id);
            // Removes by reference the same object that the row's Tag pointed to.
            _qrcodeList.Remove(qrcode);
            BindGrid();
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            Presenter.OnBeforeStep();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("重新开始将清除抓取的商品和生成的二维码，确定吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Presenter.OnRestart();
            }
        }
    }
}
