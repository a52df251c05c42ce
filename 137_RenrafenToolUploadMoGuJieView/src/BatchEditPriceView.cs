/*
 * Runs a modal dialog that changes the price of a list of items, and of each item's sell
 * properties, in one go. ShowView stores the list, fills the grid with the current prices and
 * blocks in ShowDialog. The user either types one new price, or picks an operator, an operand and
 * optional rounding to one decimal or to whole units. CheckRight validates the input and reports
 * only through lblError, and Preview and Save both stop when that label is non-empty afterwards.
 * Preview writes results into the grid's edited column only. Save changes the items in _itemViews
 * and the sell-property lists fetched through BatchEditPresenter, passes them to the presenter and
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    public partial class BatchEditPriceView : DevExpress.XtraEditors.XtraForm, Renrafen.Tool.UploadMoGuJie.IView.IBatchEditPriceView, IViewBase
    {
        /// <summary>
        /// Must be set before Save is pressed, because Save calls it for each item to fetch its
        /// sell-property prices and then to persist them and the item list; ShowView, Preview and
        /// Reset never use it.
        /// </summary>
        public UploadMoGuJie.IPresenter.IBatchEditPresenter BatchEditPresenter { get; set; }
        /// <summary>
        /// Holds the list passed to ShowView itself, not a copy, so the Price values Save writes
        /// onto these items are visible to whoever passed the list in.
        /// </summary>
        private IList<Sp_item> _itemViews = new List<Sp_item>();
        public BatchEditPriceView()
        {
            InitializeComponent();
        }
        #region 显示窗口
        public void ShowView(IList<Sp_item> SpitemList)
        {
            // The list is stored and the grid filled before ShowDialog, which blocks until the
            // form closes, so Save always works on this list.
            _itemViews = SpitemList;
            IntialView(SpitemList);
            // rdoAdd is already checked by the designer, so assigning true raises no
            // CheckedChanged; that is why the formula controls are disabled here directly rather
            // than through rdoAdd_CheckedChanged.
            rdoAdd.Checked = true;
            this.Icon = ToolServer.ToolBoxIcon;
            cboSign.Enabled = false;
            txtOperand.Enabled = false;
            ckJiao.Enabled = false;
            ckYuan.Enabled = false;
            this.ShowDialog();
        }
        #endregion

        #region 界面初始化
        /// <summary>
        /// 初始控件
        /// </summary>
        public void IntialView(IList<Sp_item> SpitemList)
        {
            // Clears any earlier message first, because Preview and Save treat a non-empty
            // lblError as a failed check.
            lblError.Text = "";
            InitGridView(SpitemList);
        }
        /// <summary>
        /// 初始化表格控件
        /// </summary>
        private void InitGridView(IList<Sp_item> SpitemList)
        {
            // A null list returns before the grid or the inputs are touched, so rows from any
            // earlier call remain.
            if (SpitemList == null) { return; }
            ShowGridView(SpitemList);
            // Runs after the rows exist, so every new row starts with an empty edited value.
            ResetChange();
        }
        #endregion

        #region 菜单处理
        private void ShowGridView(IList<Sp_item> itemViews)
        {
            // Rows are rebuilt from scratch. Each row's hidden itemId lets Save match the row back
            // to its item, and currentValue is what Preview computes from, so it holds prices as
            // loaded rather than as changed by a later save.
            dgvItems.Rows.Clear();
            foreach (var item in itemViews)
            {
                int rowIndex = dgvItems.Rows.Add();
                var row = dgvItems.Rows[rowIndex];
                row.Cells["itemId"].Value = item.Id;
                row.Cells["currentValue"].Value = item.Price;
                row.Cells["itemName"].Value = item.Name;
            }
        }
        public void ShowChangeResult(string errorInfo)
        {
            // Writes to the same label that Preview and Save test; the text stays until the next
            // CheckRight call, which empties it first.
            this.lblError.Text = errorInfo;
        }
        /// <summary>
        /// 重来
        /// </summary>
        public void ResetChange()
        {
            // Clears the typed values, the operator and every row's edited value, but leaves the
            // chosen mode and the rounding boxes as they are and does not undo prices already
            // saved.
            this.txtNewPrice.Text = string.Empty;
            this.txtOperand.Text = string.Empty;
            this.cboSign.SelectedItem = null;
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                row.Cells["editedValue"].Value = "";
            }
        }

        public bool AskUser(string message)
        {
            DialogResult result = XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // True only when the user presses OK; Cancel gives false.
            return result.Equals(DialogResult.OK);
        }

        public void CloseView()
        {
            this.Close();
        }
        #endregion

        private void rdoAdd_Click(object sender, EventArgs e)
        {
        }
        
        private void rdoFormula_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns true only when the trimmed text passes IsNum, IsFloat (at most two decimals),
        /// the range from 0.01 up to but not including 100000000, and IsDBC. For example "12.5"
        /// passes, "12.345" fails the decimals rule and "100000000" fails the range.
        /// </summary>
        private bool IsPrice(string newPrice)
        {
            bool ret = true;
            if (!IsNum(newPrice.Trim()))
            {
                ret = false;
            }
            else if (!IsFloat(newPrice.Trim()))
            {
                ret = false;
            }
            // The range test is a separate if rather than an else, so it runs even after a format
            // check has failed; it can only turn ret false, never back to true.
            if (DataConvert.ToDouble(newPrice.Trim()) < 0.01 || DataConvert.ToDouble(newPrice.Trim()) >= 100000000)
            {
                ret = false;
            }
            else if (!IsDBC(newPrice.Trim()))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Reports only through lblError: it empties the label, then sets a message when it finds a
        /// problem. In fixed-price mode a valid price is also written into every row's edited
        /// column, which is why Preview needs no further work in that mode. In formula mode it only
        /// checks the operator and that the operand is a valid price, so an operand such as zero is
        /// rejected before any arithmetic; whether a subtraction would end below 0.01 is checked in
        /// Save.
        /// </summary>
        private void CheckRight()
        {
            lblError.Text = "";
            if (rdoAdd.Checked)
            {
                string newPrice = txtNewPrice.Text.Trim();
                if (string.IsNullOrEmpty(newPrice))
                {
                    lblError.Text = "输入价格错误，价格必须是0.01至100,000,000.00元";
                    return;
                }
                else if (!IsPrice(newPrice))
                {
                    lblError.Text = "输入价格错误，价格必须是0.01至100,000,000.00元";
                    return;
                }
                else
                {
                    lblError.Text = "";
                    foreach (DataGridViewRow row in dgvItems.Rows)
                    {
                        row.Cells["editedValue"].Value = newPrice;
                    }
                }
            }
            if (rdoFormula.Checked)
            {
                // Any value other than the four operators falls through to the default prompt.
                switch (DataConvert.ToString(cboSign.SelectedItem))
                {
                    case "+"://加
                        if (!IsPrice(txtOperand.Text.Trim()))
                        {
                            lblError.Text = "输入价格错误，价格必须是0.01至100,000,000.00元";
                        }
                        break;
                    case "-"://减
                        if (!IsPrice(txtOperand.Text.Trim()))
                        {
                            lblError.Text = "输入价格错误，价格必须是0.01至100,000,000.00元";
                        }
                        break;
                    case "*"://乘
                        if (!IsPrice(txtOperand.Text.Trim()))
                        {
                            lblError.Text = "输入价格错误，价格必须是0.01至100,000,000.00元";
                        }
                        if ("0".Equals(txtOperand.Text.Trim()))
                        {
                            lblError.Text = "输入公式有误";
                        }
                        break;
                    case "/"://除
                        if (!IsPrice(txtOperand.Text.Trim()))
                        {
                            lblError.Text = "输入价格错误，价格必须是0.01至100,000,000.00元";
                        }
                        if ("0".Equals(txtOperand.Text.Trim()))
                        {
                            lblError.Text = "输入公式有误";
                        }
                        break;
                    default:
                        lblError.Text = "请选择公式运算符";
                        break;

                }
            }
        }
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Fixed-price mode is fully previewed by CheckRight, which fills the edited column, so
            // only formula mode continues; any message left in lblError stops the preview.
            CheckRight();
            if (!rdoFormula.Checked){return;}
            if (!string.IsNullOrEmpty(lblError.Text.Trim())) { return; }

            string sign = DataConvert.ToString(cboSign.SelectedItem);
            decimal numValue = DataConvert.ToDecimal(txtOperand.Text.Trim());
            decimal currentValue, editedValue;
            // Each row is computed from its grid currentValue. The raw result is rounded to two
            // decimals, then to one decimal if ckJiao is checked or to whole units if ckYuan is.
            // Math.Round on decimal rounds halves to even, so 10.00 * 1.25 = 12.50 becomes 12 with
            // ckYuan, and 12.25 becomes 12.2 with ckJiao.
            switch (sign)
            {
                case "+":
                    foreach (DataGridViewRow row in dgvItems.Rows)
                    {
                        currentValue = DataConvert.ToDecimal(row.Cells["currentValue"].Value);
                        editedValue = Math.Round(currentValue + numValue, 2);
                        if (ckJiao.Checked)
                        {
                            editedValue = Math.Round(editedValue, 1);
                        }
                        else if (ckYuan.Checked)
                        {
                            editedValue = Math.Round(editedValue, 0);
                        }
                        row.Cells["editedValue"].Value = editedValue;
                    }
                    break;
                // Results below 0.01 are shown here as computed; only Save rejects them.
                // Sell-property prices are not previewed at all.
                case "-":
                    foreach (DataGridViewRow row in dgvItems.Rows)
                    {
                        currentValue = DataConvert.ToDecimal(row.Cells["currentValue"].Value);
                        editedValue = Math.Round(currentValue - numValue, 2);
                        if (ckJiao.Checked)
                        {
                            editedValue = Math.Round(editedValue, 1);
                        }
                        else if (ckYuan.Checked)
                        {
                            editedValue = Math.Round(editedValue, 0);
                        }
                        row.Cells["editedValue"].Value = editedValue;
                    }
                    break;
                case "*":
                    foreach (DataGridViewRow row in dgvItems.Rows)
                    {
                        currentValue = DataConvert.ToDecimal(row.Cells["currentValue"].Value);
                        editedValue = Math.Round(currentValue * numValue, 2);
                        if (ckJiao.Checked)
                        {
                            editedValue = Math.Round(editedValue, 1);
                        }
                        else if (ckYuan.Checked)
                        {
                            editedValue = Math.Round(editedValue, 0);
                        }
                        row.Cells["editedValue"].Value = editedValue;
                    }
                    break;
                case "/":
                    foreach (DataGridViewRow row in dgvItems.Rows)
                    {
                        currentValue = DataConvert.ToDecimal(row.Cells["currentValue"].Value);
                        editedValue = Math.Round(currentValue / numValue, 2);
                        if (ckJiao.Checked)
                        {
                            editedValue = Math.Round(editedValue, 1);
                        }
                        else if (ckYuan.Checked)
                        {
                            editedValue = Math.Round(editedValue, 0);
                        }
                        row.Cells["editedValue"].Value = editedValue;
                    }
                    break;
                default:
                    break;
            }
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
           ResetChange();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The same validation as Preview runs again, so Save does not depend on Preview having
            // been pressed.
            CheckRight();
            if (!string.IsNullOrEmpty(lblError.Text.Trim()))
            {
                return ;
            }

                // In fixed-price mode each item is matched to its grid row by the hidden itemId.
                // Its price and all of its sell-property prices are set to the one new price. Each
                // non-empty property list is saved on its own, and the whole item list is saved
                // once at the end. The nested loop visits every row for every item.
                if (rdoAdd.Checked)
                {
                    decimal newPrice = Renrafen.CommonUtil.DataConvert.ToDecimal(txtNewPrice.Text.Trim());
                    foreach (var item in _itemViews)
                    {
                        foreach (DataGridViewRow row in dgvItems.Rows)
                        {
                            if (item.Id == Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["itemId"].Value))
                            {

                                int itemId = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["itemId"].Value);
                                IList<Sp_sellProperty> spsellPropertyList = BatchEditPresenter.GetSpsellPropertyList(itemId);
                                if (spsellPropertyList.Count > 0)//商品属性价格修改
                                {
                                    for (int i = 0; i < spsellPropertyList.Count; i++)
                                    {
                                        spsellPropertyList[i].Price = newPrice;
                                    }
                                    row.Cells["editedValue"].Value = newPrice;
                                    item.Price = newPrice;
                                    BatchEditPresenter.OnSaveChangeSellPro(spsellPropertyList);
                                }
                                else//商品价格修改
                                {
                                    row.Cells["editedValue"].Value = newPrice;
                                    item.Price = newPrice;
                                }
                            }
                        }
                    }
                    BatchEditPresenter.OnSaveChange(_itemViews);
                }
                if (rdoFormula.Checked)
                {

                    string sign = Renrafen.CommonUtil.DataConvert.ToString(cboSign.SelectedItem);
                    decimal numValue = Renrafen.CommonUtil.DataConvert.ToDecimal(txtOperand.Text.Trim());
                    // Subtraction is checked for every item and every sell property before
                    // anything is changed, using the same rounding as the final result. One price
                    // that would end below 0.01 aborts the whole save with nothing modified. For
                    // example, a price of 5.00 minus 4.96 with ckYuan checked rounds 0.04 to 0 and
                    // is rejected.
                    if ("-".Equals(sign))
                    {
                        foreach (var item in _itemViews)
                        {
                            bool tooLow = RoundPrice(Math.Round(item.Price - numValue, 2)) < 0.01m;
                            foreach (var sp in BatchEditPresenter.GetSpsellPropertyList(item.Id))
                            {
                                tooLow = tooLow || RoundPrice(Math.Round(sp.Price - numValue, 2)) < 0.01m;
                            }
                            if (tooLow)
                            {
                                lblError.Text = "输入价格错误，价格必须是0.01至100,000,000.00元";
                                return;
                            }
                        }
                    }
                    // Each item's property list is fetched again here. Every price has the
                    // operator applied and is rounded to two decimals, then gets the jiao or yuan
                    // rounding. The item price gets this extra rounding after the switch, and
                    // property prices inside their loop, both by the same rule as RoundPrice.
                    foreach (var item in _itemViews)
                    {
                        IList<Sp_sellProperty> spsellPropertyItem = BatchEditPresenter.GetSpsellPropertyList(item.Id);//获取商品所有属性价格
                        switch (sign)
                        {
                            case "+":
                                item.Price = Math.Round(item.Price + numValue, 2);
                                if (spsellPropertyItem.Count > 0)
                                {
                                    for (int j = 0; j < spsellPropertyItem.Count; j++)
                                    {

                                        spsellPropertyItem[j].Price = Math.Round(spsellPropertyItem[j].Price + numValue, 2);

                                        spsellPropertyItem[j].Price = ckJiao.Checked ?
                                                                Math.Round(spsellPropertyItem[j].Price, 1) :
                                                                ckYuan.Checked ? Math.Round(spsellPropertyItem[j].Price, 0) : spsellPropertyItem[j].Price;
                                    }
                                }
                                break;
                            case "-":
                                item.Price = Math.Round(item.Price - numValue, 2);
                                if (spsellPropertyItem.Count > 0)
                                {
                                    for (int j = 0; j < spsellPropertyItem.Count; j++)
                                    {
                                        spsellPropertyItem[j].Price = Math.Round(spsellPropertyItem[j].Price - numValue, 2);

                                        spsellPropertyItem[j].Price = ckJiao.Checked ?
                                                                Math.Round(spsellPropertyItem[j].Price, 1) :
                                                                ckYuan.Checked ? Math.Round(spsellPropertyItem[j].Price, 0) : spsellPropertyItem[j].Price;
                                    }
                                }
                                break;
                            case "*":
                                item.Price = Math.Round(item.Price * numValue, 2);
                                if (spsellPropertyItem.Count > 0)
                                {
                                    for (int j = 0; j < spsellPropertyItem.Count; j++)
                                    {

                                        spsellPropertyItem[j].Price = Math.Round(spsellPropertyItem[j].Price * numValue, 2);

                                        spsellPropertyItem[j].Price = ckJiao.Checked ?
                                                                Math.Round(spsellPropertyItem[j].Price, 1) :
                                                                ckYuan.Checked ? Math.Round(spsellPropertyItem[j].Price, 0) : spsellPropertyItem[j].Price;
                                    }
                                }
                                break;
                            case "/":
                                item.Price = Math.Round(item.Price / numValue, 2);
                                if (spsellPropertyItem.Count > 0)
                                {
                                    for (int j = 0; j < spsellPropertyItem.Count; j++)
                                    {

                                        spsellPropertyItem[j].Price = Math.Round(spsellPropertyItem[j].Price / numValue, 2);

                                        spsellPropertyItem[j].Price = ckJiao.Checked ?
                                                                Math.Round(spsellPropertyItem[j].Price, 1) :
                                                                ckYuan.Checked ? Math.Round(spsellPropertyItem[j].Price, 0) : spsellPropertyItem[j].Price;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        item.Price = ckJiao.Checked ?
                                        Math.Round(item.Price, 1) :
                                        ckYuan.Checked ? Math.Round(item.Price, 0) : item.Price;
                        if (spsellPropertyItem.Count > 0)//商品属性价格修改
                        {
                            BatchEditPresenter.OnSaveChangeSellPro(spsellPropertyItem);
                        }
                    }
                    // The item list is saved once, after all property lists, and CheckIntegrity
                    // then runs on it; this follow-up call happens only in formula mode.
                    BatchEditPresenter.OnSaveChange(_itemViews);
                    BatchEditPresenter.CheckIntegrity(_itemViews);
                }
                // Reached after either mode completes. Because the form was opened with
                // ShowDialog, closing it returns control to ShowView's caller.
                this.Close();
          
        }

        /// <summary>
        /// One decimal with ckJiao, whole units with ckYuan, otherwise the price is unchanged.
        /// ckJiao takes precedence, though the checkbox handlers keep at most one box checked.
        /// </summary>
        private decimal RoundPrice(decimal price)
        {
            return ckJiao.Checked ? Math.Round(price, 1) : ckYuan.Checked ? Math.Round(price, 0) : price;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Runs on both checking and unchecking rdoAdd and does not read Checked, so it always
        /// applies the fixed-price enable state.
        /// </summary>
        private void rdoAdd_CheckedChanged(object sender, EventArgs e)
        {
            txtNewPrice.Enabled = true;
            cboSign.Enabled = false;
            txtOperand.Enabled = false;
            ckJiao.Enabled = false;
            ckYuan.Enabled = false;
        }

        /// <summary>
        /// Likewise applies the formula enable state on every change, without reading Checked.
        /// </summary>
        private void rdoFormula_CheckedChanged(object sender, EventArgs e)
        {
            txtNewPrice.Enabled = false;
            cboSign.Enabled = true;
            txtOperand.Enabled = true;
            ckJiao.Enabled = true;
            ckYuan.Enabled = true;
        }

        /// <summary>
        /// Keeps at most one rounding box checked. Checking ckJiao clears ckYuan. That change fires
        /// ckYuan_CheckedChanged, which sets ckJiao to true again; since it is already true, no
        /// further event follows and the chain ends. Unchecking the only checked box leaves both
        /// false and returns, so having no rounding is a valid state.
        /// </summary>
        private void ckJiao_CheckedChanged(object sender, EventArgs e)
        {
            if (!ckJiao.Checked && !ckYuan.Checked) { return; }
            ckYuan.Checked = !ckJiao.Checked;
        }

        /// <summary>
        /// Mirror of ckJiao_CheckedChanged with the two boxes swapped.
        /// </summary>
        private void ckYuan_CheckedChanged(object sender, EventArgs e)
        {
            if (!ckJiao.Checked && !ckYuan.Checked) { return; }
            ckJiao.Checked = !ckYuan.Checked;
        }

        private void txtNewPrice_EditValueChanged(object sender, EventArgs e)
        {
            // Full-width characters are converted as the user types. Assigning the converted text
            // raises EditValueChanged again, but that second pass finds nothing to change, which
            // stops the recursion.
            var result = ToDBC(txtNewPrice.Text);
            if (result != txtNewPrice.Text)
            {
                txtNewPrice.Text = result;
            }
        }
        /// <summary>
        /// Works on a char array copy of the text. Code 12288 becomes an ordinary space, and codes
        /// 65281 to 65374 are shifted down by 65248 into 33 to 126, so full-width '１' (65297)
        /// becomes '1' (49). All other characters are left alone.
        /// </summary>
        private string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        private void txtOperand_EditValueChanged(object sender, EventArgs e)
        {
            // Same normalisation as for txtNewPrice, applied to the operand box.
            var result = ToDBC(txtOperand.Text);
            if (result != txtOperand.Text)
            {
                txtOperand.Text = result;
            }
        }
        /// <summary>
        /// Accepts either a number with one or two decimals whose integer part is 0 or has no
        /// leading zero ("0.5", "12.34"), or a whole number starting with a non-zero digit ("7",
        /// "120"). "0", "05", ".5", "1." and "1.234" fail, and no sign is allowed.
        /// </summary>
        private bool IsFloat(string value)
        {
            string pattern = @"^(((0|[1-9]\d{0,})\.\d{1,2})|([1-9]*[1-9][0-9]*))$";
            return Regex.IsMatch(value, pattern);
        }
        private bool IsNum(string value)
        {
            // Allows an optional leading minus, digits and at most one dot anywhere. It also
            // matches the empty string and a lone "." or "-"; IsFloat then applies the stricter
            // form.
            string pattern = @"^\-?[0-9]*\.?[0-9]*$";
            return Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 是否是半角
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsDBC(string value)
        {
            // Returns false at the first character in the full-width range. Characters outside
            // both listed ranges, such as Chinese characters, do not make it false.
            bool isDBC = true;
            foreach (char c in value.ToCharArray())
            {

                //半角：33～126(包括33和126)
                //全角: 65281～65374(包括65281和65374)

                if (c > 65280 && c < 65375)
                {
                    isDBC = false;
                    break;
                }
            }
            return isDBC;
        }
    }
}
