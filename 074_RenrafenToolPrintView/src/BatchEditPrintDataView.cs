/*
 * Shows a modal grid of orders for batch-editing their waybill template and number, and hands the
 * user's choices to the presenter. ShowView fills the form from saved user settings and the given
 * list, then UpdateView binds and colors the rows. Preview and Save each pack the same choices
 * into a CommBatchCondiEntity for the presenter; only Save validates and asks for confirmation
 * first. The presenter reports back through ShowChangeResult, AskUser, UpdateView and CloseView,
 * and the last choices are written to user config so the next opening starts from them.
 */
using System;
using System.Windows.Forms;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.DbEntity;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.Tool.Print.Common;

namespace Renrafen.Tool.Print.View
{
    public partial class BatchEditPrintDataView : DevExpress.XtraEditors.XtraForm, IView.IBatchEditPrintDataView, Renrafen.ToolBox.Common.IViewBase
    {
        public BatchEditPrintDataView()
        {
            InitializeComponent();
            // The icon is set after InitializeComponent so the designer's form setup is already in
            // place.
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        #region public void IntialView(IList<BatchEditOrderViewEntity> batchEditOrderViewEntityList)
        public void IntialView(IList<BatchEditOrderViewEntity> batchEditOrderViewEntityList)
        {
            // A null list leaves the form untouched: no count, no restored settings, no rows.
            if (batchEditOrderViewEntityList == null) { return; }

            lblNumsMessage.Text = "您当前批量修改" + batchEditOrderViewEntityList.Count + "条快递单信息";

            // With no saved value the template combo tries to select Id 1.
            int SetvalueofcomboxTemplateName = DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SetEditViewValue", "templateNameId", "1"));

            IList<Dy_Template> dy_TemplateList = BatchEditPrintDataPresenter.GetAllDyTemplateList();//获取快递单模板列表
            // Clearing DataSource before rebinding makes the combo reload the presenter's current
            // template list rather than keep the old one.
            cmbTemplateName.Controls.Clear();
            cmbTemplateName.DataSource = null;
            cmbTemplateName.DataSource = dy_TemplateList;
            cmbTemplateName.DisplayMember = "Templatename";
            cmbTemplateName.ValueMember = "Id";
            cmbTemplateName.SelectedValue = SetvalueofcomboxTemplateName;

            bool allLine = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SetEditViewValue", "AllLine", "false"));
            if (allLine)
            {
                this.rbNullLine.Checked = false;
                this.rbAllLine.Checked = true;
            }
            else
            {
                this.rbNullLine.Checked = true;
                this.rbAllLine.Checked = false;
            }
            // Each setting read here falls back to a default when missing: AllLine false, start
            // number empty, rule index 0 (the item "1").
            this.txtStartShipNum.Text = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SetEditViewValue", "StartShipNum", "");
            // Only the fill settings are restored; the auto-fill checkbox itself starts unchecked,
            // so those controls stay disabled until it is clicked.
            this.cmbRule.SelectedIndex = DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SetEditViewValue", "CmbRuleNum", "0"));


            UpdateView(batchEditOrderViewEntityList);

        }
        #endregion

        #region public void UpdateView(IList<BatchEditOrderViewEntity> batchEditOrderViewEntityList)
        public void UpdateView(IList<BatchEditOrderViewEntity> batchEditOrderViewEntityList)
        {
            if (batchEditOrderViewEntityList == null) { return; }

            // Binding an empty list first means that passing the same list instance again, as
            // ResetChange does, still refreshes the rows.
            dgvOrders.DataSource = new List<BatchEditOrderViewEntity>();
            dgvOrders.DataSource = batchEditOrderViewEntityList;
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                // The cast expects each row's editState cell to hold an EditStateEnum; any value
                // outside the three cases keeps the row's existing color.
                switch ((EditStateEnum)row.Cells["editState"].Value)
                {
                    case EditStateEnum.NoEdit:
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        break;
                    case EditStateEnum.BeforeEdit:
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                        break;
                    case EditStateEnum.DuringEdit:
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                        break;
                }
            }

            // The state column is hidden only after the loop, since the loop reads it for every
            // row.
            dgvOrders.Columns["editState"].Visible = false;
        }
        #endregion

