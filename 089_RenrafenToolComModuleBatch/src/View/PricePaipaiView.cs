/*
 * Lets the user change item prices in bulk, either to one new price or by a formula (operator,
 * operand and rounding), and passes every request to PricePaipaiPresenter. The presenter drives
 * the form back through IntialView, UpdateView, ShowChangeResult, ChangeControlsEnabled and
 * CloseView. The list bound to dgvItems is the shared state: UpdateView writes EditedValue into
 * it, and GetPricePaipaiViewEntity hands that same list to the presenter. PricePaipaiPresenter
 * must be assigned before ShowView, because every handler calls it directly.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;


namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>批量修改商品价格(全网络)View
    /// </summary>
    internal partial class PricePaipaiView : XtraForm, IPricePaipaiView, IViewBase
    {
        /// <summary>批量修改商品价格(全网络)Presenter
        /// </summary>
        public IPricePaipaiPresenter PricePaipaiPresenter { get; set; }

        /// <summary>初始化批量修改商品价格(全网络)View
        /// </summary>
        public PricePaipaiView()
        {
            // Builds the controls and attaches the event handlers; the presenter is not set here.
            InitializeComponent();
        }

        #region IView操作
        /// <summary>显示View
        /// </summary>
        public void ShowView()
        {
            //设置图标
            this.Icon = ToolServer.ToolBoxIcon;

            //禁用控件(默认选择“新价格”)
            cboSign.Enabled = false;
            // These match the designer default of rdoAdd checked; txtNewPrice is left enabled.
            txtOperand.Enabled = false;
            ckJiao.Enabled = false;
            ckYuan.Enabled = false;

            //显示窗口
            this.ShowDialog();
        }

        /// <summary>初始化View
        /// </summary>
        /// <param name="items">商品列表</param>
        public void IntialView(IList<BatchItemViewEntity> items)
        {
            // Binding an empty list first makes the grid rebind even when the caller passes the
            // same list instance again.
            dgvItems.DataSource = new List<BatchItemViewEntity>();
            dgvItems.DataSource = items;

            //修改改变的行的字体
            foreach (DataGridViewRow dr in dgvItems.Rows)
            {
                // Reads the EditState column generated from the bound entity: None rows are black,
                // Success blue and Fail red.
                switch ((EditStateEnum)dr.Cells["EditState"].Value)
                {
                    case EditStateEnum.None:
                        dr.DefaultCellStyle.ForeColor = Color.Black;
                        break;
                    case EditStateEnum.Success:
                        dr.DefaultCellStyle.ForeColor = Color.Blue;
                        break;
                    case EditStateEnum.Fail:
                        dr.DefaultCellStyle.ForeColor = Color.Red;
                        break;
                    default:
                        break;
                }
            }

            // Columns are looked up by name, so the bound type must expose EditState, itemId and
            // ShopId as columns.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>更新View
        /// </summary>
        /// <param name="items">商品列表</param>
        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            // A null or empty update leaves the grid unchanged.
            if (items == null || items.Count <= 0)
            {
                return;
            }

            // Only a grid bound to an IList<BatchItemViewEntity> can be updated; anything else is
            // a no-op.
            var datas = dgvItems.DataSource as IList<BatchItemViewEntity>;
            if (datas == null)
            {
                return;
            }

            // Every grid row whose ItemId matches gets the value, so duplicates are all updated.
            // Example: items holds ItemId 5 with "12.00" and the grid has two rows with ItemId 5,
            // so both show "12.00".
            for (int i = 0; i < items.Count; i++)
            {
                for (int j = 0; j < datas.Count; j++)
                {
                    if (items[i].ItemId == datas[j].ItemId)
                    {
                        datas[j].EditedValue = items[i].EditedValue;
                    }
                }
            }

            // Repaints the grid so the edited values written into the entities become visible.
            dgvItems.Refresh();
        }
        #endregion

        #region 操作控件
        /// <summary>显示更改结果
        /// </summary>
        /// <param name="errorInfo">错误信息(没有错误则为空)</param>
        public void ShowChangeResult(string errorInfo)
        {
            lblError.Text = errorInfo;
        }

        /// <summary>重来
        /// </summary>
        public void ResetChange()
        {
            // Sends the grid's own list through UpdateView to repaint it. The cast to List gives
            // null for any other IList type, and UpdateView then returns early.
            var datas = dgvItems.DataSource as List<BatchItemViewEntity>;
            UpdateView(datas);

            // Only the active mode's inputs are cleared; the rounding checkboxes keep their state.
            // SelectedIndex 0 is "+".
            if (rdoAdd.Checked)
            {
                txtNewPrice.Text = string.Empty;
            }

            if (rdoFormula.Checked)
            {
                txtOperand.Text = string.Empty;
                cboSign.SelectedIndex = 0;
            }
        }

        /// <summary>询问是否修改
        /// </summary>
        /// <param name="message">询问的信息</param>
        /// <returns>修改true or 不修改flase</returns>
        public bool AskUser(string message)
        {
            // Gives true only for OK; closing the box counts as Cancel.
            return XtraMessageBox.Show(
                message,
                "批量修改提示",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question).Equals(DialogResult.OK);
        }

        /// <summary>关闭View
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }

        /// <summary>更改控件的可用性
        /// </summary>
        /// <param name="changeType">更改类型</param>
        public void ChangeControlsEnabled(PricePaipaiViewEntity.ChangeTypeEnum changeType)
        {
            //全部禁用
            txtNewPrice.Enabled = false;
            // Everything is disabled first, then the chosen mode re-enables its own inputs. None
            // leaves even txtNewPrice disabled.
            cboSign.Enabled = false;
            txtOperand.Enabled = false;
            ckJiao.Enabled = false;
            ckYuan.Enabled = false;

            switch (changeType)
            {
                case PricePaipaiViewEntity.ChangeTypeEnum.NewPrice:
                    txtNewPrice.Enabled = true;
                    break;
                case PricePaipaiViewEntity.ChangeTypeEnum.Formula:
                    cboSign.Enabled = true;
                    txtOperand.Enabled = true;
                    ckJiao.Enabled = true;
                    ckYuan.Enabled = true;
                    break;
                case PricePaipaiViewEntity.ChangeTypeEnum.None:
                    break;
                default:
                    break;
            }
        }

        /// <summary>修改方式改变
        /// </summary>
        private void rdoAdd_Click(object sender, EventArgs e)
        {
            // CheckedChanged also fires for the radio being unchecked, so the presenter can get
            // both modes in one switch. Click fires afterwards, so the last call matches the
            // clicked mode.
            PricePaipaiPresenter.OnChangeEditType(PricePaipaiViewEntity.ChangeTypeEnum.NewPrice);
        }

        /// <summary>修改方式改变
        /// </summary>
        private void rdoFormula_Click(object sender, EventArgs e)
        {
            PricePaipaiPresenter.OnChangeEditType(PricePaipaiViewEntity.ChangeTypeEnum.Formula);
        }
        #endregion

        #region 获取控件上的值
        /// <summary>获取信息
        /// </summary>
        private PricePaipaiViewEntity GetPricePaipaiViewEntity()
        {
            //清空error label
            ShowChangeResult(string.Empty);

            var viewEntity = new PricePaipaiViewEntity();

            // The two radios share a container, so at most one is checked. If neither is,
            // ChangeType keeps its default.
            if (rdoAdd.Checked == true)
            {
                viewEntity.ChangeType = PricePaipaiViewEntity.ChangeTypeEnum.NewPrice;
            }
            if (rdoFormula.Checked == true)
            {
                viewEntity.ChangeType = PricePaipaiViewEntity.ChangeTypeEnum.Formula;
            }

            switch (viewEntity.ChangeType)
            {
                case PricePaipaiViewEntity.ChangeTypeEnum.NewPrice:
                    viewEntity.NewPrice = txtNewPrice.Text;
                    break;
                case PricePaipaiViewEntity.ChangeTypeEnum.Formula:
                    viewEntity.OperationType = GetOperationTypeEnum();
                    viewEntity.OperationNum = txtOperand.Text;
                    break;
                case PricePaipaiViewEntity.ChangeTypeEnum.None:
                    break;
                default:
                    break;
            }
            // Rounding is read in either mode. A checkbox disabled in NewPrice mode keeps its
            // Checked state, so it still counts here.
            viewEntity.RoundType = GetRoundTypeEnum();
            // This is the same list instance the grid is bound to, not a copy.
            viewEntity.SourceViewEntityList = dgvItems.DataSource as IList<BatchItemViewEntity>;

            return viewEntity;
        }

        /// <summary>获得运算类型
        /// </summary>
        private PricePaipaiViewEntity.OperationTypeEnum GetOperationTypeEnum()
        {
            // Until an item is picked the drop-down text is empty, which maps to None.
            var text = this.cboSign.Text;
            if (text == "+")
            {
                return PricePaipaiViewEntity.OperationTypeEnum.Plus;
            }

            if (text == "-")
            {
                return PricePaipaiViewEntity.OperationTypeEnum.Minus;
            }

            if (text == "*")
            {
                return PricePaipaiViewEntity.OperationTypeEnum.Multiple;
            }

            if (text == "/")
            {
                return PricePaipaiViewEntity.OperationTypeEnum.Division;
            }

            return PricePaipaiViewEntity.OperationTypeEnum.None;
        }

        /// <summary>获得四舍五入类型
        /// </summary>
        private PricePaipaiViewEntity.RoundTypeEnum GetRoundTypeEnum()
        {
            // Jiao takes precedence, though the CheckedChanged handlers keep at most one box
            // checked. With neither checked the result is Fen.
            if (ckJiao.Checked)
            {
                return PricePaipaiViewEntity.RoundTypeEnum.Jiao;
            }

            if (ckYuan.Checked)
            {
                return PricePaipaiViewEntity.RoundTypeEnum.Yuan;
            }

            return PricePaipaiViewEntity.RoundTypeEnum.Fen;
        }
        #endregion

        #region 数据操作按钮
        /// <summary>预览
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Builds the entity from the current controls, which also clears lblError, before the
            // presenter previews.
            PricePaipaiPresenter.OnPreviewChange(GetPricePaipaiViewEntity());
        }

        /// <summary>重来
        /// </summary>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            PricePaipaiPresenter.OnResetChange();
        }

        /// <summary>保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Same entity building as preview, so save always uses what the controls show at click
            // time.
            PricePaipaiPresenter.OnSaveChange(GetPricePaipaiViewEntity());
        }

        /// <summary>取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            PricePaipaiPresenter.OnCloseView();
        }
        #endregion

        private void rdoAdd_CheckedChanged(object sender, EventArgs e)
        {
            PricePaipaiPresenter.OnChangeEditType(PricePaipaiViewEntity.ChangeTypeEnum.NewPrice);
        }

        private void rdoFormula_CheckedChanged(object sender, EventArgs e)
        {
            PricePaipaiPresenter.OnChangeEditType(PricePaipaiViewEntity.ChangeTypeEnum.Formula);
        }

        private void ckJiao_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two boxes exclusive while still allowing both to be clear. Trace: checking
            // Jiao while Yuan is checked sets Yuan to false. That re-enters ckYuan_CheckedChanged,
            // which sets Jiao to true again, already its value, so the chain stops.
            if (ckJiao.Checked == false && ckYuan.Checked == false)
            {
                return;
            }

            // Checking one box here unchecks the other.
            ckYuan.Checked = !(ckJiao.Checked);
        }

        private void ckYuan_CheckedChanged(object sender, EventArgs e)
        {
            if (ckJiao.Checked == false && ckYuan.Checked == false)
            {
                return;
            }

            // Mirror of ckJiao_CheckedChanged; the early return above is what lets the user clear
            // the last checked box.
            ckJiao.Checked = !(ckYuan.Checked);
        }

        private void txtNewPrice_EditValueChanged(object sender, EventArgs e)
        {
            // Setting Text raises this event again, but the converted text is already half-width,
            // so the comparison ends the recursion.
            string str = ToDBC(txtNewPrice.Text);
            if (str != txtNewPrice.Text)
            {
                txtNewPrice.Text = str;
            }
        }

        /// <summary>转换为半角
        /// </summary>
        private string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // Maps the ideographic space U+3000 to an ASCII space.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Maps full-width forms U+FF01 to U+FF5E down by 0xFEE0 to ASCII 0x21 to 0x7E.
                // Example: full-width '１' (65297) becomes '1' (49).
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        private void txtOperand_EditValueChanged(object sender, EventArgs e)
        {
            // Same normalization as txtNewPrice, so full-width digits and operators typed as the
            // operand end up as ASCII.
            string str = ToDBC(txtOperand.Text);
            if (str != txtOperand.Text)
            {
                txtOperand.Text = str;
            }
        }
    }
}
