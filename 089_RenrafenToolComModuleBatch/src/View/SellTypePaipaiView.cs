/*
 * Modal dialog for changing the sell type of a batch of items. Every control event is passed to
 * the presenter, and the presenter calls back through the view interface to rebind the grid,
 * toggle the price-rise box and show errors. The grid's DataSource is the only copy of the item
 * list the view holds. Each button handler reads that list back and hands it to the presenter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 拍拍：批量修改出售方式（一口价不需要加价幅度）
    /// </summary>
    internal partial class SellTypePaipaiView : XtraForm, ISellTypePaipaiView
    {
        public SellTypePaipaiView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be assigned before InitView. Binding the combo box there can raise
        /// SelectedIndexChanged, which calls straight into this presenter.
        /// </summary>
        public ISellTypePaipaiPresenter SellTypePaipaiPresenter { get; set; }

        #region ISellTypePaipaiView 成员

        /// <summary>
        /// 初始化并显示界面
        /// </summary>
        /// <param name="promptMsg">提示信息</param>
        /// <param name="list">出售方式集合</param>
        public void InitView(string promptMsg, IList<Sys_sysEnumItem> list)
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.lblNumsMessage.Text = promptMsg;
            // Display and value members are set before DataSource so the first binding already
            // uses them.
            this.cbxSellType.DisplayMember = "Enumitemname";
            this.cbxSellType.ValueMember = "Value";
            this.cbxSellType.DataSource = list;
            // Blocks until the form closes. Callbacks run while the dialog is open.
            this.ShowDialog();
        }

        /// <summary>
        /// Hiding columns by name assumes the bound type exposes EditState, itemId and ShopId.
        /// Otherwise Columns[...] returns null and the next line throws.
        /// </summary>
        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // 先绑定空列表，同一个列表再次绑定时才会刷新
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();
            this.dgvItems.DataSource = list;
            this.dgvItems.Columns["EditState"].Visible = false;
            this.dgvItems.Columns["itemId"].Visible = false;
            this.dgvItems.Columns["ShopId"].Visible = false;
        }

        public void SetPriceRiceEnable(bool isEnable)
        {
            this.lblPriceRise.Enabled = isEnable;
            this.txtPriceRise.Enabled = isEnable;
            // A disabled box is also cleared, so Preview and Save receive an empty price rise.
            if (!isEnable)
            {
                this.txtPriceRise.Text = string.Empty;
            }
        }

        public void SetComboxValue()
        {
            // Skipped for an empty list; setting index 0 with no items would throw.
            if (this.cbxSellType.Items.Count > 0)
            {
                this.cbxSellType.SelectedIndex = 0;
            }
            this.txtPriceRise.Text = string.Empty;
        }

        public void ShowError(string errorMsg)
        {
            this.lblError.Text = errorMsg;
        }

        public void CloseView()
        {
            this.Close();
        }

        public DialogResult ShowBesureMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public void ShowMsgBox(string msg)
        {
            XtraMessageBox.Show(msg);
        }

        #endregion

        #region 控件事件

        private void cbxSellType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the display text, not the bound Value.
            this.SellTypePaipaiPresenter.OnSellTypeChange(this.cbxSellType.Text);
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Null if the grid has never been bound to a list of this type.
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            this.SellTypePaipaiPresenter.OnBtnPreviewClick(list, this.cbxSellType.Text, this.txtPriceRise.Text.Trim());
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            this.SellTypePaipaiPresenter.OnBtnResetClick(list);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            // Save also sends the selected enum value; DataConvert.ToString turns the object into
            // text.
            this.SellTypePaipaiPresenter.OnBtnSaveClick(list, this.cbxSellType.Text,
                DataConvert.ToString(this.cbxSellType.SelectedValue), this.txtPriceRise.Text.Trim());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.SellTypePaipaiPresenter.OnBtnCancelClick();
        }

        #endregion
    }
}