        #region public IBatchEditPrintDataPresenter BatchEditPrintDataPresenter
        /// <summary>
        /// Set by whoever creates the view; IntialView, Save, Preview and ResetChange's callers all
        /// use it without a null check.
        /// </summary>
        public IBatchEditPrintDataPresenter BatchEditPrintDataPresenter { get; set; }
        #endregion

        #region public void ShowView(IList<BatchEditOrderViewEntity> orderViewList)
        public void ShowView(IList<BatchEditOrderViewEntity> orderViewList)
        {
            IntialView(orderViewList);

            // ShowDialog blocks until the form closes through Cancel or CloseView.
            this.ShowDialog();
        }
        #endregion

        // << Method event Interface Implements >>
        #region public void ShowChangeResult(string errorInfo)
        public void ShowChangeResult(string errorInfo)
        {
            // The error label is hidden by the designer and stays visible once shown, until the
            // form closes.
            lblErrorOrderInfo.Text = errorInfo;
            lblErrorOrderInfo.Visible = true;
        }
        #endregion

        #region public bool AskUser(string message)
        public bool AskUser(string message)
        {
            DialogResult result = XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            // Returns true only for OK; closing the box counts as a refusal.
            return result.Equals(DialogResult.OK);
        }
        #endregion

        #region CloseView 关闭窗体
        public void CloseView()
        {
            this.Close();
        }
        #endregion

        // << Button event Implements >>

        #region btnCancel_Click(object sender, System.EventArgs e)
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region btnSave_Click(object sender, System.EventArgs e)
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Save stops here if any check fails; VerifyViewValue has already shown its messages.
            if (!VerifyViewValue())
            {
                return;
            }

            DialogResult result = XtraMessageBox.Show("您确定要批量修改相应信息吗？", "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result.Equals(DialogResult.OK))
            {
                CommBatchCondiEntity entity = new CommBatchCondiEntity();
                entity.ChangeType = CommBatchCondiEntity.ChangeTypeEnum.DySiteUseActor;
                entity.ReplTempId = DataConvert.ToInt(cmbTemplateName.SelectedValue);
                // With auto-fill on, the start number and the chosen step are joined with a
                // semicolon: start "1000" and rule "2" give "1000;2". With auto-fill off the text
                // is empty.
                entity.ReplCodeText = chkAutoFillShipId.Checked ? (txtStartShipNum.Text.Trim() + ";" + cmbRule.SelectedItem) : string.Empty;
                // The list comes straight from the grid, so it includes the edited state set by
                // earlier previews; it is null if the grid holds any other kind of source.
                entity.SourceViewEntityList = dgvOrders.DataSource as List<BatchEditOrderViewEntity>;

                //Backup Setting
                SetUserConfig();

                // Settings are saved before the presenter runs, so they persist even if the change
                // then fails.
                BatchEditPrintDataPresenter.OnSaveChange(entity);
            }
        }
        #endregion

        #region btnReSet_Click(object sender, System.EventArgs e)
        private void btnReSet_Click(object sender, System.EventArgs e)
        {
            ResetChange();
        }
        #endregion

        #region btnPreview_Click(object sender, System.EventArgs e)
        private void btnPreview_Click(object sender, System.EventArgs e)
        {
            // Preview skips VerifyViewValue and the confirmation, so an unchecked template or
            // start number can reach OnPreviewChange and still be saved as the user's defaults.
            SetUserConfig();

            CommBatchCondiEntity printDataTempEntity = new CommBatchCondiEntity();
            printDataTempEntity.ChangeType = CommBatchCondiEntity.ChangeTypeEnum.DySiteUseActor;
            printDataTempEntity.ReplTempId = DataConvert.ToInt(cmbTemplateName.SelectedValue);
            // Built the same way as in Save, so the preview and the save describe the same change.
            printDataTempEntity.ReplCodeText = chkAutoFillShipId.Checked ? (txtStartShipNum.Text.Trim() + ";" + cmbRule.SelectedItem) : string.Empty;
            printDataTempEntity.SourceViewEntityList = dgvOrders.DataSource as List<BatchEditOrderViewEntity>;

            BatchEditPrintDataPresenter.OnPreviewChange(printDataTempEntity);
        }
        #endregion

