using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    internal partial class ShipFastPaipaiView : XtraForm, IShipFastPaipaiView
    {
        #region ***** 属性及构造函数 *****

        public IShipFastPaipaiPresenter ShipFastPaipaiPresenter { get; set; }

        public ShipFastPaipaiView()
        {
            InitializeComponent();
        }

        #endregion

        #region ***** 页面事件 *****

        public void InitView(string promptMsg)
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.lblNumsMessage.Text = promptMsg;
            this.ShowDialog();
        }

        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // Clearing the source first makes the grid rebind even when the same list instance is
            // passed back after preview or reset.
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = list;

            // Rows are coloured after binding because rebinding recreates them and drops per-row
            // styles.
            foreach (DataGridViewRow dr in dgvItems.Rows)
            {
                // The cast fails if the cell holds null. Any state other than these three leaves
                // the row colour unchanged.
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
                }
            }

            // Lookup by name throws if the bound data produces no column with that name.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        public void ShowError(string errorMsg)
        {
            this.lblError.Text = errorMsg;
        }

        public void SetControlsValue()
        {
            this.txtNewPrice.Text = string.Empty;
            // Index 0 is "+", the first item in the designer list.
            this.cbxSign.SelectedIndex = 0;
            this.txtOpeRand.Text = string.Empty;
        }

        public void SetControlsEnable(bool isNewPriceEnable)
        {
            // Everything is disabled first, so exactly one mode's inputs are editable: the fixed
            // price box or the sign and operand pair.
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

        public void CloseView()
        {
            this.Close();
        }

        public void ShowMsgBox(string msg)
        {
            XtraMessageBox.Show(msg);
        }

        public DialogResult ShowBesureMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel,
                                       MessageBoxIcon.Question);
        }

        public DialogResult ShowChooseMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.YesNo);
        }

        #endregion

        #region ***** 页面控件事件 *****

        private void btnPreview_Click(object sender, EventArgs e)
        {
            ShowError(string.Empty);
            // Null if the grid is bound to anything other than an IList<BatchItemViewEntity>; the
            // presenter then receives null.
            var list = dgvItems.DataSource as IList<BatchItemViewEntity>;

            if (rdoNewPrice.Checked)
            {
                ShipFastPaipaiPresenter.OnBtnPreviewClick(list, this.txtNewPrice.Text);
            }
            else
            {
                ShipFastPaipaiPresenter.OnBtnPreviewClick(list, this.cbxSign.Text, this.txtOpeRand.Text);
            }
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            var list = dgvItems.DataSource as IList<BatchItemViewEntity>;
            ShipFastPaipaiPresenter.OnBtnResetClick(list);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ShowError(string.Empty);
            var list = dgvItems.DataSource as IList<BatchItemViewEntity>;

            if (rdoNewPrice.Checked)
            {
                ShipFastPaipaiPresenter.OnBtnSaveClick(list, this.txtNewPrice.Text);
            }
            else
            {
                ShipFastPaipaiPresenter.OnBtnSaveClick(list, this.cbxSign.Text, this.txtOpeRand.Text);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.CloseView();
        }

        private void rdoNewPrice_CheckedChanged(object sender, EventArgs e)
        {
            ShipFastPaipaiPresenter.OnShipFastChange("2");
        }

        private void rdoExpression_CheckedChanged(object sender, EventArgs e)
        {
            ShipFastPaipaiPresenter.OnShipFastChange("1");
        }

        private void txtNewPrice_EditValueChanged(object sender, EventArgs e)
        {
            var newValue = ToDBC(this.txtNewPrice.Text);
            // Writing Text raises EditValueChanged again. This guard ends that second pass,
            // because the text is already converted.
            if (newValue != this.txtNewPrice.Text)
            {
                this.txtNewPrice.Text = newValue;
            }
        }

        /// <summary>
        /// Converts full-width characters to ASCII so digits typed with an IME still parse. U+3000
        /// (12288) becomes a space. U+FF01 to U+FF5E (65281 to 65374) shift down by 65248, so '１'
        /// (65297) becomes '1' (49).
        /// </summary>
        private string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (var i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                if (c[i] > 65280 && c[i] < 65375)
                {
                    c[i] = (char)(c[i] - 65248);
                }
            }

            return new string(c);
        }

        private void txtOpeRand_EditValueChanged(object sender, EventArgs e)
        {
            var newValue = ToDBC(this.txtOpeRand.Text);
            if (newValue != this.txtOpeRand.Text)
            {
                this.txtOpeRand.Text = newValue;
            }
        }
        #endregion
    }
}
