/*
 * Runs a modal dialog that batch-edits an EMS shipping fee on items shown in a read-only grid,
 * either by typing a new price or by choosing an operator and operand. Button clicks collect the
 * grid's bound list and the active mode's text and hand them to ShipEMSPaipaiPresenter, which must
 * be set before the form is shown. The presenter drives the view back through RrefreshList,
 * ShowError, SetControlsEnable and the message-box methods. Both text boxes convert full-width
 * characters to half-width as the user types.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 拍拍批量修改EMS运费
    /// </summary>
    internal partial class ShipEMSPaipaiView : XtraForm, IShipEMSPaipaiView
    {
        #region public property
        /// <summary>
        /// 拍拍批量修改EMS运费Presenter
        /// </summary>
        public IShipEMSPaipaiPresenter ShipEMSPaipaiPresenter { get; set; }
        #endregion

        #region view method
        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitView(string promptMsg)
        {
            //获得Form的图标
            this.Icon = ToolServer.ToolBoxIcon;

            //显示提示信息
            lblNumsMessage.Text = promptMsg;
            // ShowDialog blocks until the form closes, so InitView returns only after the user
            // finishes, and everything the form needs must be set before this call.
            this.ShowDialog();
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        /// <param name="list"></param>
        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // Binding an empty list first forces the grid to rebind, so passing the list instance
            // that is already bound still shows its changed values.
            dgvItems.DataSource = new List<BatchItemViewEntity>();
            dgvItems.DataSource = list;

            // Looking up the "EditState" cell by name assumes the grid generated a column for that
            // property; rows turn black for None, blue for Success and red for Fail, and any other
            // state keeps the current colour.
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                switch ((EditStateEnum)row.Cells["EditState"].Value)
                {
                    case EditStateEnum.None: row.DefaultCellStyle.ForeColor = Color.Black;
                        break;
                    case EditStateEnum.Success: row.DefaultCellStyle.ForeColor = Color.Blue;
                        break;
                    case EditStateEnum.Fail: row.DefaultCellStyle.ForeColor = Color.Red;
                        break;
                }
            }
            // Only the name, current value and edited value stay visible; the state, item id and
            // shop id columns are hidden after every bind.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// 显示错误信息
        /// </summary>
        /// <param name="errorMsg"></param>
        public void ShowError(string errorMsg)
        {
            lblError.Text = errorMsg;
        }

        /// <summary>
        /// 设置控件默认值
        /// </summary>
        public void SetControlsValue()
        {
            this.txtNewPrice.Text = string.Empty;
            // Index 0 is "+", the first operator in the list.
            this.cbxSign.SelectedIndex = 0;
            this.txtOpeRand.Text = string.Empty;
        }

        /// <summary>
        /// 设置控件是否可用
        /// </summary>
        public void SetControlsEnable(bool isNewPriceEnable)
        {
            // Everything is disabled first so that exactly one input mode is active afterwards:
            // the new-price box when isNewPriceEnable is true, otherwise the operator list and
            // operand box.
            this.txtNewPrice.Enabled = false;
            this.cbxSign.Enabled = false;
            this.txtOpeRand.Enabled = false;

            if (isNewPriceEnable)
            {
                this.txtNewPrice.Enabled = true;
            }
            else
            {
                this.cbxSign.Enabled = true;
                this.txtOpeRand.Enabled = true;

            }
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// 弹出的提示窗口
        /// </summary>
        public void ShowMsgBox(string msg)
        {
            XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 弹出的提示窗口
        /// </summary>
        public DialogResult ShowBesureMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 弹出的提示窗口
        /// </summary>
        public DialogResult ShowChooseMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.YesNo);
        }
        #endregion
        #region event
        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.ShowError(string.Empty);
            // The as-cast yields null when the grid is not bound to a list of BatchItemViewEntity,
            // and that null reaches the presenter unchanged.
            IList<BatchItemViewEntity> list = dgvItems.DataSource as IList<BatchItemViewEntity>;
            // The checked radio button picks the presenter overload: the new-price text alone, or
            // the operator text plus the operand text.
            if (this.rdoNewPrice.Checked)
            {
                ShipEMSPaipaiPresenter.OnBtnPreviewClick(list, this.txtNewPrice.Text);
            }
            else
            {
                ShipEMSPaipaiPresenter.OnBtnPreviewClick(list, this.cbxSign.Text, this.txtOpeRand.Text);
            }
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            IList<BatchItemViewEntity> list = dgvItems.DataSource as IList<BatchItemViewEntity>;
            ShipEMSPaipaiPresenter.OnBtnResetClick(list);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.ShowError(string.Empty);
            IList<BatchItemViewEntity> list = dgvItems.DataSource as IList<BatchItemViewEntity>;
            // Same mode selection as preview, routed to the save overloads.
            if (this.rdoNewPrice.Checked)
            {
                ShipEMSPaipaiPresenter.OnBtnSaveClick(list, this.txtNewPrice.Text);
            }
            else
            {
                ShipEMSPaipaiPresenter.OnBtnSaveClick(list, this.cbxSign.Text, this.txtOpeRand.Text);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.CloseView();
        }

        private void rdoNewPrice_CheckedChanged(object sender, EventArgs e)
        {
            // A radio switch raises CheckedChanged on both buttons, so the presenter gets both
            // codes per switch; this handler always sends "2" and the expression handler sends
            // "1", whatever the new checked state.
            this.ShipEMSPaipaiPresenter.OnShipEMSChange("2");
        }

        private void rdoExpression_CheckedChanged(object sender, EventArgs e)
        {
            this.ShipEMSPaipaiPresenter.OnShipEMSChange("1");
        }

        private void txtNewPrice_EditValueChanged(object sender, EventArgs e)
        {
            string newPriceText = ToDBC(txtNewPrice.Text);
            // Writing Text back raises this event again, and the comparison ends that second pass
            // because the converted text is then unchanged.
            if (newPriceText != txtNewPrice.Text)
            {
                txtNewPrice.Text = newPriceText;
            }
        }

        /// <summary>
        /// 全角转半角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // The ideographic space U+3000 (12288) becomes an ASCII space.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Full-width forms U+FF01..U+FF5E map to ASCII 0x21..0x7E by subtracting 0xFEE0
                // (65248); for example '１' (65297) becomes '1' (49). Other characters are kept.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        private void txtOpeRand_EditValueChanged(object sender, EventArgs e)
        {
            string newPriceText = ToDBC(txtOpeRand.Text);
            if (newPriceText != txtOpeRand.Text)
            {
                txtOpeRand.Text = newPriceText;
            }
        }
        #endregion
    }
}
