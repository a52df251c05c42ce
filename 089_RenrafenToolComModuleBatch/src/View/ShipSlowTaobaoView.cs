/*
 * Implements the modal dialog for batch-editing the slow-mail shipping fee of listed items as a
 * passive view, handing every decision to ShipSlowTaobaoPresenter. The presenter opens it through
 * InitView and drives it back through RrefreshList, ShowError, SetControlsValue, SetControlsEnable
 * and the message-box methods. Button handlers read the list bound to the grid plus either the
 * single new-price text or the sign and operand, and pass them to the presenter. Edit handlers
 * turn full-width characters into half-width ones as the user types, so the presenter gets ASCII
 * digits and signs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 批量修改商品平邮费用页面实现
    /// </summary>
    internal partial class ShipSlowTaobaoView : XtraForm, IShipSlowTaobaoView
    {
        /// <summary>
        /// IShipSlowTaobaoPresenter
        /// </summary>
        public IShipSlowTaobaoPresenter ShipSlowTaobaoPresenter
        {
            get;
            set;
        }

        #region 初期化

        /// <summary>
        /// 淘宝商品修改邮费界面初始化
        /// </summary>
        public ShipSlowTaobaoView()
        {
            this.InitializeComponent();
        }

        public void InitView(string promptMsg)
        {
            // Icon and prompt are set before ShowDialog because that call blocks until the dialog
            // closes; the presenter must be assigned before this point, since control events
            // dereference it.
            this.Icon = ToolServer.ToolBoxIcon;
            this.lblNumsMessage.Text = promptMsg;

            this.ShowDialog();
        }

        #endregion

        #region  画面显示

        /// <summary>
        /// 加载批量修改商品列表
        /// </summary>
        /// <param name="list">更新列表</param>
        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // Binding an empty list first forces the grid to rebind even when the presenter passes
            // back the same list instance, which would otherwise leave rows showing stale edited
            // values and colors.
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = list;

            foreach (DataGridViewRow dgvr in this.dgvItems.Rows)
            {
                EditStateEnum editState = (EditStateEnum)dgvr.Cells["EditState"].Value;

                switch (editState)
                {
                    case EditStateEnum.None:

                        dgvr.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        break;

                    case EditStateEnum.Success:

                        dgvr.DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                        break;

                    case EditStateEnum.Fail:

                        dgvr.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                        break;
                }
            }

            this.dgvItems.Columns["EditState"].Visible = false;
            this.dgvItems.Columns["itemId"].Visible = false;
            this.dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// 显示错误信息
        /// </summary>
        /// <param name="errorMsg">错误信息</param>
        public void ShowError(string errorMsg)
        {
            this.lblError.Text = errorMsg;
        }

        /// <summary>
        /// 设置控件数值
        /// </summary>
        public void SetControlsValue()
        {
            this.txtNewPrice.Text = string.Empty;
            // Index 0 is the "+" item, so a reset always leaves addition selected.
            this.cbxSign.SelectedIndex = 0;
            this.txtOpeRand.Text = string.Empty;
        }

        /// <summary>
        /// 设置控件可用性
        /// </summary>
        /// <param name="isNewPriceEnable">是否新的价格可用</param>
        public void SetControlsEnable(bool isNewPriceEnable)
        {
            // Everything is disabled first so exactly one input group ends up enabled: the price
            // box when true, the sign and operand pair when false.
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
        /// 关闭主窗口
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }

        #endregion

        #region 提示框

        /// <summary>
        /// 弹出信息框
        /// </summary>
        /// <param name="msg">弹出信息</param>
        public void ShowMsgBox(string msg)
        {
            XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 弹出询问操作信息框
        /// </summary>
        /// <param name="msg">弹出信息</param>
        /// <returns>用户操作选择结果</returns>
        public DialogResult ShowBesureMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 弹出询问操作信息框
        /// </summary>
        /// <param name="msg">弹出信息</param>
        /// <returns>用户操作选择结果</returns>
        public DialogResult ShowChooseMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.YesNo);
        }

        #endregion

        #region 控件事件

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender">事件发生对象</param>
        /// <param name="e">事件对象</param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.ShowError(string.Empty);
            // The cast yields null if the grid was never bound to an IList of BatchItemViewEntity;
            // the presenter receives that null as is.
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;

            // The radio state picks the overload: one text argument for a fixed price, sign plus
            // operand for a formula; the texts are passed raw and unvalidated here.
            if (this.rdoNewPrice.Checked)
            {
                this.ShipSlowTaobaoPresenter.OnBtnPreviewClick(list, this.txtNewPrice.Text);
            }
            else
            {
                this.ShipSlowTaobaoPresenter.OnBtnPreviewClick(list, this.cbxSign.Text, this.txtOpeRand.Text);
            }
        }

        /// <summary>
        /// 重来
        /// </summary>
        /// <param name="sender">事件发生对象</param>
        /// <param name="e">事件对象</param>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;

            this.ShipSlowTaobaoPresenter.OnBtnResetClick(list);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender">事件发生对象</param>
        /// <param name="e">事件对象</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The old error text is cleared before the presenter runs, so only messages raised by
            // this save remain visible.
            this.ShowError(string.Empty);
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;

            if (this.rdoNewPrice.Checked)
            {
                this.ShipSlowTaobaoPresenter.OnBtnSaveClick(list, this.txtNewPrice.Text);
            }
            else
            {
                this.ShipSlowTaobaoPresenter.OnBtnSaveClick(list, this.cbxSign.Text, this.txtOpeRand.Text);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender">事件发生对象</param>
        /// <param name="e">事件对象</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.CloseView();
        }

        /// <summary>
        /// 新的运费选中状态改变发送此事件
        /// </summary>
        /// <param name="sender">事件发生对象</param>
        /// <param name="e">事件参数</param>
        private void rdoNewPrice_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when a radio button becomes checked and when it becomes
            // unchecked, so one toggle reaches the presenter through both handlers, each sending
            // its fixed code regardless of the new state.
            this.ShipSlowTaobaoPresenter.OnShipSlowChange("2");
        }

        /// <summary>
        /// 使用公式选中状态改变发送此事件
        /// </summary>
        /// <param name="sender">事件发生对象</param>
        /// <param name="e">事件参数</param>
        private void rdoExpression_CheckedChanged(object sender, EventArgs e)
        {
            this.ShipSlowTaobaoPresenter.OnShipSlowChange("1");
        }

        /// <summary>
        /// 运费文本框内容改变事件
        /// </summary>
        /// <param name="sender">事件发生对象</param>
        /// <param name="e">事件参数</param>
        private void txtNewPrice_EditValueChanged(object sender, EventArgs e)
        {
            string dbcString = ToDBC(this.txtNewPrice.Text);
            if (dbcString != this.txtNewPrice.Text)
            {
                // Assigning Text raises EditValueChanged again; the second pass finds nothing to
                // convert, and the inequality check stops the recursion there.
                this.txtNewPrice.Text = dbcString;
            }
        }

        /// <summary>
        /// 全角转半角处理
        /// </summary>
        /// <param name="input">原字符串</param>
        /// <returns>转半角后字符串</returns>
        private string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // U+3000, the ideographic space, maps to an ordinary space.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                }
                else if (c[i] > 65280 && c[i] < 65375)
                {
                    // Full-width forms U+FF01 to U+FF5E sit 65248 above their ASCII counterparts;
                    // for example '１' (65297) becomes 65297 − 65248 = 49, which is '1', and '．'
                    // (65294) becomes 46, '.'.
                    c[i] = (char)(c[i] - 65248);
                }
            }
            return new string(c);
        }

        /// <summary>
        /// 运算数文本框内容改变事件
        /// </summary>
        /// <param name="sender">事件发生对象</param>
        /// <param name="e">事件参数</param>
        private void txtOpeRand_EditValueChanged(object sender, EventArgs e)
        {
            // Same normalization as the price box, so a formula operand typed with a full-width
            // input method reaches the presenter as half-width characters.
            string dbcString = ToDBC(this.txtOpeRand.Text);
            if (dbcString != this.txtOpeRand.Text)
            {
                this.txtOpeRand.Text = dbcString;
            }
        }

        #endregion
    }
}
