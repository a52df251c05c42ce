/*
 * Runs a modal dialog for changing the prices of a batch of items, either to one fixed value or by
 * a formula with optional rounding. Control flows to the presenter and back. Radio clicks and
 * buttons call PriceTaobaoPresenter. The presenter answers through the public methods such as
 * IntialView, UpdateView, ChangeControlsEnabled and ShowChangeResult. On preview and save,
 * GetPriceTaobaoViewEntity gathers the current inputs and the bound grid list into one entity for
 * the presenter. The presenter property must be set before the dialog is shown, since every event
 * handler dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    internal partial class PriceTaobaoView :DevExpress.XtraEditors.XtraForm, IPriceTaobaoView, IViewBase
    {
        /// <summary>
        /// Set by the owner of this view; every button and radio handler calls it without a null
        /// check.
        /// </summary>
        public IPriceTaobaoPresenter PriceTaobaoPresenter { get; set; }

        public PriceTaobaoView()
        {
            InitializeComponent();            
        }

        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            // rdoAdd starts checked, so only txtNewPrice stays usable at first. ShowDialog then
            // blocks until the form closes.
            this.cboSign.Enabled = false;
            this.txtOperand.Enabled = false;
            this.ckJiao.Enabled = false;
            this.ckYuan.Enabled = false;
            this.ShowDialog();
        }

        public void IntialView(IList<BatchItemViewEntity> items)
        {
            // Binding an empty list first makes the grid rebind even when items is the same list
            // already bound.
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = items;
            
            foreach (DataGridViewRow item in dgvItems.Rows)
            {
                // Each bound item must expose an EditState column holding an EditStateEnum. A
                // value other than the three listed leaves the row's colour unchanged.
                var state = (EditStateEnum)item.Cells["EditState"].Value;
                switch (state)
                {
                    case EditStateEnum.None:
                        item.DefaultCellStyle.ForeColor = Color.Black;
                        break;
                    case EditStateEnum.Success:
                        item.DefaultCellStyle.ForeColor = Color.Blue;
                        break;
                    case EditStateEnum.Fail:
                        item.DefaultCellStyle.ForeColor = Color.Red;
                        break;
                }
            }
            // These columns are looked up by name. They come from the bound item's properties, so
            // renaming a property breaks these lines.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            // A null or empty update does nothing, and so does an unbound grid.
            if (items == null || items.Count <= 0)
            {
                return;
            }
            var previousItems = dgvItems.DataSource as IList<BatchItemViewEntity>;
            if(previousItems==null)
            {
                return;
            }
            // Only EditedValue is copied, matched by ItemId, so rows keep their order and other
            // fields. Every row sharing an ItemId is updated, and incoming items with no matching
            // row are ignored.
            for (int i = 0; i < items.Count; i++)
            {
                for (int j = 0; j < previousItems.Count; j++)
                {
                    if(items[i].ItemId==previousItems[j].ItemId)
                    {
                        previousItems[j].EditedValue = items[i].EditedValue;
                    }                    
                }
            }
            dgvItems.Refresh();
        }        

        public void ShowChangeResult(string errorInfo)
        {
            this.lblError.Text = errorInfo;
        }

        public void ResetChange()
        {
            // Feeds the bound list back through UpdateView. Each item matches itself, so the net
            // effect is a repaint showing any values already changed on that list. If the source
            // is not a List, the cast gives null and nothing is repainted.
            IList<BatchItemViewEntity> items = dgvItems.DataSource as List<BatchItemViewEntity>;
            UpdateView(items);            
            if (rdoAdd.Checked)
            {
                txtNewPrice.Text = string.Empty;
            }
            if(rdoFormula.Checked)
            {
                txtOperand.Text = string.Empty;
                // Index 0 is "+", the first entry in cboSign.
                cboSign.SelectedIndex = 0;
            }
        }

        public bool AskUser(string message)
        {
            // Returns true only when the user presses OK.
            var result = XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            return result.Equals(DialogResult.OK);
        }

        public void CloseView()
        {
            this.Close();
        }

        public void ChangeControlsEnabled(PriceTaobaoViewEntity.ChangeTypeEnum changeType)
        {
            // Everything is disabled first, so switching modes never leaves the other mode's
            // controls enabled. None leaves all of them disabled, txtNewPrice included.
            this.txtNewPrice.Enabled = false;
            this.cboSign.Enabled = false;
            this.txtOperand.Enabled = false;
            this.ckJiao.Enabled = false;
            this.ckYuan.Enabled = false;   
            switch (changeType)
            {
                case PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice:
                    this.txtNewPrice.Enabled = true;
                    break;
                case PriceTaobaoViewEntity.ChangeTypeEnum.Formula:
                    this.cboSign.Enabled = true;
                    this.txtOperand.Enabled = true;
                    this.ckJiao.Enabled = true;
                    this.ckYuan.Enabled = true;    
                    break;
                case PriceTaobaoViewEntity.ChangeTypeEnum.None:                    
                    break;
            }
        }

        /// <summary>
        /// Click and CheckedChanged both notify the presenter, so one user click can call
        /// OnChangeEditType more than once.
        /// </summary>
        private void rdoAdd_Click(object sender, EventArgs e)
        {
            PriceTaobaoPresenter.OnChangeEditType(PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice);
        }

        private void rdoFormula_Click(object sender, EventArgs e)
        {
            PriceTaobaoPresenter.OnChangeEditType(PriceTaobaoViewEntity.ChangeTypeEnum.Formula);
        }

        private PriceTaobaoViewEntity GetPriceTaobaoViewEntity()
        {            
            // Clears any earlier error text before the presenter validates the new request.
            ShowChangeResult(string.Empty);
            var result = new PriceTaobaoViewEntity();
            if (this.rdoAdd.Checked)
            {
                result.ChangeType = PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice;
            }
            // Checked after rdoAdd, so Formula wins if both radios were somehow checked. If
            // neither is checked, ChangeType keeps the entity's default.
            if(rdoFormula.Checked)
            {
                result.ChangeType = PriceTaobaoViewEntity.ChangeTypeEnum.Formula;
            }            
            switch (result.ChangeType)
            {
                case PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice:
                    result.NewPrice = this.txtNewPrice.Text;
                    break;
                case PriceTaobaoViewEntity.ChangeTypeEnum.Formula:
                    result.OperationType = GetOperationTypeEnum();
                    result.OperationNum = this.txtOperand.Text;
                    break;
                case PriceTaobaoViewEntity.ChangeTypeEnum.None:
                    break;
            }            
            // Rounding is read in both modes. The checkboxes keep their checked state while
            // disabled in NewPrice mode.
            result.RoundType = GetRoundTypeEnum();
            // Passes the bound list itself rather than a copy of the rows.
            result.SourceViewEntityList = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            return result;
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.PriceTaobaoPresenter.OnPreviewChange(GetPriceTaobaoViewEntity());
        }        

        private void btnReSet_Click(object sender, EventArgs e)
        {
            this.PriceTaobaoPresenter.OnResetChange();
        }

        private PriceTaobaoViewEntity.OperationTypeEnum GetOperationTypeEnum()
        {
            // Maps the combo text to an operation. With no selection the text is empty, which
            // gives None.
            string signText = this.cboSign.Text;
            if (signText == "+")
            {
                return PriceTaobaoViewEntity.OperationTypeEnum.Plus;                
            }
            if (signText == "-")
            {
                return PriceTaobaoViewEntity.OperationTypeEnum.Minus;
            }
            if (signText == "*")
            {
                return PriceTaobaoViewEntity.OperationTypeEnum.Multiple;
            }
            if (signText == "/")
            {
                return PriceTaobaoViewEntity.OperationTypeEnum.Division;
            }
            return PriceTaobaoViewEntity.OperationTypeEnum.None;
        }

        private PriceTaobaoViewEntity.RoundTypeEnum GetRoundTypeEnum()
        {
            // Jiao is tested first. The checkbox handlers keep at most one box checked, and with
            // neither checked the result is Fen.
            if (this.ckJiao.Checked)
            {
                return PriceTaobaoViewEntity.RoundTypeEnum.Jiao;
            }
            if (this.ckYuan.Checked)
            {
                return PriceTaobaoViewEntity.RoundTypeEnum.Yuan;
            }
            return PriceTaobaoViewEntity.RoundTypeEnum.Fen;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            PriceTaobaoPresenter.OnSaveChange(GetPriceTaobaoViewEntity());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.PriceTaobaoPresenter.OnCloseView();
        }

        private void rdoAdd_CheckedChanged(object sender, EventArgs e)
        {
            PriceTaobaoPresenter.OnChangeEditType(PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice);
        }

        /// <summary>
        /// This also fires on the radio that loses its check, which then reports its own type.
        /// </summary>
        private void rdoFormula_CheckedChanged(object sender, EventArgs e)
        {
            PriceTaobaoPresenter.OnChangeEditType(PriceTaobaoViewEntity.ChangeTypeEnum.Formula);
        }


        private void ckJiao_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two boxes mutually exclusive but lets both be cleared. Example: checking
            // Jiao while Yuan is checked sets Yuan to false. Yuan's handler then sees Jiao still
            // checked and sets Jiao to true, which is no change, so the chain stops.
            if (!ckJiao.Checked && !ckYuan.Checked)
            {
                return;
            }
            ckYuan.Checked = !ckJiao.Checked;
        }

        private void ckYuan_CheckedChanged(object sender, EventArgs e)
        {
            if (!ckJiao.Checked && !ckYuan.Checked)
            {
                return;
            }
            ckJiao.Checked = !ckYuan.Checked;
        }

        private void txtNewPrice_EditValueChanged(object sender, EventArgs e)
        {
            // Normalises the text as the user types. Text is reassigned only when it differs,
            // because assigning it raises EditValueChanged again, and an unconditional write would
            // recurse.
            string temp = ToDBC(this.txtNewPrice.Text);
            if(temp!=this.txtNewPrice.Text)
            {
                this.txtNewPrice.Text = temp;
            }
        }
        /// <summary>
        /// Works character by character. Code 12288 becomes 32, and any code strictly between 65280
        /// and 65375 is lowered by 65248. For example, 65297 becomes 49. All other characters pass
        /// through unchanged.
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
            // Same normalisation as txtNewPrice, applied to the formula operand.
            string temp = ToDBC(this.txtOperand.Text);
            if (temp != this.txtOperand.Text)
            {
                this.txtOperand.Text = temp;
            }
        }
    }
}
