/*
 * Modal dialog for batch-changing item prices. It shows a grid of items and takes either a new
 * price or a sign and operand expression. The presenter is assigned through
 * PriceRiseTaobaoPresenter and drives the form through the view interface: it shows the dialog,
 * rebinds the list, shows errors and message boxes, and switches input modes. The button and radio
 * handlers pass the grid's bound list and the raw input text back to the presenter. Every handler
 * uses the presenter property, so it must be set before the user can act.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Tool;
// ReSharper disable RedundantEmptyObjectCreationArgumentList

namespace Renrafen.Tool.ComModule.Batch.View
{
    internal partial class PriceRiseTaobaoView : DevExpress.XtraEditors.XtraForm, IPriceRiseTaobaoView
    {
        public IPriceRiseTaobaoPresenter PriceRiseTaobaoPresenter { get; set; }

        public PriceRiseTaobaoView()
        {
            InitializeComponent();
        }

        #region IPriceRiseTaobaoView 成员

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="promptMsg">提示信息</param>
        public void InitView(string promptMsg)
        {
            // ShowDialog blocks, so InitView returns only after the dialog closes, and everything
            // the presenter does meanwhile runs from the event handlers.
            Icon = ToolServer.ToolBoxIcon;
            lblNumsMessage.Text = promptMsg;
            ShowDialog();
        }
        
        /// <summary>
        /// 刷新商品列表
        /// </summary>
        /// <param name="list">商品列表</param>
        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // Setting DataSource to the same list instance again does not rebind the grid. Binding
            // an empty list first forces rows and colors to be rebuilt even when the presenter
            // passes back the list it already showed.
            dgvItems.DataSource = new List<BatchItemViewEntity>();
            dgvItems.DataSource = list;
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                // Row colors come from each entity's EditState: black when unedited, blue on
                // success and red on failure. The cast expects the bound type to expose an
                // EditState column holding that enum.
                switch ((EditStateEnum)row.Cells["EditState"].Value)
                {
                    case EditStateEnum.None:
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        break;
                    case EditStateEnum.Success:
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                        break;
                    case EditStateEnum.Fail:
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                        break;
                }
            }
            // Columns generated from the entity's properties reappear on each bind, so the helper
            // columns are hidden again every time.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// 显示错误信息
        /// </summary>
        /// <param name="errorMsg">错误信息</param>
        public void ShowError(string errorMsg)
        {
            lblError.Text = errorMsg;
        }

        /// <summary>
        /// 恢复控件值
        /// </summary>
        public void SetControlsValue()
        {
            txtNewPrice.Text = string.Empty;
            // Index 0 is "+", the first sign in the list.
            cbxSign.SelectedIndex = 0;
            txtOpeRand.Text = string.Empty;
        }

        /// <summary>
        /// 设置控件是否可用
        /// </summary>
        /// <param name="isNewPriceEnable">价格控件是否可用</param>
        public void SetControlsEnable(bool isNewPriceEnable)
        {
            // Everything is disabled first, then exactly one input mode is enabled. True enables
            // only the price box; false enables only the sign and operand.
            txtNewPrice.Enabled = false;
            cbxSign.Enabled = false;
            txtOpeRand.Enabled = false;
            if (isNewPriceEnable)
            {
                txtNewPrice.Enabled = true;
            }
            else
            {
                cbxSign.Enabled = true;
                txtOpeRand.Enabled = true;
            }
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        public void CloseView()
        {
            Close();
        }

        /// <summary>
        /// 弹出消息框
        /// </summary>
        /// <param name="msg">消息内容</param>
        public void ShowMsgBox(string msg)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(msg);  
        }

        /// <summary>
        /// 弹出确认消息框
        /// </summary>
        /// <param name="msg">消息内容</param>
        public DialogResult ShowBesureMsgBox(string msg)
        {
            // Returns OK or Cancel for the presenter to branch on, while ShowChooseMsgBox returns
            // Yes or No.
            return DevExpress.XtraEditors.XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 弹出提示选择窗口
        /// </summary>
        /// <param name="msg">提示内容</param>
        public DialogResult ShowChooseMsgBox(string msg)
        {
            return DevExpress.XtraEditors.XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.YesNo);
        }
        
        #endregion

        #region 事件

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // The error label is cleared first, so only messages from this attempt remain visible.
            ShowError(string.Empty);
            // The as cast yields null when the grid holds no BatchItemViewEntity list, and the
            // presenter receives that null.
            var entityList = dgvItems.DataSource as IList<BatchItemViewEntity>;
            if (rdoNewPrice.Checked)
            {
                PriceRiseTaobaoPresenter.OnBtnPreviewClick(entityList, txtNewPrice.Text);
            }
            else
            {
                // The sign is passed as its text, one of "+", "-", "*" or "/", and the operand as
                // unparsed text.
                PriceRiseTaobaoPresenter.OnBtnPreviewClick(entityList, cbxSign.Text, txtOpeRand.Text);
            }
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            var entityList = dgvItems.DataSource as IList<BatchItemViewEntity>;
            PriceRiseTaobaoPresenter.OnBtnResetClick(entityList);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ShowError(string.Empty);
            var entityList = dgvItems.DataSource as IList<BatchItemViewEntity>;
            if (rdoNewPrice.Checked)
            {
                PriceRiseTaobaoPresenter.OnBtnSaveClick(entityList, txtNewPrice.Text);
            }
            else
            {
                PriceRiseTaobaoPresenter.OnBtnSaveClick(entityList, cbxSign.Text, txtOpeRand.Text);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel, which also ends the modal dialog. Close is
            // called here explicitly as well.
            CloseView();
        }

        /// <summary>
        /// The designer checks this button before attaching the handler, so no call reaches the
        /// presenter during construction. Each switch between the two radios fires both handlers,
        /// one for the button losing the check and one for the button gaining it. Each handler
        /// sends its own code regardless of direction.
        /// </summary>
        private void rdoNewPrice_CheckedChanged(object sender, EventArgs e)
        {
            PriceRiseTaobaoPresenter.OnPriceRiseChange("2");
        }

        private void rdoExpression_CheckedChanged(object sender, EventArgs e)
        {
            PriceRiseTaobaoPresenter.OnPriceRiseChange("1");
        }

        #endregion

    }
}
