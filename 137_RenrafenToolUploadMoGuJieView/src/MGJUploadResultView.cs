// Per-tool copy of 143 QuaveZaUploadResultView (QuaveZa), with the Mogujie names.
using Renrafen.Tool.ComModule.CommOperate.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 上传结果：每个上传任务的状态和失败原因，可按名称和状态查询、为选中的商品搬图片、重新上传失败的商品
    /// </summary>
    public class MGJUploadResultView : XtraUserControl, IMGJUploadResultView
    {
        /// <summary>
        /// 查询状态：下标即uploadState，最后一项“全部”为3
        /// </summary>
        private static readonly string[] StateNames = new string[] { "未上传", "上传成功", "上传失败", "全部" };

        private LabelControl lblMessage;
        private TextBox txtSearchName;
        private ComboBox cmbState;
        private SimpleButton btnSearch;
        private DataGridView grdResult;
        private SimpleButton btnPicMove;
        private SimpleButton btnUploadAgain;
        private SimpleButton btnRestart;

        public MGJUploadResultView()
        {
            InitializeComponent();
        }

        public IMGJUploadResultPresenter MGJUploadResultPresenter { get; set; }

        /// <summary>
        /// 显示全部上传任务及成功、失败数
        /// </summary>
        public void ShowView()
        {
            // A null list becomes empty. State 1 counts as success and 2 as failure, while 0
            // counts as neither. For example, states [1,2,0,1] give 2 successes and 1 failure.
            IList<Sp_uploadTaskDetail> list = MGJUploadResultPresenter.GetAllUploadTaskDetailList() ?? new List<Sp_uploadTaskDetail>();
            BindGrid(list);
            int successCount = 0;
            int failCount = 0;
            foreach (Sp_uploadTaskDetail detail in list)
            {
                if (detail.Uploadstate == 1)
                {
                    successCount++;
                }
                else if (detail.Uploadstate == 2)
                {
                    failCount++;
                }
            }
            ShowMsg(successCount, failCount);
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void ShowMsg(int successCount, int failCount)
        {
            this.lblMessage.Text = "上传成功" + successCount + "个商品，失败" + failCount + "个。";
        }

        private void BindGrid(IList<Sp_uploadTaskDetail> list)
        {
            this.grdResult.Rows.Clear();
            foreach (Sp_uploadTaskDetail detail in list)
            {
                // A state outside 0–2 shows a blank cell instead of throwing on the array index.
                string state = detail.Uploadstate >= 0 && detail.Uploadstate < 3 ? StateNames[detail.Uploadstate] : string.Empty;
                // Values follow the column order: the check box starts unticked and the
                // picture-move column starts blank.
                int index = this.grdResult.Rows.Add(false, detail.Id, detail.Uploadentityname, state, detail.Uploadfailmsg, string.Empty);
                // Each check cell is made editable so rows can be ticked while the other columns
                // stay read-only.
                this.grdResult.Rows[index].Cells["check"].ReadOnly = false;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // With no selection the search uses 3 ("all"); otherwise the combo index is itself the
            // state code.
            int state = this.cmbState.SelectedIndex < 0 ? 3 : this.cmbState.SelectedIndex;
            // Search results replace the grid rows, but the summary label is not recalculated.
            BindGrid(MGJUploadResultPresenter.GetAllUploadTaskDetailList(this.txtSearchName.Text.Trim(), state) ?? new List<Sp_uploadTaskDetail>());
        }

        private void btnPicMove_Click(object sender, EventArgs e)
        {
            List<int> idList = new List<int>();
            foreach (DataGridViewRow row in this.grdResult.Rows)
            {
                if (DataConvert.ToBoolean(row.Cells["check"].Value))
                {
                    idList.Add(DataConvert.ToInt(row.Cells["id"].Value));
                }
            }
            // Without ticked rows, the user is prompted and nothing is started.
            if (idList.Count <= 0)
            {
                XtraMessageBox.Show("请先勾选要搬图片的商品", "提示信息");
                return;
            }
            MGJUploadResultPresenter.NewStart(idList, false);
            // Reloads the full list, which drops the search filter and clears all ticks.
            ShowView();
        }

        private void btnUploadAgain_Click(object sender, EventArgs e)
        {
            // Retrying is left entirely to the presenter, and the grid is not refreshed here.
            MGJUploadResultPresenter.Start();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("重新开始将清除本次的商品，确定重新开始吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                MGJUploadResultPresenter.OnRestart();
            }
        }

        /// <summary>
        /// Every control placed by this helper, buttons included, gets a fixed height of 22.
        /// </summary>
        private T Add<T>(T control, string text, int x, int y, int width) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, 22);
            control.Text = text;
            this.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// The state combo defaults to index 3 ("all") so the first search lists everything.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblMessage = Add(new LabelControl(), string.Empty, 10, 10, 400);
            this.txtSearchName = Add(new TextBox(), string.Empty, 10, 40, 200);
            this.cmbState = Add(new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, string.Empty, 220, 40, 100);
            this.cmbState.Items.AddRange(StateNames);
            this.cmbState.SelectedIndex = 3;
            this.btnSearch = Add(new SimpleButton(), "查询", 330, 39, 70);
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);

            this.grdResult = new DataGridView();
            this.grdResult.Location = new Point(10, 70);
            this.grdResult.Size = new Size(680, 325);
            this.grdResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdResult.AllowUserToAddRows = false;
            this.grdResult.RowHeadersVisible = false;
            this.grdResult.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "check", HeaderText = "", Width = 30 });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "id", HeaderText = "编号", Width = 50, ReadOnly = true });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "name", HeaderText = "商品名称", Width = 260, ReadOnly = true });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "state", HeaderText = "状态", Width = 70, ReadOnly = true });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "failMsg", HeaderText = "失败原因", Width = 150, ReadOnly = true });
            this.grdResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "moveMsg", HeaderText = "图片搬家", Width = 110, ReadOnly = true });
            this.Controls.Add(this.grdResult);

            this.btnPicMove = Add(new SimpleButton(), "图片搬家", 10, 405, 90);
            this.btnPicMove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnPicMove.Click += new EventHandler(this.btnPicMove_Click);
            this.btnUploadAgain = Add(new SimpleButton(), "上传未成功的", 110, 405, 100);
            this.btnUploadAgain.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnUploadAgain.Click += new EventHandler(this.btnUploadAgain_Click);
            this.btnRestart = Add(new SimpleButton(), "重新开始", 600, 405, 90);
            this.btnRestart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Name = "MGJUploadResultView";
            this.Size = new Size(700, 440);
            this.ResumeLayout(false);
        }
    }
}
