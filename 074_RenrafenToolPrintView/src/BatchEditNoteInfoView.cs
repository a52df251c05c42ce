/*
 * Shows a batch list of orders in a modal grid and collects one note edit to apply to all of them.
 * The user chooses find-and-replace or replace-all with the radio buttons. Preview and Save both
 * turn that choice and the trimmed text boxes into a CommBatchCondiEntity, attach the grid's bound
 * entity list, and pass it to BatchEditPrintDataPresenter. Results come back through the public
 * UpdateView, ShowChangeResult, AskUser and CloseView methods. Reset clears edited notes and
 * states locally, without the presenter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.Print.IView;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Print.View
{
    public partial class BatchEditNoteInfoView : DevExpress.XtraEditors.XtraForm, IBatchEditNoteInfoView, IViewBase
    {
        public BatchEditNoteInfoView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Must be assigned before Preview or Save is clicked, since both handlers call it
        /// directly.
        /// </summary>
        public IBatchEditPrintDataPresenter BatchEditPrintDataPresenter { get; set; }

        public void ShowView(IList<BatchEditOrderViewEntity> orderViewList)
        {
            // A null list skips all setup, but the dialog still opens with an empty grid;
            // ShowDialog blocks until the form closes.
            this.IntialView(orderViewList);
            ShowDialog();
        }

        public void IntialView(IList<BatchEditOrderViewEntity> batchEditOrderViewEntityList)
        {
            if (batchEditOrderViewEntityList == null)
            {
                return;
            }
            // The count is set only here, so later UpdateView calls keep the initial number.
            this.lblNumsMessage.Text = "您当前批量修改" + batchEditOrderViewEntityList.Count + "条备注信息";
            this.UpdateView(batchEditOrderViewEntityList);
        }

        public void UpdateView(IList<BatchEditOrderViewEntity> batchEditOrderViewEntityList)
        {
            if (batchEditOrderViewEntityList == null)
            {
                return;
            }
            // Binding an empty list first makes the grid rebind even when the same list instance
            // is passed again, as ResetChange does.
            this.dgvOrders.DataSource = new List<BatchEditOrderViewEntity>();
            this.dgvOrders.DataSource = batchEditOrderViewEntityList;
            foreach (DataGridViewRow drv in this.dgvOrders.Rows)
            {
                switch ((EditStateEnum)drv.Cells["editState"].Value)
                {
                    case EditStateEnum.UnCheck:
                        drv.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        break;
                    case EditStateEnum.Checking:
                        drv.DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                        break;
                    case EditStateEnum.UnPass:
                        drv.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                        break;
                }
            }
            // editState is not a designer column, so it appears on binding and is hidden again
            // after each rebind.
            this.dgvOrders.Columns["editState"].Visible = false;
        }

        public void ShowChangeResult(string errorInfo)
        {
            // The label stays visible after this, because ResetChange does not hide it.
            this.lblErrorNote.Text = errorInfo;
            this.lblErrorNote.Visible = true;
        }

        public bool AskUser(string message)
        {
            // Returns true only for OK; Cancel or closing the box gives false.
            DialogResult drt = XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            return drt.Equals(DialogResult.OK);
        }

        public void CloseView()
        {
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Nothing is built or sent unless the user confirms.
            DialogResult drt = XtraMessageBox.Show("您确定要批量修改相应信息吗？", "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (drt.Equals(DialogResult.OK))
            {
                CommBatchCondiEntity editOrderInfoEntity = new CommBatchCondiEntity();
                if (this.rdoFindAndReplace.Checked == true)
                {
                    editOrderInfoEntity.ChangeType = CommBatchCondiEntity.ChangeTypeEnum.FindAndReplace;
                    // Texts are trimmed, so leading and trailing spaces can never be searched for
                    // or inserted; empty strings are still passed on.
                    editOrderInfoEntity.FindText = this.txtFind.Text.Trim();
                    editOrderInfoEntity.ReplaceText = this.txtReplace.Text.Trim();
                }
                else
                {
                    editOrderInfoEntity.ChangeType = CommBatchCondiEntity.ChangeTypeEnum.ReplaceAll;
                    editOrderInfoEntity.AllReplaceText = this.txtAllReplace.Text.Trim();
                }
                // The grid's own list goes to the presenter, so any edits it makes land on the
                // same objects the grid shows.
                editOrderInfoEntity.SourceViewEntityList = this.dgvOrders.DataSource as List<BatchEditOrderViewEntity>;
                BatchEditPrintDataPresenter.OnSaveChange(editOrderInfoEntity);
            }
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            this.ResetChange();
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Builds the same condition as Save, but without asking for confirmation, and calls
            // the preview path instead.
            CommBatchCondiEntity editOrderInfoEntity = new CommBatchCondiEntity();
            if (this.rdoFindAndReplace.Checked == true)
            {
                editOrderInfoEntity.ChangeType = CommBatchCondiEntity.ChangeTypeEnum.FindAndReplace;
                editOrderInfoEntity.FindText = this.txtFind.Text.Trim();
                editOrderInfoEntity.ReplaceText = this.txtReplace.Text.Trim();
            }
            else
            {
                editOrderInfoEntity.ChangeType = CommBatchCondiEntity.ChangeTypeEnum.ReplaceAll;
                editOrderInfoEntity.AllReplaceText = this.txtAllReplace.Text.Trim();
            }
            editOrderInfoEntity.SourceViewEntityList = this.dgvOrders.DataSource as List<BatchEditOrderViewEntity>;
            BatchEditPrintDataPresenter.OnPreviewChange(editOrderInfoEntity);
        }

        /// <summary>
        /// Only the active mode's inputs are enabled; text typed in the disabled box is kept but
        /// not read.
        /// </summary>
        private void rdoFindAndReplace_Click(object sender, EventArgs e)
        {
            this.lblFind.Enabled = true;
            this.txtFind.Enabled = true;

            this.lblReplace.Enabled = true;
            this.txtReplace.Enabled = true;

            this.txtAllReplace.Enabled = false;   
        }

        private void rdoReplaceAll_Click(object sender, EventArgs e)
        {
            this.lblFind.Enabled = false;
            this.txtFind.Enabled = false;

            this.lblReplace.Enabled = false;
            this.txtReplace.Enabled = false;

            this.txtAllReplace.Enabled = true;   
        }

        private void ResetChange()
        {
            IList<BatchEditOrderViewEntity> viewEntityList = this.dgvOrders.DataSource as List<BatchEditOrderViewEntity>;
            if (viewEntityList == null)
            {
                return;
            }
            foreach (BatchEditOrderViewEntity viewEntity in viewEntityList)
            {
                // Only the edited note and the state are cleared; the other Edited fields are left
                // as they are.
                viewEntity.EditedNoteAndMessage = String.Empty;
                viewEntity.EditState = EditStateEnum.UnCheck;
            }
            // Rebinding repaints every row black, because every row is now UnCheck.
            this.UpdateView(viewEntityList);
            this.txtFind.Text = String.Empty;
            this.txtReplace.Text = String.Empty;
            this.txtAllReplace.Text = String.Empty;
        }
    }
}