        #region private void SetUserConfig()
        /// <summary>
        /// Writes the four values IntialView reads back, under the same keys; a template Id of -1
        /// after Reset is stored as it is.
        /// </summary>
        private void SetUserConfig()
        {
            //Backup Setting
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SetEditViewValue", "AllLine", rbAllLine.Checked.ToString());
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SetEditViewValue", "StartShipNum", txtStartShipNum.Text.Trim());
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SetEditViewValue", "CmbRuleNum", cmbRule.SelectedIndex.ToString());
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SetEditViewValue", "templateNameId", Convert.ToString(cmbTemplateName.SelectedValue));
        }
        #endregion

        #region private void chkAutoFillShipId_Click(object sender, EventArgs e)
        /// <summary>
        /// Click, not CheckedChanged, drives this, so only user clicks change the enabled state of
        /// the range and rule controls.
        /// </summary>
        private void chkAutoFillShipId_Click(object sender, EventArgs e)
        {
            if (this.chkAutoFillShipId.Checked)
            {
                this.label3.Enabled = true;
                this.rbAllLine.Enabled = true;
                this.rbNullLine.Enabled = true;
                this.label2.Enabled = true;
                this.label5.Enabled = true;
                this.label6.Enabled = true;
                this.txtStartShipNum.Enabled = true;
                this.cmbRule.Enabled = true;

            }
            else
            {
                this.label3.Enabled = false;
                this.rbAllLine.Enabled = false;
                this.rbNullLine.Enabled = false;
                this.label2.Enabled = false;
                this.label5.Enabled = false;
                this.label6.Enabled = false;
                this.txtStartShipNum.Enabled = false;
                this.cmbRule.Enabled = false;
            }
        }
        #endregion



        #region private void ResetChange()
        private void ResetChange()
        {
            // The same list is edited in place and rebound. Nothing is reset if the grid holds a
            // non-List source.
            IList<BatchEditOrderViewEntity> orderList = dgvOrders.DataSource as List<BatchEditOrderViewEntity>;
            if (orderList == null) { return; }
            foreach (BatchEditOrderViewEntity entity in orderList)
            {
                entity.EditedTemplate = string.Empty;
                entity.EditedCadCode = string.Empty;
                entity.EditState = EditStateEnum.NoEdit;
            }
            UpdateView(orderList);
            // This clears the selection. VerifyViewValue rejects an empty template value, so Save
            // stays blocked until a template is picked again.
            cmbTemplateName.SelectedValue = -1;
        }
        #endregion

        #region private bool VerifyViewValue()
        private bool VerifyViewValue()
        {
            bool result = true;

            // Every check runs even after one fails, so several message boxes can appear one after
            // another.
            if (cmbTemplateName.SelectedValue == null || DataConvert.ToInt(cmbTemplateName.SelectedValue) == -1)
            {
                XtraMessageBox.Show("请选择快递单模板！");
                result = false;
            }

            if (chkAutoFillShipId.Checked && string.IsNullOrEmpty(txtStartShipNum.Text.Trim()))
            {
                XtraMessageBox.Show("请输入起始运单号！");
                result = false;
            }

            // The rule items run from "1" to "9"; this rejects a missing selection or any value
            // below 1.
            if (chkAutoFillShipId.Checked && DataConvert.ToInt(cmbRule.SelectedItem) < 1)
            {
                XtraMessageBox.Show("请选择递增初始值！");
                result = false;
            }

            if (chkAutoFillShipId.Checked)
            {
                // The start number is checked against the template's display text, not its Id, so
                // it relies on the selected name matching what LogisticNoTool expects.
                bool isValidNo = LogisticNoTool.CheckLogisticsNo(cmbTemplateName.Text, txtStartShipNum.Text.Trim(), true);
                if (!isValidNo)
                {
                    XtraMessageBox.Show("起始运单号不符合选择的快递模板公司规则！");
                    result = false;
                }
            }

            return result;
        }
        #endregion

    }
}
